// Stand-in for SMO (server, databases, files and the shared collection) over PostgreSQL through Npgsql.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
using Npgsql;

namespace Microsoft.SqlServer.Management.Smo
{
    /// <summary>
    /// Imitates SMO's server, database, file and collection classes over PostgreSQL catalogue
    /// queries, with each collection loaded on first use and again on Refresh. Only Existing is
    /// defined here, whereas SMO's SqlSmoState also has states such as Creating and Dropped.
    /// </summary>
    public enum SqlSmoState { Existing }

    public enum FileGrowthType { KB, Percent, None = 99 }

    /// <summary>
    /// Only Normal and Offline exist here, whereas SMO's flag enum has more statuses, such as
    /// Restoring and Suspect.
    /// </summary>
    public enum DatabaseStatus { Normal = 1, Offline = 32 }

    public abstract class SqlSmoObject
    {
        public abstract void Refresh();
    }

    // Base of the catalogue objects: rows start with schema, name, system flag, comment, COMMENT ON target.
    public abstract class NamedSmoObject
    {
        internal const string SysSql = "n.nspname IN ('pg_catalog', 'information_schema')";
        internal const string OrderSql = " ORDER BY 3, array_position(current_schemas(false), n.nspname), 1, 2";
        internal Database Db;
        internal string Schema, Comment, Target;
        internal bool Sys;
        private ExtendedPropertyCollection properties;

        internal NamedSmoObject()
        {
        }

        internal NamedSmoObject(Database db, object[] r)
        {
            Db = db;
            Schema = (string)r[0];
            Name = (string)r[1];
            Sys = (bool)r[2];
            Comment = (string)r[3];
            Target = (string)r[4];
        }

        public string Name { get; internal set; }

        internal ExtendedPropertyCollection Properties => properties ?? (properties = new ExtendedPropertyCollection(this));

        internal static StringCollection Batch(string text) => new StringCollection { text };

        // The object's comment is its extended property MS_Description.
        internal void SetComment(string property, string text)
        {
            if (property != ExtendedProperty.Description)
            {
                throw new NotSupportedException("PostgreSQL keeps one comment per object: only the extended property " + ExtendedProperty.Description + " can be stored.");
            }
            Db.Query("COMMENT ON " + Target + " IS " + (string)Db.Query("SELECT quote_nullable(@p0::text)", text)[0][0]);
            Comment = text;
        }
    }

    public abstract class SmoCollectionBase<T> : IEnumerable where T : NamedSmoObject
    {
        private readonly Func<IEnumerable<T>> load;
        private List<T> items;

        internal SmoCollectionBase(Func<IEnumerable<T>> load)
        {
            this.load = load;
        }

        internal List<T> Items => items ?? (items = load().ToList());
        public int Count => Items.Count;
        public T this[int index] => Items[index];
        public T this[string name] => Items.Find(x => x.Name == name);
        public bool Contains(string name) => this[name] != null;
        public void Refresh() => items = load().ToList();
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public sealed class Server : SqlSmoObject
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
            Databases = new DatabaseCollection(() => Query(Database.Sql).Select(r => new Database(this, r)));
            Logins = new LoginCollection(() => Query(User.RoleSql("r.rolcanlogin")).Select(r => new Login(r)));
            Roles = new ServerRoleCollection(() => Query(User.RoleSql("r.rolname LIKE 'pg\\_%'")).Select(r => new ServerRole(r)));
        }

        public ServerConnection ConnectionContext { get; }
        public DatabaseCollection Databases { get; }
        public LoginCollection Logins { get; }
        public ServerRoleCollection Roles { get; }

        public override void Refresh() => Databases.Refresh();

