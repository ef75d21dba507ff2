/*
 * Gathers static helpers shared by the data generator and the main window. They validate input
 * controls, map an SMO column's SQL type to value bounds and to a quoted SQL literal, open and
 * refresh SMO server connections, show message boxes, list cultures and regions, and append
 * timestamped log lines. Connection state lives in the private static fields sc, s and s2. The
 * getters, BuildConnectionString and RefreshServer only read those fields, so a successful
 * OpenConnections call must come before them. RefreshServer's error path also needs SetMainForm to
 * have stored the main form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
#region 添加引用

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.ComponentModel.Design;
using System.Diagnostics;
#endregion

internal sealed class SqlHelpers
{
    #region 变量和类
    #region 变量
    internal static AppMode? RootNode = null;
    public static Label StatusLabel;

    #region 主窗体和数据生成器里面用的变量
    internal static string DefaultText = Strings.Z_rs07;
    internal  static Int16 RetryCount = 10;
    internal static string LastError = string.Empty;

    internal static MainForm ParentForm = null;
    public static List<string> MessageLog = new List<string>();
    public static SQLDog.Global.MySettings AppSettings = null;

    public static Color NormalColor = Color.White;
    public static Color ErrorColor = Color.Red;

    public static int ErrorCount = 0;

    #region ServerList 
    /// <summary>
    /// The primary server's connection description. OpenConnections replaces it when it connects
    /// the primary server, and ConnectToPrimaryServer rebuilds the primary server from it.
    /// </summary>
    private static Microsoft.SqlServer.Management.Common.ServerConnection sc = null;
    /// <summary>
    /// Primary server. OpenConnections sets it when q is 1, and ConnectToPrimaryServer also sets
    /// it. GetPrimaryServer returns it, and it is null until one of those two runs.
    /// </summary>
    private static Server s = null;
    /// <summary>
    /// Secondary server. OpenConnections replaces it on every call with q other than 1. With q
    /// equal to 1 it is set only while it is still null, so the first primary connection also
    /// serves as the secondary until one is opened separately.
    /// </summary>
    private static Server s2 = null;
    #endregion

    
    #region 主窗口： DropTable formData
    /// <summary>
    /// Main form, stored through SetMainForm. RefreshServer's error path uses it to reset the
    /// cursor and the status text.
    /// </summary>
    private static MainForm main = null;

    #endregion 
    #endregion
    #endregion

    /// <summary>
    /// Boxed bounds for one SQL type. The boxed runtime type depends on the case: long, int, short,
    /// double, DateTime or TimeSpan. Both fields stay null for types that GetColumnRange does not
    /// handle.
    /// </summary>
    public struct ColumnRange
    {
        public object Minimum;
        public object Maximum;
    }
    #endregion



    #region 数据生成器里面的方法
    internal static string GetAppVersion()
    {
        // Reads the file version resource of the running assembly's file on disk, not the assembly
        // version attribute.
        return System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
    }
    /// <summary>
    /// Joins the text of each checked item, appending Strings.Z_rs09 after every one, so the result
    /// ends with that separator and is empty when nothing is checked. When an item contains
    /// Strings.Z_rs08, it keeps only the text before it minus one more character: with the marker
    /// at index 4, Substring(0, 3) keeps the first three characters.
    /// </summary>
    internal static string JoinCheckedItems(CheckedListBox clb)
    {
        StringBuilder sb = new StringBuilder();
        foreach (var item in clb.CheckedItems)
        {
            string s = item.ToString();
            if (s.Contains(Strings.Z_rs08))
            {
                sb.Append(s.Substring(0, s.IndexOf(Strings.Z_rs08) - 1));
            }
            else
            {
                sb.Append(s);
            }
            sb.Append(Strings.Z_rs09);
        }
        return sb.ToString();
    }
    /// <summary>
    /// The path is trimmed before the check. On failure the message is attached to the text box and
    /// ep.Tag is set to 1 to flag that an error was raised. Success leaves any earlier error and
    /// the Tag untouched.
    /// </summary>
    public static bool ValidateDirectoryExists(TextBox txb, ErrorProvider ep)
    {
        if (!Directory.Exists(txb.Text.Trim()))
        {
            ep.SetError(txb, Strings.Z_rs20);
            ep.Tag = 1;
            return false;
        }
        else
            return true;
    }
    #region ValidateControl(Control con,ErrorProvider ep)
    /// <summary>
    /// Matches the control's runtime type name against the constant strings Z_rs10 to Z_rs15, then
    /// casts to the control type for that case. A type name that matches no case counts as valid.
    /// Each failure sets the error and sets ep.Tag to 1, but a passing control never clears an
    /// earlier error.
    /// </summary>
    public static bool ValidateControl (Control con,ErrorProvider ep)
    {
        bool return_is_null = true;
        switch (con.GetType().Name)
        {

            case Strings.Z_rs10:
                {
                    TextBox txb = (TextBox)con;
                    if (txb.Text.Trim() == string.Empty)
                    {
                        ep.SetError(txb,Strings.Z_rs23);
                        ep.Tag = 1;
                        return_is_null = false;
                        break;
                    }
                    int result = 0;
                    // Only the first character of the trimmed text is tested, so "1abc" fails
                    // while "abc1" passes. The break above skips this test for blank text.
                    if (Int32.TryParse(txb.Text.Trim().Substring(0, 1), out result))
                    {
                        ep.SetError(txb, Strings.Z_rs24);
                        ep.Tag = 1;
                        return_is_null = false;
                    }
                }
                break;
            case Strings.Z_rs11:
                {
                    ComboBox cbb = (ComboBox)con;
                    // Index 0 counts as no choice, so the first entry acts as a placeholder.
                    // SelectedIndex -1, meaning nothing is selected, passes this test.
                    if (cbb.SelectedIndex==0)
                    {
                    ep.SetError(cbb,Strings.Z_rs23);
                    ep.Tag = 1;
                    return_is_null = false;
                    }
                }
                break;
            case Strings.Z_rs12:
                {
                    CheckedListBox clb = (CheckedListBox)con;
                    if (clb.CheckedItems.Count==0)
                    {
                        ep.SetError(clb,Strings.Z_rs23);
                        ep.Tag = 1;
                        return_is_null = false;
                    }
                }
                break;
            case Strings.Z_rs13:
                {
                    CheckBox ckb = (CheckBox)con;
                    if (!ckb.Checked)
                    {
                        ep.SetError(ckb, Strings.Z_rs23);
                        ep.Tag = 1;
                        return_is_null = false;
                    }
                }
                break;
            case Strings.Z_rs15:
                {
                    ListView lv = (ListView)con;
                    if (lv.Items.Count==0)
                    {
                        ep.SetError(lv, Strings.Z_rs23);
                        ep.Tag = 1;
                        return_is_null = false;
                    }
                }
                break;
            default:
                break;
        }
        return return_is_null;
    }
    #endregion
    /// <summary>
    /// 名称匹配是否成功
    /// </summary>
    /// <param name="CultureInfoName">CultureInfo类里某种文化Name名称属性</param>
    /// <returns></returns>
    public static bool IsValidCultureName(string CultureInfoName)
    {
        // Uses an exact, case-sensitive match against specific cultures only. Neutral names such
        // as "en" return false, and "en-us" fails where "en-US" passes.
        CultureInfo[] cs = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

        foreach (CultureInfo one in cs)
        {
            if (one.Name == CultureInfoName)
            {
                return true;
            }
        }

        return false;
    }
    #region 判断栏位值是否在允许范围内
    /// <summary>
    /// 判断值的长度是否在栏位允许范围内
    /// </summary>
    /// <param name="curColumn">当前栏位对象</param>
    /// <param name="m">待分析的值</param>
    /// <returns></returns>
    public static bool IsLengthInRange(Column curColumn, string m)
    {
        // Compares the string's character count with the bounds for the type, not the column's
        // declared length. For example, NVarChar gives 0..4000, so a 4001-character string fails
        // even for a column declared shorter. For a type with null bounds, Convert.ToInt64 turns
        // both into 0, so only an empty string passes.
        ColumnRange minMax = GetColumnRange(curColumn);
        //如果小于最小值，大于最大值
        if (m.Length < Convert.ToInt64(minMax.Minimum) || m.Length > Convert.ToInt64(minMax.Maximum))
        {
            return false;
        }
           
        return true;
    }

    /// <summary>
    /// 判断值是否在栏位允许范围内
    /// </summary>
    /// <param name="curColumn">当前栏位对象</param>
    /// <param name="m">待分析的值</param>
    /// <returns></returns>
    public static bool IsLongInRange(Column curColumn, Int64 m)
    {
        // Bounds are converted to long. SmallMoney's double bounds are rounded by Convert.ToInt64,
        // giving -214748..214748, and null bounds become 0..0.
        ColumnRange minMax = GetColumnRange(curColumn);
        //如果小于最小值，大于最大值
        if (m < Convert.ToInt64(minMax.Minimum) || m > Convert.ToInt64(minMax.Maximum))
            return false;
        return true;
    }
    /// <summary>
    /// 判断值是否在栏位允许范围内
    /// </summary>
    /// <param name="curColumn">当前栏位对象</param>
    /// <param name="m">待分析的值</param>
    /// <returns></returns>
    public static bool IsDoubleInRange(Column curColumn, double m)
    {
        // Decimal, Float, Real, Money and Numeric are all bounded by the Int32 range here, so 3e9
        // fails for a Float column.
        ColumnRange minMax = GetColumnRange(curColumn);
        //如果小于最小值，大于最大值
        if (m < Convert.ToDouble(minMax.Minimum) || m > Convert.ToDouble(minMax.Maximum))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 判断值是否在栏位允许范围内
    /// </summary>
    /// <param name="curColumn">当前栏位对象</param>
    /// <param name="m">待分析的值</param>
    /// <returns></returns>
    public static bool IsDateInRange(Column curColumn, DateTime m)
    {
        // Convert.ToDateTime turns null bounds into DateTime.MinValue, so for an unhandled type
        // only that exact value passes. Time bounds are TimeSpan values, not DateTime values.
        ColumnRange minMax = GetColumnRange(curColumn);
        //如果小于最小值，大于最大值
        if (m < Convert.ToDateTime(minMax.Minimum) || m > Convert.ToDateTime(minMax.Maximum))
        {
            return false;
        }
        return true;
    }
    #endregion

    #region GetColumnRange:返回该列数据类型的最大值和最小值--ColumnRange GetColumnRange (Column inColumn)

    /// <summary>
    /// 返回该列数据类型的最大值和最小值
    /// </summary>
    /// <param name="inColumn"></param>
    /// <returns></returns>
    public static ColumnRange GetColumnRange (Column inColumn)
    {
        // Bounds depend only on SqlDataType. Integer and money-like types get value bounds.
        // Character and binary types get length bounds, for example Char 0..8000 and NChar
        // 0..4000. Date types get DateTime bounds. UniqueIdentifier, Xml, Timestamp and the types
        // with empty cases below keep both fields null.
        ColumnRange cat;
        cat = new ColumnRange ();
    switch (inColumn.DataType.SqlDataType)
    {

            case SqlDataType.BigInt:
                cat.Minimum = System.Int64.MinValue;
                cat.Maximum = Int64.MaxValue;
                break;
            case SqlDataType.Binary:
                cat.Minimum = 1;
                cat.Maximum = 8000;
                break;
            case SqlDataType.Bit:
                cat.Minimum = 0;
                cat.Maximum = 1;
                break;
            case SqlDataType.Char:
                cat.Minimum = 0;
                cat.Maximum = 8000;
                break;
            case SqlDataType.Date:
                cat.Minimum = new DateTime(1, 1, 1, 0, 0, 0, 0);
                cat.Maximum = new DateTime(9997, 12, 31, 23, 59, 59, 999);
                break;
            case SqlDataType.DateTime:
                cat.Minimum = new DateTime(1753, 1, 1, 0, 0, 0, 0);
                cat.Maximum = new DateTime(9997, 12, 31, 23, 59, 59, 999);
                break;
            case SqlDataType.DateTime2:
                cat.Minimum = new DateTime(1, 1, 1, 0, 0, 0, 0);
                cat.Maximum = new DateTime(9997, 12, 31, 23, 59, 59, 999);
                break;
            case SqlDataType.DateTimeOffset:
                cat.Minimum = new DateTime(1, 1, 1, 0, 0, 0, 0);
                cat.Maximum = new DateTime(9997, 12, 31, 23, 59, 59, 999);
                break;
            case SqlDataType.Decimal:
                cat.Minimum = Int32.MinValue;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.Float:
                cat.Minimum = Int32.MinValue;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.Image:
                cat.Minimum = 1;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.Int:
                cat.Minimum = Int32.MinValue;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.Money:
                cat.Minimum = Int32.MinValue;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.NChar:
                cat.Minimum = 0;
                cat.Maximum = 4000;
                break;
            case SqlDataType.NText:
                cat.Minimum = 0;
                cat.Maximum = 1073741823;
                break;
            case SqlDataType.Numeric:
                cat.Minimum = Int32.MinValue;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.NVarChar:
                cat.Minimum = 0;
                cat.Maximum = 4000;
                break;
            case SqlDataType.NVarCharMax:
                cat.Minimum = 0;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.Real:
                cat.Minimum = Int32.MinValue;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.SmallDateTime:
                cat.Minimum = new DateTime(1900, 1, 1, 0, 0, 0, 0);
                cat.Maximum = new DateTime(2079, 6, 6, 23, 59, 59, 999);
                break;
            case SqlDataType.SmallInt:
                cat.Minimum = Int16.MinValue;
                cat.Maximum = Int16.MaxValue;
                break;
            case SqlDataType.SmallMoney:
                // The subtraction produces a double, so SmallMoney's bounds box as double, unlike
                // the integer bounds of the other money and number cases.
                cat.Minimum = 0 - 214748.3648;
                cat.Maximum = 214748.3647;
                break;
            case SqlDataType.Text:
                cat.Minimum = 0;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.Time:
                cat.Minimum = new TimeSpan(0, 0, 0, 0, 0);
                cat.Maximum = new TimeSpan(0, 23, 59, 59, 999);
                break;
            case SqlDataType.TinyInt:
                cat.Minimum = 0;
                cat.Maximum = 255;
                break;
            case SqlDataType.VarBinary:
                cat.Minimum = 0;
                cat.Maximum = 8000;
                break;
            case SqlDataType.VarBinaryMax:
                cat.Minimum = 0;
                cat.Maximum = Int32.MaxValue;
                break;
            case SqlDataType.VarChar:
                cat.Minimum = 0;
                cat.Maximum = 8000;
                break;
            case SqlDataType.VarCharMax:
                cat.Minimum = 0;
                cat.Maximum = Int32.MaxValue;
                break;

            case SqlDataType.None:
                break;
            case SqlDataType.UserDefinedTableType:
                break;
            case SqlDataType.HierarchyId:
                break;
            case SqlDataType.Geometry:
                break;
            case SqlDataType.Geography:
                break;
            default:
                break;
        }
            return cat;
    }
    
    #endregion

    #region FormatSqlValue(Column curColumn,object m,string tmpDataFormat)
    /// <summary>
    /// 
    /// </summary>
    /// <param name="curColumn"></param>
    /// <param name="m">value</param>
    /// <param name="tmpDataFormat"></param>
    /// <returns></returns>
    public static object FormatSqlValue(Column curColumn,object m,string tmpDataFormat)
    {
         // Most types become a single-quoted string formatted with the culture named by
         // tmpDataFormat. new CultureInfo throws for a name it does not know, and
         // IsValidCultureName can check a name first. Binary, Image, VarBinary and VarBinaryMax
         // return the byte array itself, not a string. The listed types throw Strings.Z_rs21, and
         // any other type not handled here throws Strings.Z_rs17.
         switch (curColumn.DataType.SqlDataType)
         {
             case SqlDataType.BigInt:
                 return "'"+Convert.ToInt64(m).ToString(new CultureInfo(tmpDataFormat))+"'";
             case SqlDataType.Binary:
                 // This is only a cast: a value that is not a byte array throws
                 // InvalidCastException, and a null value comes back as null.
                 return (byte[])m;
                
             case SqlDataType.Bit:
                 return "'" + Convert.ToBoolean(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.Char:
                 // String.ToString(IFormatProvider) returns the same string, so the culture has no
                 // effect on text types. Only the Replace of Z_rs18.Z_rs01 by Z_rs18.Z_rs02
                 // changes the content, and it runs before the quotes are added.
                 return "'" + Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";
             case SqlDataType.Date:
                 return "'" + Convert.ToDateTime(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.DateTime:
                 return "'" + Convert.ToDateTime(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.DateTime2:
                 return "'" + Convert.ToDateTime(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.DateTimeOffset:
                 // Unlike the date cases above, m must be a boxed DateTimeOffset; a boxed DateTime
                 // throws InvalidCastException here.
                 return "'" + ((DateTimeOffset)m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.Decimal:
                 // For numbers with fractions, the Replace runs on the whole quoted result after
                 // culture formatting. With de-DE, for example, 1.5 is already "1,5" when the
                 // Replace sees it.
                 return ("'" + Convert.ToDecimal(m).ToString(new CultureInfo(tmpDataFormat)) + "'").Replace(Z_rs18.Z_rs05, Z_rs18.Z_rs06);
             case SqlDataType.Float:
                 return ("'" + Convert.ToDouble(m).ToString(new CultureInfo(tmpDataFormat)) + "'").Replace(Z_rs18.Z_rs05, Z_rs18.Z_rs06);
             case SqlDataType.Image:
                 return (byte[])m;
             case SqlDataType.Int:
                 return "'" + Convert.ToInt32(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.Money:
                 return ("'" + Convert.ToDecimal(m).ToString(new CultureInfo(tmpDataFormat)) + "'").Replace(Z_rs18.Z_rs05, Z_rs18.Z_rs06);
             case SqlDataType.NChar:
                 return "'" +Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";
             case SqlDataType.NText:
                 return "'" + Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";
             case SqlDataType.Numeric:
                 return ("'" + Convert.ToDouble(m).ToString(new CultureInfo(tmpDataFormat)) + "'").Replace(Z_rs18.Z_rs05, Z_rs18.Z_rs06);
             case SqlDataType.NVarChar:
                 return"'" + Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";
             case SqlDataType.NVarCharMax:
                 return "'" + Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";
             case SqlDataType.Real:
                 return ("'" +Convert.ToSingle(m).ToString(new CultureInfo(tmpDataFormat)) + "'").Replace(Z_rs18.Z_rs05, Z_rs18.Z_rs06);
             case SqlDataType.SmallDateTime:
                 return "'" + Convert.ToDateTime(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.SmallInt:
                 return "'" + Convert.ToInt16(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.SmallMoney:
                 return ("'" + Convert.ToDecimal(m).ToString(new CultureInfo(tmpDataFormat)) + "'").Replace(Z_rs18.Z_rs05, Z_rs18.Z_rs06);
             case SqlDataType.Text:
                 return "'" + Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";
             case SqlDataType.Time:
                 // Time and UniqueIdentifier ignore tmpDataFormat and use the value's own default
                 // ToString.
                 return "'" + ((TimeSpan)m).ToString() + "'";
             case SqlDataType.TinyInt:
                 return "'"+ Convert.ToInt16(m).ToString(new CultureInfo(tmpDataFormat)) + "'";
             case SqlDataType.UniqueIdentifier:
                 return "'" + ((Guid)m).ToString() + "'";
             case SqlDataType.VarBinary:
                 return (byte[])m;
             case SqlDataType.VarBinaryMax:
                 return (byte[])m;
             case SqlDataType.VarChar:
                 return "'" +Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";
             case SqlDataType.VarCharMax:
                 return "'" + Convert.ToString(m).ToString(new CultureInfo(tmpDataFormat)).Replace(Z_rs18.Z_rs01, Z_rs18.Z_rs02) + "'";

             //Not supported types
             case SqlDataType.None:
             case SqlDataType.Timestamp:
             case SqlDataType.UserDefinedDataType:
             case SqlDataType.UserDefinedType:
             case SqlDataType.Variant:
             case SqlDataType.Xml:
             case SqlDataType.SysName:
             case SqlDataType.UserDefinedTableType:
             case SqlDataType.HierarchyId:
             case SqlDataType.Geometry:
             case SqlDataType.Geography:
                 throw new Exception(Strings.Z_rs21);
             default:
                 throw new Exception(Strings.Z_rs17);
         }
    }
    #endregion

    #region jusy Select except image data type

    /// <summary>
    /// Each keyword is used as a regular expression, and both it and the text are lowercased, so
    /// matching ignores case. Regex metacharacters in a keyword keep their meaning, and an invalid
    /// pattern throws. Later keywords recolor any overlap with earlier ones, and the last match
    /// stays selected afterwards.
    /// </summary>
    public static void HighlightMatches(RichTextBox rtb, Color c, string[] sArray)
    {
        MatchCollection m;
        foreach (string k in sArray)
        {

            m = Regex.Matches(rtb.Text.ToLower(), k.ToLower());
            foreach (Match m1 in m)
            {

                rtb.Select(m1.Index, m1.Length);

                rtb.SelectionColor = c;

            }
        }
    }
    #endregion

    #region SererDataBase functions
    internal static string BuildConnectionString(string dbName,bool isMaster)
    {
        if (isMaster)
        {
        // Reads the connection string of the chosen server's connection context, primary when
        // isMaster is true and secondary otherwise. It is combined with dbName through
        // Z_rs19.Z_rs04, so OpenConnections must already have set that server.
        return string.Format(Z_rs19.Z_rs04, ((Microsoft.SqlServer.Management.Common.ConnectionSettings)GetPrimaryServer().ConnectionContext).ConnectionString, dbName);
        
        }
        else
        {
        return string.Format(Z_rs19.Z_rs04, ((Microsoft.SqlServer.Management.Common.ConnectionSettings)GetSecondaryServer().ConnectionContext).ConnectionString, dbName);
        }
    }
    /// <summary>
    /// 建立与SQL数据库的连接
    /// </summary>
    internal static void ConnectToPrimaryServer()
    {
        try
        {
            // s is assigned before Connect runs, so if Connect throws, s still holds the new
            // Server object. The error is shown in a message box and not passed on, and callers
            // get no result to test.
            s = new Server(sc);
            ((Microsoft.SqlServer.Management.Common.ConnectionManager)s.ConnectionContext).Connect();
        }
        catch (Exception ex)
        {
            ShowError(string.Format(Strings.Z_rs27, ex.Message));
        }

    }
    /// <summary>
    /// 建立与SQL数据库的连接
    /// </summary>
    internal static bool OpenConnections(string S,string U,string P,bool Iwa,int q)
    {

        try
        {
            // This local hides the sc field, so the field is written through the qualified
            // SqlHelpers.sc name.
            ServerConnection sc = new ServerConnection();
            // The field is set before the properties below. It refers to the same object, so those
            // values are seen through it too.
            if (q == 1)
                SqlHelpers.sc = sc;

            sc.ServerInstance = S;

            sc.LoginSecure = Iwa;

            if (!Iwa)
            {
                sc.Login = U;

                sc.Password = P;
            }

            if (q == 1)
            {
            s = new Server(sc);
            ((Microsoft.SqlServer.Management.Common.ConnectionManager)s.ConnectionContext).Connect();

                if (s2 == null)
                {
                s2 = new Server(sc);
                ((Microsoft.SqlServer.Management.Common.ConnectionManager)s2.ConnectionContext).Connect();
                }
            }
            else
            {
                s2 = new Server(sc);
                ((Microsoft.SqlServer.Management.Common.ConnectionManager)s2.ConnectionContext).Connect();
            }
            return true;
        }
        catch (Exception ex)
        {
            ShowError( string.Format( Strings.Z_rs27, ex.Message));
            
            return false;
        }

        
    }

    /// <summary>
    /// 刷新SQL数据库连接
    /// </summary>
    internal static bool RefreshServer()
    {
        try
        {
            ((Microsoft.SqlServer.Management.Smo.SqlSmoObject)GetPrimaryServer()).Refresh();
            return true;
        }
        catch (Exception)
        {
            main.Cursor = System.Windows.Forms.Cursors.Default;
            main.SetStatusText(Strings.Z_rs29);
            ShowError(Strings.Z_rs22);
            return false; ;
        }
    }
    /// <summary>
    /// 显示错误信息
    /// </summary>
    /// <param name="m"></param>
    internal static void ShowError(string m)
    {
        MessageBox.Show(m, Strings.Z_rs25, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    internal static void ShowInfo(string m)
    {
        MessageBox.Show(m, Strings.Z_rs30, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// 确认用户进行确认交互操作窗口
    /// </summary>
    /// <param name="m"></param>
    /// <returns></returns>
    internal static DialogResult AskYesNoCancel(string m)
    {
        // Returns Yes, No or Cancel. Closing the box with its close button also gives Cancel.
        return MessageBox.Show(m, Strings.Z_rs31, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            
    }
    /// <summary>
    /// 检验正则表达式
    /// </summary>
    /// <param name="check"></param>
    /// <returns></returns>
    public static bool MatchesPattern(string check)
    {
        // IsMatch succeeds on a match anywhere in check, so the whole string has to fit only if
        // Strings.Z_rs32 is itself anchored.
        return Regex.IsMatch(check, Strings.Z_rs32);
    }
    /// <summary>
    /// 返回             Microsoft.SqlServer.Management.Smo.Server s;-------SQL连接
    /// </summary>
    /// <returns></returns>
    internal static Server GetPrimaryServer()
    {
        return s;
    }
    /// <summary>
    /// 返回             Microsoft.SqlServer.Management.Smo.Server s2;-------SQL连接
    /// </summary>
    /// <returns></returns>
    internal static Server GetSecondaryServer()
    {
    return s2;
    }
    internal static MainForm GetMainForm()
    {
       return main;
    }
    internal static void SetMainForm(MainForm value)
    {
        main = value;
    }
    #endregion

    #region GetInstalledRegionNames

    public static List<string> GetInstalledRegionNames()
    {
        List<string> cultureString = new List<string>();
        // Region names come from each culture's LCID. Cultures whose LCID gives no region throw
        // and are skipped by the empty catch. Several cultures share a region, for example en-US
        // and es-US, so Contains keeps one copy of each English name. Sort then orders the names
        // using the current culture's comparison.
        CultureInfo[] ci = CultureInfo.GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures);
        foreach (CultureInfo one in ci)
        {
            try
            {
                RegionInfo region = new RegionInfo(one.LCID);
                if (!cultureString.Contains(region.EnglishName))
                {
                    cultureString.Add(region.EnglishName);
                }

            }
            catch { }

        }
        cultureString.Sort();
        return cultureString;
    }
    #endregion

    #region Load Setting
    public static string GetSavedBoolSetting()
    {
        // Convert.ToString turns a null result into an empty string, so callers never receive
        // null.
        return Convert.ToString(SQLDog.Global.MySettings.GetValue(Strings.Z_rs33, Z_rs18.defaultAppConfigString, typeof(string)));
    }

    #endregion


    #region AppendLog(RichTextBox rtb,string m)
    /// <summary>
    /// The message is prefixed with the current local time through Z_rs19.Z_rs05. Assigning Text
    /// replaces the whole content, so any coloring made earlier, such as by HighlightMatches, is
    /// lost.
    /// </summary>
    public static void  AppendLog(RichTextBox rtb,string m)
    {
    m = string.Format(Z_rs19.Z_rs05, DateTime.Now.ToString(), m);
        
    rtb.Text+=m;
    rtb.SelectionStart = rtb.Text.Length;
    rtb.ScrollToCaret();
    // Processes pending window messages so the log repaints during long work on the UI thread.
    // Queued clicks and other handlers can also run before this method returns.
    Application.DoEvents();
    }
    #endregion
    #endregion
}
