// Stand-in for SMO (Microsoft.SqlServer.Management.Common connection types) over PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Net;
using System.Text;
using Npgsql;

namespace Microsoft.SqlServer.Management.Common
{
    public abstract class ConnectionSettings
    {
        public string ServerInstance { get; set; }
        public bool LoginSecure { get; set; } = true;
        public string Login { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        /// <summary>
        /// Names the postgres database in Npgsql's keyword form, not as a SQL Server connection
        /// string.
        /// </summary>
        public string ConnectionString => Builder("postgres").ConnectionString;

        // ServerInstance is "host" or "host,port"; Windows authentication is peer authentication over the local socket.
        internal NpgsqlConnectionStringBuilder Builder(string database)
        {
            var parts = (ServerInstance ?? string.Empty).Split(',');
            var host = parts[0].Trim();
            var local = host.Length == 0 || host == "." || string.Equals(host, "(local)", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase);
            var b = new NpgsqlConnectionStringBuilder { Database = database, Port = parts.Length > 1 ? int.Parse(parts[1].Trim()) : 5432 };
            if (LoginSecure)
            {
                // A local host is swapped for the Unix socket folder; a remote host keeps its
                // name, and the local user name is sent with no password set here, so the server's
                // own settings decide whether that login works.
                b.Host = local ? "/var/run/postgresql" : host;
                b.Username = Environment.UserName;
            }
            else
            {
                b.Host = local ? "localhost" : host;
                b.Username = Login;
                b.Password = Password;
            }
            return b;
        }
    }

    public abstract class ConnectionManager : ConnectionSettings
    {
        private DbConnection connection;

        /// <summary>
        /// Created on first read for the postgres database and then reused; it is a PgConnection,
        /// not the SqlConnection that SMO hands out.
        /// </summary>
        public DbConnection SqlConnectionObject => connection ?? (connection = new PgConnection(Builder("postgres")));

        /// <summary>
        /// Connect only opens a separate connection to check the login and disposes it at once, so
        /// SqlConnectionObject stays closed; SMO's Connect opens the connection it then keeps.
        /// </summary>
        public void Connect()
        {
            using (var c = new NpgsqlConnection(ConnectionString))
            {
                try
                {
                    c.Open();
                }
                catch (NpgsqlException e) when (!(e is PostgresException) && e.InnerException != null)
                {
                    // A failure surfaces as NpgsqlException, or as the PostgresException as
                    // thrown, not as SMO's ConnectionFailureException; the inner exception's
                    // message is added after a colon.
                    throw new NpgsqlException(e.Message + ": " + e.InnerException.Message, e.InnerException);
                }
            }
        }

