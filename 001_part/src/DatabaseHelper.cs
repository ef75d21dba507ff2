using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

/// <summary>
/// Runs SQL against a database of the primary or the secondary server, through the server's own
/// connection.
/// </summary>
internal static class DatabaseHelper
{
    private static DbConnection OpenDatabase(string dbName, bool primary)
    {
        Server server = primary ? SqlHelpers.GetPrimaryServer() : SqlHelpers.GetSecondaryServer();
        DbConnection connection = server.ConnectionContext.SqlConnectionObject;
        if (connection.State != ConnectionState.Open)
            connection.Open();
        connection.ChangeDatabase(dbName);
        return connection;
    }

    /// <summary>
    /// Runs the SQL as written and returns its rows in a plain table, without keys or constraints.
    /// On failure it rethrows when throwErrors is set, else it shows the error and returns null.
    /// </summary>
    internal static DataTable QueryTable(string sql, string dbName, bool throwErrors, bool primary)
    {
        try
        {
            using (DbCommand command = OpenDatabase(dbName, primary).CreateCommand())
            {
                command.CommandText = sql;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                    return table;
                }
            }
        }
        catch (Exception ex)
        {
            if (throwErrors)
                throw;
            SqlHelpers.ShowError(ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Writes every row of data into the table, emptied first when clean is set, and counts the
    /// rows in the link. Returns the rows written, or -1 after showing the error.
    /// </summary>
    internal static long SaveTable(DataTable data, string dbName, string tableName, bool clean, LinkLabel progress)
    {
        string table = "[" + tableName.Replace("]", "]]") + "]";
        long written = 0;
        try
        {
            DbConnection connection = OpenDatabase(dbName, true);
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.Transaction = transaction;
                    if (clean)
                    {
                        command.CommandText = "DELETE FROM " + table;
                        command.ExecuteNonQuery();
                    }
                    DataColumn[] columns = data.Columns.Cast<DataColumn>().ToArray();
                    command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                        string.Join(", ", columns.Select(c => "[" + c.ColumnName.Replace("]", "]]") + "]")),
                        string.Join(", ", columns.Select(c => "@p" + c.Ordinal)));
                    foreach (DataRow row in data.Rows)
                    {
                        command.Parameters.Clear();
                        foreach (DataColumn column in columns)
                        {
                            DbParameter parameter = command.CreateParameter();
                            parameter.ParameterName = "@p" + column.Ordinal;
                            parameter.Value = row[column];
                            command.Parameters.Add(parameter);
                        }
                        command.ExecuteNonQuery();
                        written++;
                        progress.Text = written.ToString();
                        Application.DoEvents();
                    }
                }
                transaction.Commit();
            }
            return written;
        }
        catch (Exception ex)
        {
            SqlHelpers.ShowError(ex.Message);
            return -1;
        }
    }
}