        internal List<object[]> Query(string sql, params object[] args) => ConnectionContext.Query("postgres", sql, args);
    }

    public sealed class Database : NamedSmoObject
    {
        internal const string Sql = "SELECT NULL::text, d.datname::text, d.datname = 'postgres', shobj_description(d.oid, 'pg_database'), "
            + "format('DATABASE %I', d.datname), pg_get_userbyid(d.datdba)::text, d.datcollate::text, "
            + "CASE WHEN has_database_privilege(d.oid, 'CONNECT') THEN pg_database_size(d.oid) / 1048576.0 END, "
            + "d.datallowconn AND d.datconnlimit <> -2, d.oid::bigint, s.dir, s.blk, s.wal FROM pg_database d, "
            + "(SELECT max(setting) FILTER (WHERE name = 'data_directory') dir, max(setting) FILTER (WHERE name = 'block_size')::int blk, "
            + "max(setting) FILTER (WHERE name = 'wal_segment_size')::bigint wal FROM pg_settings) s WHERE NOT d.datistemplate ORDER BY 2";
        internal readonly Server Server;
        private readonly long oid;

        internal Database(Server server, object[] r) : base(null, r)
        {
            Db = this;
            Server = server;
            Owner = (string)r[5];
            Collation = (string)r[6];
            Size = Convert.ToDouble(r[7]);
            Status = (bool)r[8] ? DatabaseStatus.Normal : DatabaseStatus.Offline;
            oid = (long)r[9];
            var dir = (string)r[10] ?? string.Empty;
            PrimaryFilePath = Path.Combine(dir, "base", oid.ToString());
            // Each database gets one fixed data file and one fixed log file, unlike SMO, which
            // lists the files the server really holds. Growth comes from block_size, so 8192 bytes
            // gives 8, and MaxSize is always -1.
            var data = new DataFile { Name = Name, FileName = PrimaryFilePath, Growth = Convert.ToInt32(r[11]) / 1024.0, GrowthType = FileGrowthType.KB, MaxSize = -1 };
            var log = new LogFile { Name = Name + "_log", FileName = Path.Combine(dir, "pg_wal"), Growth = Convert.ToInt64(r[12]) / 1024.0, GrowthType = FileGrowthType.KB, MaxSize = -1 };
            FileGroups = new FileGroupCollection(() => new[] { new FileGroup { Name = "PRIMARY", Files = new DataFileCollection(() => new[] { data }) } });
            LogFiles = new LogFileCollection(() => new[] { log });
            Tables = new TableCollection(() => Query(Table.Sql).Select(x => new Table(this, x)));
            Views = new ViewCollection(() => Query(View.Sql).Select(x => new View(this, x)));
            StoredProcedures = new StoredProcedureCollection(() => Query(StoredProcedure.Sql, "p").Select(x => new StoredProcedure(this, x)));
            UserDefinedFunctions = new UserDefinedFunctionCollection(() => Query(StoredProcedure.Sql, "f").Select(x => new UserDefinedFunction(this, x)));
            Triggers = new DatabaseDdlTriggerCollection(() => Query(DatabaseDdlTrigger.Sql).Select(x => new DatabaseDdlTrigger(this, x)));
            UserDefinedDataTypes = new UserDefinedDataTypeCollection(() => Query(UserDefinedType.Sql, "d").Select(x => new UserDefinedDataType(this, x)));
            UserDefinedTypes = new UserDefinedTypeCollection(() => Query(UserDefinedType.Sql, "c").Select(x => new UserDefinedType(this, x)));
            // Always empty here, whereas SMO lists the database's synonyms.
            Synonyms = new SynonymCollection(() => new Synonym[0]);
            // A database's users and roles are the roles that may connect to it.
            Users = new UserCollection(() => Query(User.RoleSql("r.rolcanlogin AND " + User.InDatabase)).Select(x => new User(this, x)));
            Roles = new DatabaseRoleCollection(() => Query(User.RoleSql("NOT r.rolcanlogin AND " + User.InDatabase)).Select(x => new DatabaseRole(this, x)));
        }

        public bool IsSystemObject => Sys;
        public string Owner { get; }
        public string Collation { get; }
        public double Size { get; }
        public DatabaseStatus Status { get; }
        public string PrimaryFilePath { get; }
        /// <summary>
        /// Always DateTime.MinValue here, whereas SMO reports the time of the last full backup.
        /// </summary>
        public DateTime LastBackupDate => DateTime.MinValue;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
        public FileGroupCollection FileGroups { get; }
        public LogFileCollection LogFiles { get; }
        public TableCollection Tables { get; }
        public ViewCollection Views { get; }
        public StoredProcedureCollection StoredProcedures { get; }
        public UserDefinedFunctionCollection UserDefinedFunctions { get; }
        public DatabaseDdlTriggerCollection Triggers { get; }
        public UserDefinedDataTypeCollection UserDefinedDataTypes { get; }
        public UserDefinedTypeCollection UserDefinedTypes { get; }
        public SynonymCollection Synonyms { get; }
        public UserCollection Users { get; }
        public DatabaseRoleCollection Roles { get; }

        // PostgreSQL keeps no creation time: the time of the database's PG_VERSION file, where the server lets us read it.
        public DateTime CreateDate
        {
            get
            {
                try
                {
                    return Query("SELECT (pg_stat_file(@p0, true)).modification", "base/" + oid + "/PG_VERSION")[0][0] as DateTime? ?? DateTime.MinValue;
                }
                catch (PostgresException)
                {
                    return DateTime.MinValue;
                }
            }
        }

        internal List<object[]> Query(string sql, params object[] args) => Server.ConnectionContext.Query(Name, sql, args);
    }

    public sealed class FileGroup : NamedSmoObject
    {
        internal FileGroup()
        {
        }

        public DataFileCollection Files { get; internal set; }
    }

    public sealed class DataFile : NamedSmoObject
    {
        internal DataFile()
        {
        }

        public string FileName { get; internal set; }
        public double Growth { get; internal set; }
        public FileGrowthType GrowthType { get; internal set; }
        public double MaxSize { get; internal set; }
    }

    public sealed class LogFile : NamedSmoObject
    {
        internal LogFile()
        {
        }

        public string FileName { get; internal set; }
        public double Growth { get; internal set; }
        public FileGrowthType GrowthType { get; internal set; }
        public double MaxSize { get; internal set; }
    }

    public sealed class DatabaseCollection : SmoCollectionBase<Database>
    {
        internal DatabaseCollection(Func<IEnumerable<Database>> load) : base(load) { }
    }

    public sealed class FileGroupCollection : SmoCollectionBase<FileGroup>
    {
        internal FileGroupCollection(Func<IEnumerable<FileGroup>> load) : base(load) { }
    }

    public sealed class DataFileCollection : SmoCollectionBase<DataFile>
    {
        internal DataFileCollection(Func<IEnumerable<DataFile>> load) : base(load) { }
    }

    public sealed class LogFileCollection : SmoCollectionBase<LogFile>
    {
        internal LogFileCollection(Func<IEnumerable<LogFile>> load) : base(load) { }
    }
}
