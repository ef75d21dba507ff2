/*
 * Searches one SQL Server database, or the server itself, for a piece of text and returns each hit
 * as an ErrorInfo carrying an HTML fragment for display. Each public Search method covers one kind
 * of object. It refreshes the matching SMO collection on the server from
 * SqlHelpers.GetPrimaryServer, filters items with IsMatch and, for most kinds, a system-object
 * flag, and turns hits into markup through a Build*Html method. Those builders share
 * HighlightText, FormatMarkup and WrapHtml. SearchTableContent instead runs one query per column
 * whose type fits the parsed search value. Each Search method returns an empty list when its
 * enabled flag is false, and turns a thrown exception into an error entry instead of letting it
 * propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

/// <summary>
/// The class declares no fields, so nothing carries over between calls. Each search reads the
/// server's current state through SqlHelpers.
/// </summary>
internal static class DatabaseSearcher
{
    #region Find Content

    /// <summary>
    /// Looks for searchText inside the row values of every table in databaseName, choosing per
    /// column whether to query it as text, integer, decimal, time or date. It yields one
    /// ContentColumn entry per column with matching rows and one ErrorContentTable entry for each
    /// table that throws. It adds one ErrorContentDatabase entry if reaching the database's tables
    /// fails.
    /// </summary>
    internal static List<ErrorInfo> SearchTableContent(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        // With enabled false no query runs and the empty list is returned; the same guard opens
        // every Search method below.
        if (enabled)
        {
            try
            {
                // Flag for if searchText is a valid, date time value
                long longValue = 0;
                double doubleValue = 0;
                DateTime dateValue = new DateTime();
                TimeSpan timeOfDay = new TimeSpan();
                bool isLong = false;
                bool isDouble = false;
                // Text is tried both as a date and as a number: "1.5" parses as both, and is then
                // searched in date, time and number columns.
                bool isDate = DateTime.TryParse(searchText, out dateValue);
                // Each parse stands alone, so text such as 42 is both a long and a double and is
                // then searched in integer and in decimal columns alike.
                isLong = long.TryParse(searchText, out longValue);
                isDouble = double.TryParse(searchText, out doubleValue);

                // When the text parses as a double, every occurrence of one resource fragment in
                // it is replaced by another before any query runs. The altered searchText is what
                // all later queries and the highlighting use, text columns included.
                if (isDouble)
                {
                    searchText = searchText.Replace(ResourceStrings.aek(902668566), ResourceStrings.aek(902668558));
                }
                // If it's a valid datetime value, capture the time of day in case we need to look for times
                if (isDate)
                {
                    timeOfDay = dateValue.TimeOfDay;
                }

                // Declared once for the whole search: a column that runs no query leaves the
                // previous result in place, which is why rows are cleared after each reported hit
                // further down.
                DataTable queryResult = new DataTable();

                // Refresh reloads the table list from the server before it is enumerated, so the
                // loop sees the current set of tables.
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables.Refresh();

                foreach (Table table in SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables)
                {
                    // The try sits inside the table loop, so a failure in one table is recorded as
                    // an error entry and the scan moves on to the next table.
                    try
                    {
                        // Tells BuildContentHtml how to mark the searched column: true wraps the
                        // whole cell value, false marks only the matched substrings inside it.
                        bool highlightWholeValue = false;
                        foreach (Column column in table.Columns)
                        {
                            switch (column.DataType.SqlDataType)
                            {
                                case SqlDataType.Char:
                                case SqlDataType.VarChar:
                                case SqlDataType.NChar:
                                case SqlDataType.NVarChar:
                                case SqlDataType.VarCharMax:
                                case SqlDataType.SysName:
                                case SqlDataType.NVarCharMax:
                                case SqlDataType.NText:
                                    highlightWholeValue = false;
                                    // Text columns are queried only when IsLengthInRange accepts
                                    // the search text for this column. Single quotes in the value
                                    // are doubled before it is placed into the query format
                                    // together with the table and column name.
                                    if (SqlHelpers.IsLengthInRange(column, searchText))
                                    {
                                        queryResult = DatabaseHelper.QueryTable(string.Format(ResourceStrings.aek(902692830), table.ToString(), column.Name, searchText.Replace("'", "''")), databaseName, false, true);
                                        if (queryResult != null)
                                        {
                                            // The table name is copied onto the result because
                                            // BuildContentHtml prints data.TableName as the
                                            // heading of the fragment.
                                            queryResult.TableName = table.Name;
                                        }
                                    }
                                    break;
                                case SqlDataType.BigInt:
                                case SqlDataType.Int:
                                case SqlDataType.SmallInt:
                                // Timestamp falls into the integer group and is compared against
                                // the parsed long like the other integer types.
                                case SqlDataType.Timestamp:
                                    // Runs only if the text parsed as a long and IsLongInRange
                                    // accepts it for this column. The query uses the long's own
                                    // ToString, not the typed text, so 007 is searched as 7.
                                    if ((isLong) && (SqlHelpers.IsLongInRange(column, longValue)))
                                    {
                                        highlightWholeValue = true;

                                        queryResult = DatabaseHelper.QueryTable(string.Format(ResourceStrings.aek(902692839), table.ToString(), column.Name, longValue.ToString()), databaseName, false, true);
                                        if (queryResult != null)
                                        {
                                            queryResult.TableName = table.Name;
                                        }
                                    }
                                    break;
                                case SqlDataType.Money:
                                case SqlDataType.SmallMoney:
                                case SqlDataType.Decimal:
                                case SqlDataType.Float:
                                case SqlDataType.Real:
                                case SqlDataType.Numeric:
                                    if ((isDouble) && (SqlHelpers.IsDoubleInRange(column, doubleValue)))
                                    {
                                        try
                                        {
                                            highlightWholeValue = true;

                                            // This query gets searchText rather than doubleValue,
                                            // so it sees the text as typed after the replacement
                                            // made above, not a reformatted number.
                                            queryResult = DatabaseHelper.QueryTable(string.Format(ResourceStrings.aek(902692839), table.ToString(), column.Name, searchText), databaseName, true, true);
                                            if (queryResult != null)
                                            {
                                                queryResult.TableName = table.Name;
                                            }
                                        }
                                        catch (SqlException sqlException)
                                        {
                                            // On error number 8114 isDouble is cleared without a
                                            // message. Because the flag is declared outside both
                                            // loops, no decimal column in this or any later table
                                            // is queried again during this search. Any other SQL
                                            // error is shown and the scan goes on.
                                            if (sqlException.Number == 8114)
                                            {
                                                isDouble = false;
                                            }
                                            else
                                            {
                                                SqlHelpers.ShowError(sqlException.Message);
                                            }
                                        }
                                    }
                                    break;
                                case SqlDataType.Time:
                                    // Time columns need only a parsed date and, unlike the date
                                    // types, get no range check. The query uses the same format
                                    // resource as the date branch, with the raw text.
                                    if (isDate)
                                    {
                                        try
                                        {
                                            highlightWholeValue = true;

                                            queryResult = DatabaseHelper.QueryTable(string.Format(ResourceStrings.aek(902692649), table.ToString(), column.Name, searchText), databaseName, true, true);
                                            if (queryResult != null)
                                            {
                                                queryResult.TableName = table.Name;
                                            }
                                        }
                                        catch (SqlException sqlException)
                                        {
                                            // On error number 241 one message built around the
                                            // parsed time of day is shown and isDate is cleared.
                                            // This stops every later time and date column query in
                                            // this search, so the message does not repeat per
                                            // column.
                                            if (sqlException.Number == 241)
                                            {
                                                SqlHelpers.ShowError(ResourceStrings.aek(902692733) + timeOfDay.ToString() + ResourceStrings.aek(902660979));
                                                isDate = false;
                                            }
                                            else
                                            {
                                                SqlHelpers.ShowError(sqlException.Message);
                                            }
                                        }
                                    }
                                    break;
                                case SqlDataType.SmallDateTime:
                                case SqlDataType.DateTime:
                                case SqlDataType.Date:
                                case SqlDataType.DateTime2:
                                case SqlDataType.DateTimeOffset:
                                    // Date-type columns also need IsDateInRange to accept the
                                    // parsed value. An SQL error here is shown but leaves isDate
                                    // set, so later date columns are still tried.
                                    if ((isDate) && (SqlHelpers.IsDateInRange(column, dateValue)))
                                    {
                                        try
                                        {
                                            highlightWholeValue = true;

                                            queryResult = DatabaseHelper.QueryTable(string.Format(ResourceStrings.aek(902692649), table.ToString(), column.Name, searchText), databaseName, true, true);
                                            if (queryResult != null)
                                            {
                                                queryResult.TableName = table.Name;
                                            }
                                        }
                                        catch (SqlException sqlException)
                                        {
                                            SqlHelpers.ShowError(sqlException.Message);
                                        }
                                    }
                                    break;
                                // Any other column type runs no query; queryResult keeps its
                                // earlier value, which by now has no rows if it already produced
                                // an entry.
                                default:
                                    highlightWholeValue = true;
                                    break;
                            }

                            // A column is reported only when the current result holds rows.
                            // Clearing the rows afterwards keeps the same result from being
                            // reported again for a following column that runs no query.
                            if ((queryResult != null) && (queryResult.Rows.Count > 0))
                            {
                                // The detail is the HTML table from BuildContentHtml, built from
                                // the whole query result with only this column's cells
                                // highlighted.
                                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ContentColumn, column.Name, databaseName, table.Name, 0, BuildContentHtml(databaseName, queryResult, column.Name, highlightWholeValue, searchText)));
                                queryResult.Rows.Clear();
                            }
                        }
                    }
                    catch (Exception tableException)
                    {
                        // The exception message and the inner exception's message, or an empty
                        // string when there is none, are joined by the same two-argument format
                        // resource the class uses for every error entry.
                        items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorContentTable, string.Empty, databaseName, table.Name, 0, string.Format(ResourceStrings.aek(902680868), tableException.Message, tableException.InnerException != null ? tableException.InnerException.Message : string.Empty)));
                    }
                }
            }
            catch (Exception databaseException)
            {
                // Reached when the database lookup or the table refresh throws. Entries gathered
                // before the failure stay in the list ahead of this error entry.
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorContentDatabase, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), databaseException.Message, databaseException.InnerException != null ? databaseException.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    #endregion

    #region Find Table/View/Sp/Function/Column

    /// <summary>
    /// Matches table names. The HTML is built for every name match, but a system table is kept only
    /// when includeSystemObjects is true.
    /// </summary>
    internal static List<ErrorInfo> SearchTableNames(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables.Refresh();

                foreach (Table table in SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables)
                {
                    if (IsMatch(searchText, table.Name, exactMatch))
                    {
                        string html = BuildTableHtml(databaseName, table, searchText);
                        if ((includeSystemObjects) || (!table.IsSystemObject))
                        {
                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.Table, table.Name, databaseName, table.Name, 0, html));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception, including one thrown while building a table's HTML, ends the scan
                // with a single ErrorTable entry after whatever was already found.
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorTable, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Matches column names across every table, refreshing each table's column list before reading
    /// it. There is no system-object filter here, so columns of system tables are listed as well.
    /// </summary>
    internal static List<ErrorInfo> SearchColumnNames(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables.Refresh();

                foreach (Table table in SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables)
                {
                    table.Columns.Refresh();
                    foreach (Column column in table.Columns)
                    {
                        if (IsMatch(searchText, column.Name, exactMatch))
                        {
                            // BuildColumnHtml lists all columns of the table and highlights only
                            // the one whose name equals column.Name.
                            string html = BuildColumnHtml(databaseName, table, searchText, column.Name);

                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.Column, column.Name, databaseName, table.Name, 1, html));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorColumn, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Matches stored procedures either by definition text or by name, depending on each
    /// procedure's TextMode, and skips system procedures unless includeSystemObjects is true.
    /// </summary>
    internal static List<ErrorInfo> SearchStoredProcedures(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].StoredProcedures.Refresh();

                foreach (StoredProcedure procedure in SqlHelpers.GetPrimaryServer().Databases[databaseName].StoredProcedures)
                {
                    if ((includeSystemObjects) || (!procedure.IsSystemObject))
                    {
                        // With TextMode the header and body are joined into one text and matched
                        // as a whole, so a hit can lie anywhere in the definition. With
                        // exactMatch, the whole definition must equal searchText, ignoring case.
                        if (procedure.TextMode)
                        {
                            string text = string.Format(ResourceStrings.aek(902680868), procedure.TextHeader, procedure.TextBody);

                            if (IsMatch(searchText, text, exactMatch))
                            {
                                text = BuildProcedureHtml(databaseName, text, searchText);
                                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.StoredProcedure, procedure.Name, databaseName, string.Empty, 5, text));
                            }
                        }
                        else if (IsMatch(searchText, procedure.Name, exactMatch))
                        {
                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.StoredProcedure, procedure.Name, databaseName, string.Empty, 5, procedure.Name));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorStoredProcedure, string.Empty, databaseName, string.Empty, 0,
                        string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Views are matched on header plus body, like text-mode procedures, and system views are
    /// skipped unless includeSystemObjects is true.
    /// </summary>
    internal static List<ErrorInfo> SearchViews(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Views.Refresh();

                foreach (Microsoft.SqlServer.Management.Smo.View view in SqlHelpers.GetPrimaryServer().Databases[databaseName].Views)
                {
                    if ((includeSystemObjects) || (!view.IsSystemObject))
                    {
                        string text = string.Format(ResourceStrings.aek(902680868), view.TextHeader, view.TextBody);

                        if (IsMatch(searchText, text, exactMatch))
                        {
                            text = BuildScriptHtml(databaseName, text, searchText);
                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.View, view.Name, databaseName, string.Empty, 2, text));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorView, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Database roles are filtered on IsFixedRole rather than IsSystemObject, so fixed roles appear
    /// only when includeSystemObjects is true; only the role name is matched.
    /// </summary>
    internal static List<ErrorInfo> SearchDatabaseRoles(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Roles.Refresh();

                foreach (DatabaseRole role in SqlHelpers.GetPrimaryServer().Databases[databaseName].Roles)
                {
                    if ((includeSystemObjects) || (!role.IsFixedRole))
                    {
                        if (IsMatch(searchText, role.Name, exactMatch))
                        {
                            // BuildRoleHtml receives the database name but its output holds only
                            // the highlighted role name.
                            string html = BuildRoleHtml(databaseName, role.Name, searchText);
                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.DatabaseRole, role.Name, databaseName, string.Empty, 5, html));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorDatabaseRole, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Database users are matched by name and skipped when IsSystemObject is set, unless
    /// includeSystemObjects is true.
    /// </summary>
    internal static List<ErrorInfo> SearchDatabaseUsers(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Users.Refresh();

                foreach (User user in SqlHelpers.GetPrimaryServer().Databases[databaseName].Users)
                {
                    if ((includeSystemObjects) || (!user.IsSystemObject))
                    {
                        if (IsMatch(searchText, user.Name, exactMatch))
                        {
                            string html = BuildPrincipalHtml(databaseName, user.Name, searchText);
                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.DatabaseUser, user.Name, databaseName, string.Empty, 5, html));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorDatabaseUser, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// User-defined functions are matched on header plus body, so a hit may be in the parameter
    /// list, the body or the name.
    /// </summary>
    internal static List<ErrorInfo> SearchUserDefinedFunctions(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].UserDefinedFunctions.Refresh();

                foreach (UserDefinedFunction function in SqlHelpers.GetPrimaryServer().Databases[databaseName].UserDefinedFunctions)
                {
                    if ((includeSystemObjects) || (!function.IsSystemObject))
                    {
                        string text = string.Format(ResourceStrings.aek(902680868), function.TextHeader, function.TextBody);

                        if (IsMatch(searchText, text, exactMatch))
                        {
                            text = BuildScriptHtml(databaseName, text, searchText);
                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.Function, function.Name, databaseName, string.Empty, 2, text));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorFunction, string.Empty, databaseName, string.Empty, 0,
                        string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Matches type names only. Every matching type is listed, and there is no system-object check.
    /// </summary>
    internal static List<ErrorInfo> SearchUserDefinedTypes(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].UserDefinedDataTypes.Refresh();

                foreach (UserDefinedDataType dataType in SqlHelpers.GetPrimaryServer().Databases[databaseName].UserDefinedDataTypes)
                {
                    if (IsMatch(searchText, dataType.Name, exactMatch))
                    {
                        // The detail text is a one-argument format resource filled with the type
                        // name. It then goes through BuildScriptHtml, so the name is highlighted
                        // inside that text.
                        string text = string.Format(ResourceStrings.aek(902668671), dataType.Name);

                        text = BuildScriptHtml(databaseName, text, searchText);
                        items.Add(new ErrorInfo(ErrorInfo.ObjectKind.UserDefinedType, dataType.Name, databaseName, string.Empty, 2, text));
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorUserDefinedType, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Matches the header plus body of each database-level DDL trigger; every matching trigger is
    /// listed, with no system-object check.
    /// </summary>
    internal static List<ErrorInfo> SearchDatabaseTriggers(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Triggers.Refresh();

                foreach (DdlTriggerBase trigger in SqlHelpers.GetPrimaryServer().Databases[databaseName].Triggers)
                {
                    string text = string.Format(ResourceStrings.aek(902680868), trigger.TextHeader, trigger.TextBody);

                    if (IsMatch(searchText, text, exactMatch))
                    {
                        text = BuildScriptHtml(databaseName, text, searchText);
                        items.Add(new ErrorInfo(ErrorInfo.ObjectKind.DatabaseTrigger, trigger.Name, databaseName, string.Empty, 2, text));
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorDatabaseTrigger, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Walks the triggers of every table and matches header plus body. Entries store an empty table
    /// name, so the owning table is not carried in the result.
    /// </summary>
    internal static List<ErrorInfo> SearchTableTriggers(string searchText, string databaseName, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables.Refresh();

                foreach (Table table in SqlHelpers.GetPrimaryServer().Databases[databaseName].Tables)
                {
                    foreach (Trigger trigger in table.Triggers)
                    {
                        if ((includeSystemObjects) || (!trigger.IsSystemObject))
                        {
                            string text = string.Format(ResourceStrings.aek(902680868), trigger.TextHeader, trigger.TextBody);

                            if (IsMatch(searchText, text, exactMatch))
                            {
                                text = BuildScriptHtml(databaseName, text, searchText);
                                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.TableTrigger, trigger.Name, databaseName, string.Empty, 2, text));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure on any table's triggers ends the whole scan with one error entry,
                // unlike the content search, which recovers per table.
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorTableTrigger, string.Empty, databaseName, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    #endregion

    #region Find Server

    /// <summary>
    /// Server-wide search of logins by name, skipping system logins unless includeSystemObjects is
    /// true. Entries carry empty database and table names.
    /// </summary>
    internal static List<ErrorInfo> SearchServerLogins(string searchText, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Logins.Refresh();

                foreach (Login login in SqlHelpers.GetPrimaryServer().Logins)
                {
                    if ((includeSystemObjects) || (!login.IsSystemObject))
                    {
                        if (IsMatch(searchText, login.Name, exactMatch))
                        {
                            string html = BuildPrincipalHtml(string.Empty, login.Name, searchText);
                            items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ServerUser, login.Name, string.Empty, string.Empty, 5, html));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorServerUser, string.Empty, string.Empty, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    /// <summary>
    /// Server roles are matched by name only; every matching role is listed, with no system-object
    /// check.
    /// </summary>
    internal static List<ErrorInfo> SearchServerRoles(string searchText, bool exactMatch, bool includeSystemObjects, bool enabled)
    {
        List<ErrorInfo> items = new List<ErrorInfo>();
        if (enabled)
        {
            try
            {
                SqlHelpers.GetPrimaryServer().Roles.Refresh();
                foreach (ServerRole role in SqlHelpers.GetPrimaryServer().Roles)
                {
                    if (IsMatch(searchText, role.Name, exactMatch))
                    {
                        string html = BuildPrincipalHtml(string.Empty, role.Name, searchText);
                        items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ServerRole, role.Name, string.Empty, string.Empty, 5, html));
                    }
                }
            }
            catch (Exception exception)
            {
                items.Add(new ErrorInfo(ErrorInfo.ObjectKind.ErrorServerRole, string.Empty, string.Empty, string.Empty, 0, string.Format(ResourceStrings.aek(902680868), exception.Message, exception.InnerException != null ? exception.InnerException.Message : string.Empty)));
            }
        }
        return items;
    }

    #endregion

    #region Html Creator

    /// <summary>
    /// Renders a query result as an HTML table: database and table headings, a header row, then one
    /// row per data row. Values are HTML-encoded, and only the searched column's cells are
    /// highlighted.
    /// </summary>
    private static string BuildContentHtml(string databaseName, DataTable data, string columnName, bool highlightWholeValue, string searchText)
    {
        System.Text.StringBuilder html = new System.Text.StringBuilder();

        html.Append(string.Format(ResourceStrings.aek(902690964), WebUtility.HtmlEncode(databaseName)));
        html.Append(string.Format(ResourceStrings.aek(902691005), WebUtility.HtmlEncode(data.TableName)));

        html.Append(ResourceStrings.aek(902691032));
        html.Append(ResourceStrings.aek(902690831));
        // The header row comes from the result's own columns, so every returned column is shown,
        // not only the searched one.
        foreach (DataColumn headerColumn in data.Columns)
        {
            html.Append(ResourceStrings.aek(902690910));
            html.Append(WebUtility.HtmlEncode(headerColumn.ColumnName));
            html.Append(ResourceStrings.aek(902691239));
        }

        html.Append(ResourceStrings.aek(902691283));

        foreach (DataRow row in data.Rows)
        {
            html.Append(ResourceStrings.aek(902691279));
            foreach (DataColumn dataColumn in data.Columns)
            {
                html.Append(ResourceStrings.aek(902691322));

                // Only the cell whose column name equals columnName, compared case-sensitively,
                // gets highlighting; every other value is encoded as it stands.
                if (dataColumn.ColumnName == columnName)
                {
                    if (highlightWholeValue)
                    {
                        // For non-text columns the whole encoded value goes into a highlight
                        // format, since a partial match inside a number or date is not marked.
                        html.Append(string.Format(ResourceStrings.aek(902691088), WebUtility.HtmlEncode(row[dataColumn].ToString())));
                    }
                    else
                    {
                        // HighlightText encodes the text itself, so the value is not encoded here
                        // first.
                        html.Append(HighlightText(row[dataColumn].ToString(), searchText));
                    }
                }
                else
                {
                    html.Append(WebUtility.HtmlEncode(row[dataColumn].ToString()));
                }
                html.Append(ResourceStrings.aek(902691239));
            }
            html.Append(ResourceStrings.aek(902691283));
        }

        html.Append(ResourceStrings.aek(902687445));

        // One extra fragment follows the table when more than nine rows came back, for example
        // with 10 rows but not with 9.
        if (data.Rows.Count > 9)
        {
            html.Append(ResourceStrings.aek(902691157));
        }

        return WrapHtml(html.ToString());
    }

    /// <summary>
    /// Lists every column of a matched table with its type and maximum length; the table name is
    /// the only highlighted part, because it is what matched.
    /// </summary>
    private static string BuildTableHtml(string databaseName, Table table, string searchText)
    {
        System.Text.StringBuilder html = new System.Text.StringBuilder();

        html.Append(string.Format(ResourceStrings.aek(902691199), WebUtility.HtmlEncode(databaseName)));
        html.Append(string.Format(ResourceStrings.aek(902691486), HighlightText(table.Name, searchText)));
        html.Append(ResourceStrings.aek(902691504));

        foreach (Column column in table.Columns)
        {
            html.Append(ResourceStrings.aek(902691279));
            html.Append(ResourceStrings.aek(902691527));
            html.Append(WebUtility.HtmlEncode(column.Name));
            html.Append(ResourceStrings.aek(902691239));
            html.Append(ResourceStrings.aek(902691527));
            // The SqlDataType name and MaximumLength are printed for every column between two
            // fragments, numeric types included.
            html.Append(column.DataType.SqlDataType.ToString());
            html.Append(ResourceStrings.aek(902666291));
            html.Append(column.DataType.MaximumLength.ToString());
            html.Append(ResourceStrings.aek(902666283));
            html.Append(ResourceStrings.aek(902691239));
            html.Append(ResourceStrings.aek(902691283));
        }

        html.Append(ResourceStrings.aek(902687445));

        return WrapHtml(html.ToString());
    }

    /// <summary>
    /// Same layout as BuildTableHtml, but here the table name is only encoded and the highlight
    /// goes on the matched column's name.
    /// </summary>
    private static string BuildColumnHtml(string databaseName, Table table, string searchText, string columnName)
    {
        System.Text.StringBuilder html = new System.Text.StringBuilder();

        html.Append(string.Format(ResourceStrings.aek(902691199), WebUtility.HtmlEncode(databaseName)));
        html.Append(string.Format(ResourceStrings.aek(902691486), WebUtility.HtmlEncode(table.Name)));
        html.Append(ResourceStrings.aek(902691504));

        foreach (Column column in table.Columns)
        {
            html.Append(ResourceStrings.aek(902691279));
            html.Append(ResourceStrings.aek(902691527));

            // An exact, case-sensitive comparison picks the column the caller matched; other
            // column names are encoded without highlighting.
            if (column.Name == columnName)
            {
                html.Append(HighlightText(column.Name, searchText));
            }
            else
            {
                html.Append(WebUtility.HtmlEncode(column.Name));
            }

            html.Append(ResourceStrings.aek(902691239));
            html.Append(ResourceStrings.aek(902691527));
            html.Append(column.DataType.SqlDataType.ToString());
            html.Append(ResourceStrings.aek(902666291));
            html.Append(column.DataType.MaximumLength.ToString());
            html.Append(ResourceStrings.aek(902666283));
            html.Append(ResourceStrings.aek(902691239));
            html.Append(ResourceStrings.aek(902691283));
        }

        html.Append(ResourceStrings.aek(902687445));

        return WrapHtml(html.ToString());
    }

    /// <summary>
    /// Fills one format resource with the encoded database name and the highlighted definition,
    /// then passes it through FormatMarkup and WrapHtml. Because FormatMarkup runs last, its
    /// replacement applies to the finished markup, not the raw text.
    /// </summary>
    private static string BuildProcedureHtml(string databaseName, string text, string searchText)
    {
        return WrapHtml(FormatMarkup(string.Format(ResourceStrings.aek(902691570), WebUtility.HtmlEncode(databaseName), HighlightText(text, searchText))));
    }

    /// <summary>
    /// Has the same body as BuildProcedureHtml; views, functions, triggers and user-defined types
    /// go through here.
    /// </summary>
    private static string BuildScriptHtml(string databaseName, string text, string searchText)
    {
        return WrapHtml(FormatMarkup(string.Format(ResourceStrings.aek(902691570), WebUtility.HtmlEncode(databaseName), HighlightText(text, searchText))));
    }

    /// <summary>
    /// The output holds only the highlighted name, passed through FormatMarkup and WrapHtml;
    /// logins, users and server roles use it.
    /// </summary>
    private static string BuildPrincipalHtml(string databaseName, string name, string searchText)
    {
        return WrapHtml(FormatMarkup(HighlightText(name, searchText)));
    }

    private static string BuildRoleHtml(string databaseName, string name, string searchText)
    {
        return WrapHtml(FormatMarkup(HighlightText(name, searchText)));
    }

    /// <summary>
    /// Every Build method ends here, placing its markup into one outer template resource as format
    /// argument zero.
    /// </summary>
    private static string WrapHtml(string content)
    {
        return string.Format(ResourceStrings.aek(902691347), content);
    }

    /// <summary>
    /// Returns the text HTML-encoded, with each case-insensitive occurrence of searchText encoded
    /// and wrapped between a prefix and a suffix fragment. For example, "OrderID" with "id" finds
    /// index 5, appends encoded "Order", the prefix, "ID" and the suffix, and moves position to 7.
    /// At 7 the loop stops and nothing is left to append.
    /// </summary>
    private static string HighlightText(string text, string searchText)
    {
        // Whitespace-only or empty search text returns the plain encoded text. The trim applies
        // only to this check; leading or trailing spaces in a real search are matched literally.
        if (searchText.Trim().Length == 0)
        {
            return WebUtility.HtmlEncode(text);
        }

        string prefix = ResourceStrings.aek(902691409);
        string suffix = ResourceStrings.aek(902691740);
        // The search runs in lowered copies, but indexes found there are applied to the original
        // text. The length check below keeps each Substring call within the original string.
        string lowerText = text.ToLower();
        string lowerSearch = searchText.ToLower();
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        bool searching = true;
        int position = 0;

        while (searching)
        {
            // Once position reaches the end of the text, searching stops without calling IndexOf.
            int index = position < lowerText.Length ? lowerText.IndexOf(lowerSearch, position) : -1;
            if ((index > -1) && (index + searchText.Length <= text.Length))
            {
                result.Append(WebUtility.HtmlEncode(text.Substring(position, index - position)));
                result.Append(prefix);
                result.Append(WebUtility.HtmlEncode(text.Substring(index, searchText.Length)));
                result.Append(suffix);
                // Position jumps past the whole match, so matches never overlap: "aaa" searched
                // for "aa" marks only the first two characters.
                position = index + searchText.Length;
            }
            else
            {
                searching = false;
            }
        }

        // The text after the last match, or all of it when nothing matched, is appended encoded.
        if (position < text.Length)
        {
            result.Append(WebUtility.HtmlEncode(text.Substring(position)));
        }

        return result.ToString();
    }

    /// <summary>
    /// Replaces every occurrence of one resource fragment with another in already-built markup.
    /// </summary>
    private static string FormatMarkup(string text)
    {
        return text.Replace(ResourceStrings.aek(902691722), ResourceStrings.aek(902691714));
    }

    #endregion

    #region Match

    /// <summary>
    /// Case-insensitive comparison through ToLower: equality when exactMatch is set, otherwise a
    /// substring test. For example, "ord" against "Orders" fails as exact and succeeds as contains.
    /// An empty searchText in contains mode matches every text, because Contains of an empty string
    /// is true.
    /// </summary>
    private static bool IsMatch(string searchText, string text, bool exactMatch)
    {
        if (exactMatch)
        {
            return searchText.ToLower() == text.ToLower();
        }
        else
        {
            return text.ToLower().Contains(searchText.ToLower());
        }
    }
    #endregion
}
