/// <summary>
/// Fixed texts of SqlHelpers: messages, control type names and formats.
/// </summary>
internal static class Strings
{
    public const string Z_rs07 = "http://localhost:8097/";
    public const string Z_rs08 = "(";
    public const string Z_rs09 = ",";
    public const string Z_rs10 = "TextBox";
    public const string Z_rs11 = "ComboBox";
    public const string Z_rs12 = "CheckedListBox";
    public const string Z_rs13 = "CheckBox";
    public const string Z_rs15 = "ListView";
    public const string Z_rs17 = "This data type is unknown.";
    public const string Z_rs20 = "The folder does not exist.";
    public const string Z_rs21 = "This data type is not supported.";
    public const string Z_rs22 = "The server could not be refreshed.";
    public const string Z_rs23 = "A value is required.";
    public const string Z_rs24 = "The name must not start with a digit.";
    public const string Z_rs25 = "Error";
    /// <summary>
    /// Separator between the column name and its type in the editors' headers, e.g. "Photo :
    /// VarBinary".
    /// </summary>
    public const string Z_rs26 = " : ";
    public const string Z_rs27 = "{0}";
    public const string Z_rs29 = "Refresh failed.";
    public const string Z_rs30 = "Information";
    public const string Z_rs31 = "Confirm";
    /// <summary>
    /// Name pattern: a letter or underscore first, then only letters, digits or underscores. "_a1"
    /// and "Col2" match, while "2Col" and "a-b" do not.
    /// </summary>
    public const string Z_rs32 = @"^[A-Za-z_][A-Za-z0-9_]*$";
    public const string Z_rs33 = "DefaultWorkspace";
}

/// <summary>
/// Replacements used when SQL literals are written.
/// </summary>
internal static class Z_rs18
{
    public const string Z_rs01 = "'";
    /// <summary>
    /// Replacement for Z_rs01: doubling a single quote escapes it inside a SQL string literal, so
    /// it's is written as 'it''s'.
    /// </summary>
    public const string Z_rs02 = "''";
    public const string Z_rs05 = ",";
    public const string Z_rs06 = ".";
    public const string defaultAppConfigString = "AllObjects";
}

/// <summary>
/// Formats for connection strings and log lines.
/// </summary>
internal static class Z_rs19
{
    /// <summary>
    /// Adds a database to a connection string: formatting "Server=x" and "db" gives
    /// "Server=x;Database=db".
    /// </summary>
    public const string Z_rs04 = "{0};Database={1}";
    /// <summary>
    /// Two spaces between the two fields and a CR LF line end, so "a" and "b" give "a  b" followed
    /// by a line break.
    /// </summary>
    public const string Z_rs05 = "{0}  {1}\r\n";
}