        // Runs one statement on the named database over its own (pooled) connection; DBNull comes back as null.
        internal List<object[]> Query(string database, string sql, params object[] args)
        {
            var rows = new List<object[]>();
            using (var c = new NpgsqlConnection(Builder(database).ConnectionString))
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                for (var i = 0; i < args.Length; i++)
                {
                    cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                }
                c.Open();
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var v = new object[r.FieldCount];
                        r.GetValues(v);
                        rows.Add(Array.ConvertAll(v, x => x is DBNull ? null : x));
                    }
                }
            }
            return rows;
        }
    }

    public sealed class ServerConnection : ConnectionManager
    {
    }

    internal sealed class PgConnection : DbConnection
    {
        private readonly NpgsqlConnectionStringBuilder settings;
        internal readonly NpgsqlConnection Inner;

        internal PgConnection(NpgsqlConnectionStringBuilder settings)
        {
            this.settings = settings;
            Inner = new NpgsqlConnection(settings.ConnectionString);
        }

        public override string ConnectionString
        {
            get => settings.ConnectionString;
            set => Inner.ConnectionString = settings.ConnectionString = value;
        }
        public override string Database => settings.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();

        /// <summary>
        /// A closed connection only switches database for its next Open, and an open one is closed
        /// and reopened on the new database; SqlConnection.ChangeDatabase throws when the
        /// connection is closed.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            var open = Inner.State != ConnectionState.Closed;
            Inner.Close();
            settings.Database = databaseName;
            Inner.ConnectionString = settings.ConnectionString;
            if (open)
            {
                Inner.Open();
            }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new PgCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    // Runs the program's T-SQL text with [bracket] names read as "quoted" names; nothing else is rewritten.
    internal sealed class PgCommand : DbCommand
    {
        private readonly NpgsqlCommand inner = new NpgsqlCommand();
        private PgConnection connection;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (NpgsqlTransaction)value; }

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = (PgConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        public override void Cancel() => inner.Cancel();
        public override void Prepare() => Prepared().Prepare();
        public override int ExecuteNonQuery() => Prepared().ExecuteNonQuery();
        public override object ExecuteScalar() => Prepared().ExecuteScalar();
        protected override DbParameter CreateDbParameter() => new NpgsqlParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => new PgDataReader(Prepared().ExecuteReader(behavior));

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        private NpgsqlCommand Prepared()
        {
            inner.CommandText = Unbracket(CommandText ?? string.Empty);
            return inner;
        }

        // [a]]b] becomes "a]b"; text inside '...' and "..." is left as it is.
        private static string Unbracket(string sql)
        {
            var sb = new StringBuilder(sql.Length);
            for (var i = 0; i < sql.Length; i++)
            {
                var c = sql[i];
                var end = c == '[' ? sql.IndexOf(']', i + 1) : c == '\'' || c == '"' ? sql.IndexOf(c, i + 1) : -1;
                if (c != '[' || end < 0)
                {
                    end = end < 0 ? i : end;
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                    continue;
                }
                var name = new StringBuilder();
                for (i++; i < sql.Length && (sql[i] != ']' || (i + 1 < sql.Length && sql[i + 1] == ']')); i++)
                {
                    name.Append(sql[i]);
                    i += sql[i] == ']' ? 1 : 0;
                }
                sb.Append('"').Append(name.Replace("\"", "\"\"")).Append('"');
            }
            return sb.ToString();
        }
    }

    // Reads as SQL Server's reader does: a timestamp with time zone (datetimeoffset) comes back as a DateTimeOffset.
    internal sealed class PgDataReader : DbDataReader
    {
        private readonly NpgsqlDataReader inner;

        internal PgDataReader(NpgsqlDataReader inner)
        {
            this.inner = inner;
        }

        private bool Offset(int i) => inner.GetDataTypeName(i) == "timestamp with time zone";
        public override Type GetFieldType(int i) => Offset(i) ? typeof(DateTimeOffset) : inner.GetFieldType(i);
        public override object GetValue(int i) => Offset(i) && !inner.IsDBNull(i) ? inner.GetFieldValue<DateTimeOffset>(i) : inner.GetValue(i);
        public override object this[int i] => GetValue(i);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => inner.Depth;
        public override int FieldCount => inner.FieldCount;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override bool GetBoolean(int i) => inner.GetBoolean(i);
        public override byte GetByte(int i) => inner.GetByte(i);
        public override long GetBytes(int i, long offset, byte[] buffer, int at, int length) => inner.GetBytes(i, offset, buffer, at, length);
        public override char GetChar(int i) => inner.GetChar(i);
        public override long GetChars(int i, long offset, char[] buffer, int at, int length) => inner.GetChars(i, offset, buffer, at, length);
        public override string GetDataTypeName(int i) => inner.GetDataTypeName(i);
        public override DateTime GetDateTime(int i) => inner.GetDateTime(i);
        public override decimal GetDecimal(int i) => inner.GetDecimal(i);
        public override double GetDouble(int i) => inner.GetDouble(i);
        public override float GetFloat(int i) => inner.GetFloat(i);
        public override Guid GetGuid(int i) => inner.GetGuid(i);
        public override short GetInt16(int i) => inner.GetInt16(i);
        public override int GetInt32(int i) => inner.GetInt32(i);
        public override long GetInt64(int i) => inner.GetInt64(i);
        public override string GetName(int i) => inner.GetName(i);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override string GetString(int i) => inner.GetString(i);
        public override bool IsDBNull(int i) => inner.IsDBNull(i);
        public override bool NextResult() => inner.NextResult();
        public override bool Read() => inner.Read();
        public override System.Collections.IEnumerator GetEnumerator() => inner.GetEnumerator();

        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
