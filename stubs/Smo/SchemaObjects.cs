// Stand-in for SMO (tables, columns, indexes, views, routines, triggers, types, extended properties) over PostgreSQL.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum SqlDataType
    {
        None, BigInt, Binary, Bit, Char, Date, DateTime, DateTime2, DateTimeOffset, Decimal, Float, Geography, Geometry,
        HierarchyId, Image, Int, Money, NChar, NText, NVarChar, NVarCharMax, Numeric, Real, SmallDateTime, SmallInt,
        SmallMoney, SysName, Text, Time, Timestamp, TinyInt, UniqueIdentifier, UserDefinedDataType, UserDefinedTableType,
        UserDefinedType, VarBinary, VarBinaryMax, VarChar, VarCharMax, Variant, Xml
    }

    // Like SQL Server's, the table list leaves out the system catalogue's own tables.
    public sealed class Table : NamedSmoObject
    {
        internal const string Sql = "SELECT n.nspname::text, c.relname::text, " + SysSql + ", obj_description(c.oid, 'pg_class'), "
            + "format('TABLE %I.%I', n.nspname, c.relname), c.oid::bigint, format('%I.%I', n.nspname, c.relname), "
            + "(SELECT format('CONSTRAINT %I ', k.conname) || pg_get_constraintdef(k.oid) FROM pg_constraint k WHERE k.conrelid = c.oid AND k.contype = 'p') "
            + "FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind IN ('r', 'p') AND NOT " + SysSql + OrderSql;
        private readonly long oid;
        private readonly string qualifiedName, primaryKey;
        private long? rowCount;

        internal Table(Database db, object[] r) : base(db, r)
        {
            oid = (long)r[5];
            qualifiedName = (string)r[6];
            primaryKey = (string)r[7];
            Refresh();
        }

        public Database Parent => Db;
        public bool IsSystemObject => Sys;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
        public ColumnCollection Columns { get; private set; }
        public IndexCollection Indexes { get; private set; }
        public TriggerCollection Triggers { get; private set; }
        public SqlSmoState State => SqlSmoState.Existing;
        /// <summary>
        /// Always DateTime.MinValue, as PostgreSQL catalogues keep no creation time; SMO reports
        /// the real creation date.
        /// </summary>
        public DateTime CreateDate => DateTime.MinValue;
        /// <summary>
        /// Counted by a full SELECT count(*) on first read and kept until Refresh; SMO reads the
        /// count from its metadata instead.
        /// </summary>
        public long RowCount => (rowCount ?? (rowCount = Convert.ToInt64(Db.Query("SELECT count(*) FROM " + qualifiedName)[0][0]))).Value;
        public bool HasIndex => Indexes.Count > 0;
        /// <summary>
        /// True only when pg_index.indisclustered is set, which PostgreSQL does for the index a
        /// CLUSTER command last used; PostgreSQL keeps no lasting row order like a SQL Server
        /// clustered index.
        /// </summary>
        public bool HasClusteredIndex => Indexes.Items.Exists(i => i.Clustered);
        public bool HasCompressedPartitions => false;
        public bool IsIndexable => true;
        /// <summary>
        /// In tgtype, 2 marks BEFORE and 64 INSTEAD OF, so a trigger with neither is AFTER: tgtype
        /// 17 (row, update) counts as both an after trigger and an update trigger.
        /// </summary>
        public bool HasAfterTrigger => Triggers.Items.Exists(t => (t.Type & (Trigger.Before | Trigger.InsteadOf)) == 0);
        public bool HasInsteadOfTrigger => Triggers.Items.Exists(t => (t.Type & Trigger.InsteadOf) != 0);
        public bool HasInsertTrigger => Triggers.Items.Exists(t => t.Insert);
        public bool HasUpdateTrigger => Triggers.Items.Exists(t => t.Update);
        public bool HasDeleteTrigger => Triggers.Items.Exists(t => t.Delete);

        public void Refresh()
        {
            rowCount = null;
            Columns = new ColumnCollection(() => Db.Query(Column.Sql, oid).Select(x => new Column(Db, x)));
            Indexes = new IndexCollection(() => Db.Query(Index.Sql, oid).Select(x => new Index(Db, x)));
            Triggers = new TriggerCollection(() => Db.Query(Trigger.Sql, oid).Select(x => new Trigger(Db, x)));
        }

        public StringCollection Script()
        {
            var lines = Columns.Items.Select(c => c.Definition).ToList();
            if (primaryKey != null)
            {
                lines.Add(primaryKey);
            }
            // The statement holds only the column definitions and the primary key; SMO's script
            // also starts with SET ANSI_NULLS and SET QUOTED_IDENTIFIER lines.
            return Batch("CREATE TABLE " + qualifiedName + " (\n    " + string.Join(",\n    ", lines) + "\n)");
        }

        public override string ToString() => "[" + Schema.Replace("]", "]]") + "].[" + Name.Replace("]", "]]") + "]";
    }

    public sealed class Column : NamedSmoObject
    {
        internal const string Sql = "SELECT n.nspname::text, a.attname::text, " + SysSql + ", col_description(a.attrelid, a.attnum), "
            + "format('COLUMN %I.%I.%I', n.nspname, cl.relname, a.attname), "
            + "CASE WHEN t.typelem <> 0 AND t.typlen = -1 THEN 'ARRAY' WHEN tn.nspname = 'pg_catalog' THEN format_type(a.atttypid, NULL) ELSE 'USER-DEFINED' END, tn.nspname::text, "
            + "CASE WHEN t.typtype = 'd' OR tn.nspname <> 'pg_catalog' OR t.typelem <> 0 AND t.typlen = -1 THEN t.typname::text ELSE format_type(a.atttypid, NULL) END, t.typtype = 'd', "
            + "coalesce(information_schema._pg_char_max_length(information_schema._pg_truetypid(a, t), information_schema._pg_truetypmod(a, t)), CASE WHEN t.typlen > 0 THEN t.typlen END, -1)::int, "
            + "coalesce(information_schema._pg_numeric_precision(information_schema._pg_truetypid(a, t), information_schema._pg_truetypmod(a, t)), 0)::int, "
            + "coalesce(information_schema._pg_numeric_scale(information_schema._pg_truetypid(a, t), information_schema._pg_truetypmod(a, t)), 0)::int, "
            + "NOT a.attnotnull, s.seqstart, s.seqincrement, pg_get_expr(d.adbin, d.adrelid), a.attgenerated <> '', "
            + "EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = a.attrelid AND k.contype = 'p' AND a.attnum = ANY (k.conkey)), "
            + "EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conrelid = a.attrelid AND k.contype = 'f' AND a.attnum = ANY (k.conkey)), "
            + "quote_ident(a.attname) || ' ' || format_type(a.atttypid, a.atttypmod) "
            + "|| CASE a.attidentity WHEN 'a' THEN ' GENERATED ALWAYS AS IDENTITY' WHEN 'd' THEN ' GENERATED BY DEFAULT AS IDENTITY' ELSE '' END "
            + "|| CASE WHEN a.attgenerated <> '' THEN ' GENERATED ALWAYS AS (' || pg_get_expr(d.adbin, d.adrelid) || ') STORED' "
            + "ELSE coalesce(' DEFAULT ' || pg_get_expr(d.adbin, d.adrelid), '') END || CASE WHEN a.attnotnull THEN ' NOT NULL' ELSE '' END "
            + "FROM pg_attribute a JOIN pg_class cl ON cl.oid = a.attrelid JOIN pg_namespace n ON n.oid = cl.relnamespace "
            + "JOIN pg_type t ON t.oid = a.atttypid JOIN pg_namespace tn ON tn.oid = t.typnamespace "
            + "LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum "
            + "LEFT JOIN pg_sequence s ON s.seqrelid = pg_get_serial_sequence(a.attrelid::regclass::text, a.attname)::regclass "
            + "WHERE a.attrelid = @p0 AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum";
        internal readonly string Definition;

        internal Column(Database db, object[] r) : base(db, r)
        {
            // Row column 5 is 'ARRAY', a pg_catalog type name such as 'character varying', or
            // 'USER-DEFINED', and Map turns it into a SqlDataType; a domain (column 8 true)
            // becomes UserDefinedDataType whatever column 5 says.
            DataType = new DataType((string)r[5], (string)r[6], (string)r[7], (bool)r[8], (int)r[9], (int)r[10], (int)r[11]);
            Nullable = (bool)r[12];
            // True when the column owns a sequence, so serial columns count as well as identity
            // ones; seed and increment come from that sequence, and Convert.ToInt64 turns the null
            // of other columns into 0.
            Identity = r[13] != null;
            IdentitySeed = Convert.ToInt64(r[13]);
            IdentityIncrement = Convert.ToInt64(r[14]);
            Computed = (bool)r[16];
            // Holds the default expression text, not the name of a bound default as SMO's
            // Column.Default does; for a computed column the expression goes to ComputedText and
            // Default stays empty.
            Default = Computed ? string.Empty : (string)r[15] ?? string.Empty;
            ComputedText = Computed ? (string)r[15] : string.Empty;
            InPrimaryKey = (bool)r[17];
            IsForeignKey = (bool)r[18];
            Definition = (string)r[19];
        }

        public DataType DataType { get; }
        public bool Nullable { get; }
        public bool Identity { get; }
        public long IdentitySeed { get; }
        public long IdentityIncrement { get; }
        public string Default { get; }
        public string DefaultSchema => string.Empty;
        public bool Computed { get; }
        public string ComputedText { get; }
        public bool InPrimaryKey { get; }
        public bool IsForeignKey { get; }
        public bool IsPersisted => Computed;
        public bool IsDeterministic => Computed;
        public bool IsPrecise => Computed && DataType.SqlDataType != SqlDataType.Real && DataType.SqlDataType != SqlDataType.Float;
        public bool AnsiPaddingStatus => false;
        public bool IsFileStream => false;
        public bool IsSparse => false;
        public bool IsColumnSet => false;
        public bool IsFullTextIndexed => false;
        public bool RowGuidCol => false;
        public bool NotForReplication => false;
        public string Rule => string.Empty;
        public string RuleSchema => string.Empty;
        public SqlSmoState State => SqlSmoState.Existing;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class DataType
    {
        internal DataType(string type, string schema, string name, bool domain, int maximumLength, int precision, int scale)
        {
            Schema = schema;
            Name = name;
            MaximumLength = maximumLength;
            NumericPrecision = precision;
            NumericScale = scale;
            SqlDataType = domain ? SqlDataType.UserDefinedDataType : Map(type, maximumLength);
        }

        public string Name { get; }
        public string Schema { get; }
        public int MaximumLength { get; }
        public int NumericPrecision { get; }
        public int NumericScale { get; }
        public SqlDataType SqlDataType { get; }

        private static SqlDataType Map(string type, int maximumLength)
        {
            switch (type)
            {
                case "smallint": return SqlDataType.SmallInt;
                case "integer": return SqlDataType.Int;
                case "bigint": return SqlDataType.BigInt;
                case "boolean": return SqlDataType.Bit;
                case "numeric": return SqlDataType.Decimal;
                case "real": return SqlDataType.Real;
                case "double precision": return SqlDataType.Float;
                case "money": return SqlDataType.Money;
                case "character": return SqlDataType.Char;
                case "character varying": return maximumLength < 0 ? SqlDataType.VarCharMax : SqlDataType.VarChar;
                case "text": return SqlDataType.Text;
                case "bytea": return SqlDataType.VarBinaryMax;
                case "date": return SqlDataType.Date;
                case "time without time zone": return SqlDataType.Time;
                case "timestamp without time zone": return SqlDataType.DateTime;
                case "timestamp with time zone": return SqlDataType.DateTimeOffset;
                case "uuid": return SqlDataType.UniqueIdentifier;
                case "xml": return SqlDataType.Xml;
                case "USER-DEFINED": return SqlDataType.UserDefinedType;
                default: return SqlDataType.None;
            }
        }
    }

    public sealed class Index : NamedSmoObject
    {
        internal const string Sql = "SELECT n.nspname::text, ic.relname::text, " + SysSql + ", obj_description(ic.oid, 'pg_class'), "
            + "format('INDEX %I.%I', n.nspname, ic.relname), i.indisclustered, "
            + "array(SELECT pg_get_indexdef(i.indexrelid, k, true) FROM generate_series(1, i.indnatts) k) "
            + "FROM pg_index i JOIN pg_class ic ON ic.oid = i.indexrelid JOIN pg_namespace n ON n.oid = ic.relnamespace WHERE i.indrelid = @p0 ORDER BY 2";
        internal readonly bool Clustered;

        internal Index(Database db, object[] r) : base(db, r)
        {
            Clustered = (bool)r[5];
            var columns = ((string[])r[6]).Select(x => new IndexedColumn { Name = x }).ToList();
            IndexedColumns = new IndexedColumnCollection(() => columns);
        }

        public bool IsSystemObject => Sys;
        public IndexedColumnCollection IndexedColumns { get; }
        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class IndexedColumn : NamedSmoObject
    {
        internal IndexedColumn()
        {
        }
    }

    // Definition objects: row columns 5 and 6 are the whole definition and its body; the head is what comes before the body.
    public abstract class ScriptSchemaObjectBase : NamedSmoObject
    {
        internal ScriptSchemaObjectBase(Database db, object[] r) : base(db, r)
        {
            var definition = (string)r[5] ?? string.Empty;
            var body = (string)r[6];
            // If the body is null, empty or absent from the definition, all of it goes to
            // TextHeader and TextBody is empty; otherwise the split falls at the body's last
            // occurrence.
            var i = string.IsNullOrEmpty(body) ? -1 : definition.LastIndexOf(body, StringComparison.Ordinal);
            TextHeader = definition.Substring(0, i < 0 ? definition.Length : i);
            TextBody = definition.Substring(TextHeader.Length);
        }

        public string TextHeader { get; }
        public string TextBody { get; }

        public StringCollection Script() => Batch(TextHeader + TextBody);
    }

    public abstract class DdlTriggerBase : ScriptSchemaObjectBase
    {
        internal DdlTriggerBase(Database db, object[] r) : base(db, r)
        {
        }
    }

    public sealed class Trigger : DdlTriggerBase
    {
        internal const int Before = 2, InsteadOf = 64;
        internal const string Sql = "SELECT n.nspname::text, t.tgname::text, " + SysSql + ", obj_description(t.oid, 'pg_trigger'), "
            + "format('TRIGGER %I ON %I.%I', t.tgname, n.nspname, c.relname), pg_get_triggerdef(t.oid, true), "
            + "substring(pg_get_triggerdef(t.oid, true) from 'EXECUTE FUNCTION (.*)$'), t.tgtype::int "
            + "FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid JOIN pg_namespace n ON n.oid = c.relnamespace "
            + "WHERE t.tgrelid = @p0 AND NOT t.tgisinternal ORDER BY 2";
        internal readonly int Type;

        /// <summary>
        /// TextBody here is only the function call after EXECUTE FUNCTION, since PostgreSQL keeps
        /// trigger code in a separate function; an SMO trigger's body holds its own statements.
        /// </summary>
        internal Trigger(Database db, object[] r) : base(db, r)
        {
            Type = (int)r[7];
        }

        public bool Insert => (Type & 4) != 0;
        public bool Delete => (Type & 8) != 0;
        public bool Update => (Type & 16) != 0;
        public bool IsSystemObject => Sys;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class DatabaseDdlTrigger : DdlTriggerBase
    {
        internal const string Sql = "SELECT NULL::text, e.evtname::text, false, obj_description(e.oid, 'pg_event_trigger'), format('EVENT TRIGGER %I', e.evtname), "
            + "format('CREATE EVENT TRIGGER %I ON %I', e.evtname, e.evtevent) "
            + "|| coalesce(E'\\n    WHEN TAG IN (' || (SELECT string_agg(quote_literal(x), ', ') FROM unnest(e.evttags) x) || ')', '') "
            + "|| E'\\n    EXECUTE FUNCTION ' || e.evtfoid::regproc || '()', e.evtfoid::regproc || '()' FROM pg_event_trigger e ORDER BY 2";

        internal DatabaseDdlTrigger(Database db, object[] r) : base(db, r)
        {
        }

        public bool IsSystemObject => Sys;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class View : ScriptSchemaObjectBase
    {
        internal const string Sql = "SELECT n.nspname::text, c.relname::text, " + SysSql + ", obj_description(c.oid, 'pg_class'), "
            + "format('VIEW %I.%I', n.nspname, c.relname), format(E'CREATE OR REPLACE VIEW %I.%I AS\\n', n.nspname, c.relname) || pg_get_viewdef(c.oid, true), "
            + "pg_get_viewdef(c.oid, true) FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind = 'v'" + OrderSql;

        internal View(Database db, object[] r) : base(db, r)
        {
        }

        public bool IsSystemObject => Sys;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class StoredProcedure : ScriptSchemaObjectBase
    {
        internal const string Sql = "SELECT n.nspname::text, p.proname::text, " + SysSql + ", obj_description(p.oid, 'pg_proc'), "
            + "format('%s %I.%I(%s)', CASE p.prokind WHEN 'p' THEN 'PROCEDURE' ELSE 'FUNCTION' END, n.nspname, p.proname, pg_get_function_identity_arguments(p.oid)), "
            + "pg_get_functiondef(p.oid), coalesce(nullif(p.prosrc, ''), pg_get_function_sqlbody(p.oid)), l.lanname NOT IN ('internal', 'c') "
            + "FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace JOIN pg_language l ON l.oid = p.prolang WHERE p.prokind::text = @p0" + OrderSql;

        internal StoredProcedure(Database db, object[] r) : base(db, r)
        {
            TextMode = (bool)r[7];
        }

        public bool TextMode { get; }
        public bool IsSystemObject => Sys;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class UserDefinedFunction : ScriptSchemaObjectBase
    {
        internal UserDefinedFunction(Database db, object[] r) : base(db, r)
        {
        }

        public bool IsSystemObject => Sys;
        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class UserDefinedDataType : NamedSmoObject
    {
        internal UserDefinedDataType(Database db, object[] r) : base(db, r)
        {
        }
    }

    public sealed class UserDefinedType : NamedSmoObject
    {
        // @p0 'd' lists domains, 'c' composite types of their own (not a table's row type).
        internal const string Sql = "SELECT n.nspname::text, t.typname::text, " + SysSql + ", obj_description(t.oid, 'pg_type'), "
            + "format('%s %I.%I', CASE t.typtype WHEN 'd' THEN 'DOMAIN' ELSE 'TYPE' END, n.nspname, t.typname) "
            + "FROM pg_type t JOIN pg_namespace n ON n.oid = t.typnamespace WHERE t.typtype::text = @p0 AND NOT " + SysSql
            + " AND (t.typtype = 'd' OR EXISTS (SELECT 1 FROM pg_class c WHERE c.oid = t.typrelid AND c.relkind = 'c'))" + OrderSql;

        internal UserDefinedType(Database db, object[] r) : base(db, r)
        {
        }

        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class Synonym : NamedSmoObject
    {
        private Synonym()
        {
        }

        public ExtendedPropertyCollection ExtendedProperties => Properties;
    }

    public sealed class ExtendedProperty : NamedSmoObject
    {
        internal const string Description = "MS_Description";
        /// <summary>
        /// SMO's ExtendedProperty takes its parent in a constructor; here Owner comes only from
        /// ExtendedPropertyCollection.Add or the collection's loader, and Create, Alter and Drop
        /// all go through it.
        /// </summary>
        internal NamedSmoObject Owner;

        public new string Name { get => base.Name; set => base.Name = value; }
        public object Value { get; set; }

        public void Create() => Owner.SetComment(Name, Convert.ToString(Value));
        public void Alter() => Owner.SetComment(Name, Convert.ToString(Value));

        public void Drop()
        {
            Owner.SetComment(Name, null);
            Owner.Properties.Items.Remove(this);
        }
    }

    public sealed class ExtendedPropertyCollection : SmoCollectionBase<ExtendedProperty>
    {
        private readonly NamedSmoObject owner;

        /// <summary>
        /// Shows at most one property, MS_Description, built from the object's PostgreSQL comment,
        /// and none when there is no comment; SMO lets an object carry any number of named
        /// properties.
        /// </summary>
        internal ExtendedPropertyCollection(NamedSmoObject owner)
            : base(() => owner.Comment == null ? new ExtendedProperty[0] : new[] { new ExtendedProperty { Name = ExtendedProperty.Description, Value = owner.Comment, Owner = owner } })
        {
            this.owner = owner;
        }

        public void Add(ExtendedProperty property)
        {
            property.Owner = owner;
            Items.Add(property);
        }
    }

    public sealed class TableCollection : SmoCollectionBase<Table>
    {
        internal TableCollection(Func<IEnumerable<Table>> load) : base(load) { }
    }

    public sealed class ColumnCollection : SmoCollectionBase<Column>
    {
        internal ColumnCollection(Func<IEnumerable<Column>> load) : base(load) { }
    }

    public sealed class IndexCollection : SmoCollectionBase<Index>
    {
        internal IndexCollection(Func<IEnumerable<Index>> load) : base(load) { }
    }

    public sealed class IndexedColumnCollection : SmoCollectionBase<IndexedColumn>
    {
        internal IndexedColumnCollection(Func<IEnumerable<IndexedColumn>> load) : base(load) { }
    }

    public sealed class TriggerCollection : SmoCollectionBase<Trigger>
    {
        internal TriggerCollection(Func<IEnumerable<Trigger>> load) : base(load) { }
    }

    public sealed class DatabaseDdlTriggerCollection : SmoCollectionBase<DatabaseDdlTrigger>
    {
        internal DatabaseDdlTriggerCollection(Func<IEnumerable<DatabaseDdlTrigger>> load) : base(load) { }
    }

    public sealed class ViewCollection : SmoCollectionBase<View>
    {
        internal ViewCollection(Func<IEnumerable<View>> load) : base(load) { }
    }

    public sealed class StoredProcedureCollection : SmoCollectionBase<StoredProcedure>
    {
        internal StoredProcedureCollection(Func<IEnumerable<StoredProcedure>> load) : base(load) { }
    }

    public sealed class UserDefinedFunctionCollection : SmoCollectionBase<UserDefinedFunction>
    {
        internal UserDefinedFunctionCollection(Func<IEnumerable<UserDefinedFunction>> load) : base(load) { }
    }

    public sealed class UserDefinedDataTypeCollection : SmoCollectionBase<UserDefinedDataType>
    {
        internal UserDefinedDataTypeCollection(Func<IEnumerable<UserDefinedDataType>> load) : base(load) { }
    }

    public sealed class UserDefinedTypeCollection : SmoCollectionBase<UserDefinedType>
    {
        internal UserDefinedTypeCollection(Func<IEnumerable<UserDefinedType>> load) : base(load) { }
    }

    public sealed class SynonymCollection : SmoCollectionBase<Synonym>
    {
        internal SynonymCollection(Func<IEnumerable<Synonym>> load) : base(load) { }
    }
}
