using System;
using Npgsql;

/// <summary>Test helper: makes test databases on the local PostgreSQL server, as the operating-system user.</summary>
internal static class Db
{
    public static void Run(string database, string sql)
    {
        using (NpgsqlConnection connection = new NpgsqlConnection("Host=/var/run/postgresql;Username=" + Environment.UserName + ";Database=" + database))
        using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
        {
            connection.Open();
            command.ExecuteNonQuery();
        }
    }

    public static object Scalar(string database, string sql)
    {
        using (NpgsqlConnection connection = new NpgsqlConnection("Host=/var/run/postgresql;Username=" + Environment.UserName + ";Database=" + database))
        using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
        {
            connection.Open();
            return command.ExecuteScalar();
        }
    }

    /// <summary>Creates a new database (dropping an old one of that name) and runs sql in it.</summary>
    public static string Create(string name, string sql)
    {
        NpgsqlConnection.ClearAllPools();
        Run("postgres", "DROP DATABASE IF EXISTS \"" + name + "\" WITH (FORCE)");
        Run("postgres", "CREATE DATABASE \"" + name + "\"");
        if (sql.Length > 0)
            Run(name, sql);
        return name;
    }
}
