// Stand-in for SMO (logins, server roles, database users and roles) over PostgreSQL roles.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.SqlServer.Management.Smo
{
    // PostgreSQL roles all live in the server's own catalogue, as SQL Server logins do.
    public enum LoginType { SqlLogin }

    public sealed class Login : NamedSmoObject
    {
        internal Login(object[] r) : base(null, r)
        {
        }

        public bool IsSystemObject => Sys;
    }

    public sealed class ServerRole : NamedSmoObject
    {
        internal ServerRole(object[] r) : base(null, r)
        {
        }
    }

    public sealed class User : NamedSmoObject
    {
        private readonly string script;

        internal User(Database db, object[] r) : base(db, r)
        {
            script = (string)r[5];
        }

        public bool IsSystemObject => Sys;
        public LoginType LoginType => LoginType.SqlLogin;
        public ExtendedPropertyCollection ExtendedProperties => Properties;

        /// <summary>
        /// Gives one CREATE ROLE statement with LOGIN or NOLOGIN, unlike SMO's User script, which
        /// is a CREATE USER statement.
        /// </summary>
        public StringCollection Script() => Batch(script);

        internal const string InDatabase = "has_database_privilege(r.oid, current_database(), 'CONNECT')";

        // Roles that can log in are logins and users, the others database roles; the predefined pg_* roles are fixed.
        internal static string RoleSql(string where) => "SELECT NULL::text, r.rolname::text, r.rolname LIKE 'pg\\_%' OR r.rolname = 'postgres', "
            + "shobj_description(r.oid, 'pg_authid'), format('ROLE %I', r.rolname), "
            + "format('CREATE ROLE %I %s', r.rolname, CASE WHEN r.rolcanlogin THEN 'LOGIN' ELSE 'NOLOGIN' END) FROM pg_roles r WHERE " + where + " ORDER BY 2";
    }

    public sealed class DatabaseRole : NamedSmoObject
    {
        private readonly string script;

        internal DatabaseRole(Database db, object[] r) : base(db, r)
        {
            script = (string)r[5];
        }

        /// <summary>
        /// Besides the pg_* roles, the role named postgres also counts as fixed here.
        /// </summary>
        public bool IsFixedRole => Sys;
        public ExtendedPropertyCollection ExtendedProperties => Properties;

        public StringCollection Script() => Batch(script);
    }

    public sealed class LoginCollection : SmoCollectionBase<Login>
    {
        internal LoginCollection(Func<IEnumerable<Login>> load) : base(load) { }
    }

    public sealed class ServerRoleCollection : SmoCollectionBase<ServerRole>
    {
        internal ServerRoleCollection(Func<IEnumerable<ServerRole>> load) : base(load) { }
    }

    public sealed class UserCollection : SmoCollectionBase<User>
    {
        internal UserCollection(Func<IEnumerable<User>> load) : base(load) { }
    }

    public sealed class DatabaseRoleCollection : SmoCollectionBase<DatabaseRole>
    {
        internal DatabaseRoleCollection(Func<IEnumerable<DatabaseRole>> load) : base(load) { }
    }
}
