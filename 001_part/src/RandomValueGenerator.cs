/*
 * Produces random column values: file contents, numbers, dates, GUIDs, booleans, longs, letter
 * strings, picks from a ';'-separated list and picks from a one-column query result. Most methods
 * share one pattern. When allowNull is set, a coin flip may return null first, and then a loop
 * draws candidates. With unique set, a candidate's string form is checked against the caller's
 * usedValues list and added to it. The 100th attempt throws ValueGenerationException, so at most
 * 99 draws are tried. The caller owns usedValues and must pass a list whenever unique is true.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using SQLDog.Global;

public sealed class RandomValueGenerator
{
    /// <summary>
    /// Filled by the first RandomTableValue call and reused afterward, so later calls ignore their
    /// query and serverName arguments.
    /// </summary>
    private DataTable lookupTable;
    /// <summary>
    /// One shared Random supplies every coin flip and draw, including the bytes behind
    /// NextPositiveLong.
    /// </summary>
    private Random random = new Random();
    private RNGCryptoServiceProvider cryptoProvider = new RNGCryptoServiceProvider();

    // Methods
    public RandomValueGenerator()
    {
    }
    #region Binary
    public byte[] PickRandomFileName(string directory, string searchPattern, bool recursive, bool allowNull, bool unique, System.Collections.Generic.List<string> usedValues)
    {
        if (searchPattern.Trim() == string.Empty)
        {
            searchPattern = ResourceStrings.aek(902689007);
        }
        // The null coin flip comes after the pattern default and before any directory access, so a
        // null return never touches the disk.
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        string path = string.Empty;
        int attempts = 0;
        bool searching = true;
        while (searching)
        {
            attempts++;
            if (attempts == 100)
            {
                throw new ValueGenerationException(string.Empty);
            }
            SearchOption option = (recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            // The directory is listed again on each attempt, so files added or removed in between
            // affect later picks. An empty listing throws at once instead of retrying.
            string[] files = Directory.GetFiles(directory, searchPattern, option);
            if (files.Length == 0)
            {
                throw new Exception(ResourceStrings.aek(902688999));
            }
            int index = this.random.Next(0, files.Length);
            path = files[index];
            // Uniqueness is tracked by file path, not content, so two paths with identical bytes
            // both count as new.
            if (unique)
            {
                if (!usedValues.Contains(path))
                {
                    usedValues.Add(path);
                    searching = false;
                }
            }
            else
            {
                searching = false;
            }
        }
        return this.ReadFileBytes(path);
    }

    /// <summary>
    /// Reads the whole file in one ReadBytes call, sized from the length FileInfo reports once the
    /// stream is open.
    /// </summary>
    public byte[] ReadFileBytes(string path)
    {
        byte[] buffer = null;
        using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            BinaryReader reader = new BinaryReader(stream);
            long length = new FileInfo(path).Length;
            buffer = reader.ReadBytes((int) length);
        }
        return buffer;
    }
    #endregion
    #region Numeric
    public object RandomNumberString(int minValue, int maxValue, int decimals, bool allowNull, bool unique, System.Collections.Generic.List<string> usedValues)
    {
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        string value = string.Empty;
        int attempts = 0;
        bool searching = true;
        while (searching)
        {
            attempts++;
            if (attempts == 100)
            {
                throw new ValueGenerationException(string.Empty);
            }
            // Next(minValue, maxValue) gives minValue to maxValue - 1, and adding NextDouble
            // keeps the sum below maxValue. Example: min 1, max 10, decimals 2 gives integer 8
            // + 0.37 = "8.37". Rounding can reach maxValue. The text uses the current culture.
            value = Math.Round((Convert.ToDouble(this.random.Next(minValue, maxValue)) + this.random.NextDouble()), decimals).ToString();
            if (unique)
            {
                if (!usedValues.Contains(value))
                {
                    usedValues.Add(value);
                    searching = false;
                }
                // continue re-tests searching, so a duplicate loops for a fresh draw while a new
                // value leaves the loop.
                continue;
            }
            searching = false;
        }
        return value;
    }
    #endregion
    #region DateTime
    public object RandomDateString(DateTime minValue, DateTime maxValue, bool allowNull, bool unique, System.Collections.Generic.List<string> usedValues)
    {
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        string value = string.Empty;
        int attempts = 0;
        bool searching = true;
        while (searching)
        {
            attempts++;
            if (attempts == 100)
            {
                throw new ValueGenerationException(string.Empty);
            }
            // NextDouble is in [0, 1), so the offset runs from zero to just under the range: a
            // 10-day range and a draw of 0.25 give minValue plus 2.5 days. The text uses the
            // current culture's default format, and uniqueness compares that text, so values
            // differing only in milliseconds count as duplicates.
            TimeSpan range = maxValue - minValue;
            TimeSpan offset = new TimeSpan((long) (range.Ticks * this.random.NextDouble()));
            value = (minValue + offset).ToString();
            if (unique)
            {
                if (!usedValues.Contains(value))
                {
                    usedValues.Add(value);
                    searching = false;
                }
                continue;
            }
            searching = false;
        }
        return value;
    }
    #endregion
    #region Guid
    /// <summary>
    /// Returns a Guid value rather than a string and never consults usedValues.
    /// </summary>
    public object RandomGuid(bool allowNull)
    {
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        return Guid.NewGuid();
    }
    #endregion
    #region Bit
    public object RandomBooleanString(bool allowNull)
    {
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        // Next(0, 2) yields 0 or 1, which Convert.ToBoolean maps to False or True before
        // conversion to text.
        return Convert.ToBoolean(this.random.Next(0, 2)).ToString();
    }
    #endregion
    #region Int
    public object RandomLongString(long minValue, long maxValue, bool allowNull, bool unique, System.Collections.Generic.List<string> usedValues)
    {
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        string value = null;
        int attempts = 0;
        bool searching = true;
        while (searching)
        {
            attempts++;
            if (attempts == 100)
            {
                throw new ValueGenerationException(string.Empty);
            }
            // Each bound is halved before subtracting, so the span is about half of maxValue -
            // minValue. Example: min 0 and max 10 give halfRange 6. The low branch yields 0 plus
            // 0..5 and the high branch 10 minus 0..5, so together they cover 0..10, with 5
            // reachable from both.
            long halfRange = (maxValue / 2L) - (minValue / 2L);
            halfRange += 1L;
            // A coin flip chooses whether to count up from minValue or down from maxValue, so both
            // ends of the range can be reached.
            if (this.random.Next(0, 2) == 1)
            {
                long number = this.NextLongBelow(halfRange) + minValue;
                value = number.ToString();
            }
            else
            {
                value = (maxValue - this.NextLongBelow(halfRange)).ToString();
            }
            if (unique)
            {
                if (!usedValues.Contains(value))
                {
                    usedValues.Add(value);
                    searching = false;
                }
                continue;
            }
            searching = false;
        }
        return value;
    }

    /// <summary>
    /// Eight random bytes are used, and masking byte 7 with 0x7f clears the sign bit on
    /// little-endian machines, where that byte is most significant. The result runs from 0 to
    /// long.MaxValue.
    /// </summary>
    public long NextPositiveLong()
    {
        byte[] buffer = new byte[8];
        this.random.NextBytes(buffer);
        buffer[7] = (byte) (buffer[7] & 0x7f);
        return BitConverter.ToInt64(buffer, 0);
    }

    /// <summary>
    /// Divides NextPositiveLong by 2^63 to get a fraction between 0 and 1, multiplies it by
    /// maxValue and truncates. Example: a draw near 2^62 gives 0.5, and with maxValue 6 the result
    /// is 3.
    /// </summary>
    public long NextLongBelow(long maxValue)
    {
        return (long) ((((double) this.NextPositiveLong()) / 9.2233720368547758E+18) * maxValue);
    }
    #endregion
    #region String
    /// <summary>
    /// 产生随机的字符串。
    /// </summary>
    /// <param name="minLength">最小长度。</param>
    /// <param name="maxLength">最大长度。</param>
    /// <param name="lowerCase">是否是小写字母。</param>
    /// <param name="allowNull">是否可以为空。</param>
    public object RandomLetters(int minLength, int maxLength, bool lowerCase, bool allowNull, bool unique, bool withSeparators, System.Collections.Generic.List<string> usedValues)
    {
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        string value = string.Empty;
        int attempts = 0;
        bool searching = true;
        while (searching)
        {
            attempts++;
            if (attempts == 100)
            {
                throw new ValueGenerationException(string.Empty);
            }
            StringBuilder builder = new StringBuilder();
            // Next excludes its upper bound, so min 3 and max 8 give 3 to 7 positions. With
            // separators on, separator positions add no letter, so the string can be shorter than
            // length.
            int length = this.random.Next(minLength, maxLength);
            int separatorCount = 0;
            int position = 0;
            while (position < length)
            {
                // The case flip is drawn at every position, including positions that become
                // separators.
                bool lower = Convert.ToBoolean(this.random.Next(0, 2));
                bool separator = false;
                if (withSeparators)
                {
                    separator = Convert.ToBoolean(this.random.Next(0, 2));
                }
                // separatorCount counts separator positions since the last emitted separator. Only
                // every fourth one appends the separator text and resets the count to zero.
                if (separator)
                {
                    separatorCount++;
                    if (separatorCount > 3)
                    {
                        separatorCount = 0;
                        builder.Append(ResourceStrings.aek(902683431));
                    }
                }
                else
                {
                    // Flooring 26 × NextDouble + 65 gives a code from 65 to 90, the letters A to
                    // Z. A draw of 0.5 gives 78, which is N.
                    char letter = Convert.ToChar(Convert.ToInt32(Math.Floor((double) ((26.0 * this.random.NextDouble()) + 65.0))));
                    if (lower)
                    {
                        builder.Append(letter.ToString().ToLower());
                    }
                    else
                    {
                        builder.Append(letter.ToString().ToUpper());
                    }
                }
                position++;
            }
            // lowerCase overrides the per-letter case flips and also lowercases the appended
            // separator text.
            if (lowerCase)
            {
                value = builder.ToString().ToLower();
            }
            else
            {
                value = builder.ToString();
            }
            if (unique)
            {
                if (!usedValues.Contains(value))
                {
                    usedValues.Add(value);
                    searching = false;
                }
                continue;
            }
            searching = false;
        }
        return value;
    }

    public object RandomSegment(string segments, bool allowNull, bool unique, System.Collections.Generic.List<string> usedValues)
    {
        // Only an exact empty string is rejected. A list like "a;;b" still splits into an empty
        // segment, and that segment can be returned.
        if (segments == string.Empty)
        {
            throw new Exception(ResourceStrings.aek(902688781));
        }
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        string value = string.Empty;
        int attempts = 0;
        bool searching = true;
        while (searching)
        {
            attempts++;
            if (attempts == 100)
            {
                throw new ValueGenerationException(string.Empty);
            }
            char[] separators = new char[] { ';' };
            // Every split entry has an equal chance, so a name listed twice is picked twice as
            // often.
            string[] parts = segments.Split(separators);
            int index = this.random.Next(0, parts.Length);
            value = parts[index];
            if (unique)
            {
                if (!usedValues.Contains(value))
                {
                    usedValues.Add(value);
                    searching = false;
                }
                continue;
            }
            searching = false;
        }
        return value;
    }

    public object RandomTableValue(string query, string serverName, bool allowNull, bool unique, System.Collections.Generic.List<string> usedValues)
    {
        // These checks run on every call, even when the table is cached, and before the null coin
        // flip, so a bad query fails even when null would have been returned.
        if (query.Trim() == string.Empty)
        {
            throw new Exception(ResourceStrings.aek(902688811));
        }
        if (this.lookupTable == null)
        {
            this.lookupTable = DatabaseHelper.QueryTable(query, serverName, false, true);
        }
        if (this.lookupTable == null)
        {
            throw new Exception(ResourceStrings.aek(902688842));
        }
        // More than one column is rejected, and values are always read from column 0.
        if (this.lookupTable.Columns.Count > 1)
        {
            throw new Exception(ResourceStrings.aek(902688880));
        }
        if (this.lookupTable.Rows.Count == 0)
        {
            throw new Exception(ResourceStrings.aek(902689162));
        }
        if (allowNull && (this.random.Next(0, 2) == 1))
        {
            return null;
        }
        object value = null;
        int attempts = 0;
        bool searching = true;
        while (searching)
        {
            attempts++;
            if (attempts == 100)
            {
                throw new ValueGenerationException(string.Empty);
            }
            int index = this.random.Next(0, this.lookupTable.Rows.Count);
            // Returns the raw cell object rather than text, while uniqueness compares its ToString
            // form.
            value = this.lookupTable.Rows[index][0];
            if (unique)
            {
                if (!usedValues.Contains(value.ToString()))
                {
                    usedValues.Add(value.ToString());
                    searching = false;
                }
                continue;
            }
            searching = false;
        }
        return value;
    }
    #endregion
}
