// Stand-in for SMO (backup and restore) over PostgreSQL: hands on to pg_dump / pg_restore (custom format).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum BackupActionType { Database }

    public enum RestoreActionType { Database }

    public enum DeviceType { File }

    public sealed class BackupDeviceItem
    {
        internal readonly string Name;

        public BackupDeviceItem(string name, DeviceType deviceType)
        {
            // The device type is dropped; only the name is kept, and it is passed to pg_dump or
            // pg_restore as the archive path.
            Name = name;
        }
    }

    public sealed class BackupDeviceList : List<BackupDeviceItem>
    {
    }

    // PostgreSQL restores into the new database's own folder: there are no files to move.
    public sealed class RelocateFile
    {
        /// <summary>
        /// Both names are dropped and the object exposes neither, unlike SMO's RelocateFile, which
        /// keeps LogicalFileName and PhysicalFileName.
        /// </summary>
        public RelocateFile(string logicalFileName, string physicalFileName)
        {
        }
    }

    public sealed class PercentCompleteEventArgs : EventArgs
    {
        internal PercentCompleteEventArgs(int percent)
        {
            Percent = percent;
        }

        public int Percent { get; }
    }

    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    public abstract class BackupRestoreBase
    {
        public string Database { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public int PercentCompleteNotification { get; set; } = 10;
        public event PercentCompleteEventHandler PercentComplete;

        internal string File => Devices[0].Name;

        // Runs a PostgreSQL client tool with the server's connection settings; each verbose line holding marker is one of total steps.
        internal void Run(Server server, string tool, int total, string marker, params string[] args)
        {
            var connection = server.ConnectionContext;
            var settings = connection.Builder("postgres");
            var all = new[] { "-h", settings.Host, "-p", settings.Port.ToString(), "-U", settings.Username }.Concat(args);
            var info = new ProcessStartInfo(tool, string.Join(" ", all.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["LC_MESSAGES"] = "C";
            if (!connection.LoginSecure)
            {
                info.EnvironmentVariables["PGPASSWORD"] = connection.Password;
            }
            var errors = new StringBuilder();
            int done = 0, shown = 0;
            using (var process = Process.Start(info))
            {
                string line;
                while ((line = process.StandardError.ReadLine()) != null)
                {
                    if (marker != null && line.Contains(marker) && total > 0)
                    {
                        var percent = Math.Min(99, ++done * 100 / total);
                        if (percent - shown >= Math.Max(1, PercentCompleteNotification))
                        {
                            Raise(shown = percent);
                        }
                    }
                    else if (line.IndexOf("error", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        errors.AppendLine(line);
                    }
                }
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(errors.Length > 0 ? errors.ToString().Trim() : tool + " exited with code " + process.ExitCode);
                }
            }
            if (marker != null)
            {
                Raise(100);
            }
        }

        private void Raise(int percent) => PercentComplete?.Invoke(this, new PercentCompleteEventArgs(percent));
    }

    public sealed class Backup : BackupRestoreBase
    {
        public BackupActionType Action { get; set; }
        /// <summary>
        /// Incremental is never read, so every backup is a full pg_dump, unlike SMO, where true
        /// makes a differential backup.
        /// </summary>
        public bool Incremental { get; set; }

        public void SqlBackup(Server srv)
        {
            var tables = Convert.ToInt32(srv.Databases[Database].Query("SELECT count(*)::int FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace "
                + "WHERE c.relkind = 'r' AND NOT " + NamedSmoObject.SysSql + " AND n.nspname NOT LIKE 'pg\\_%'")[0][0]);
            Run(srv, "pg_dump", tables, "dumping contents of table", "-Fc", "-v", "-f", File, "-d", Database);
        }
    }

    public sealed class Restore : BackupRestoreBase
    {
        public RestoreActionType Action { get; set; }
        public bool ReplaceDatabase { get; set; }
        public ArrayList RelocateFiles { get; } = new ArrayList();

        // The backup's data and log rows, named after the database the dump was taken from.
        public DataTable ReadFileList(Server srv)
        {
            var name = List(srv).Where(l => l.StartsWith(";") && l.Contains("dbname:")).Select(l => l.Substring(l.IndexOf("dbname:") + 7).Trim()).First();
            var table = new DataTable();
            table.Columns.Add("LogicalName");
            table.Columns.Add("Type");
            // The table has just LogicalName and Type, with one data row and one log row; SMO's
            // file list has one row per file and also carries columns such as PhysicalName and
            // Size.
            table.Rows.Add(name, "D");
            table.Rows.Add(name + "_log", "L");
            return table;
        }

        public void SqlRestore(Server srv)
        {
            var name = (string)srv.Query("SELECT quote_ident(@p0)", Database)[0][0];
            if (ReplaceDatabase)
            {
                srv.Query("DROP DATABASE IF EXISTS " + name + " WITH (FORCE)");
            }
            srv.Query("CREATE DATABASE " + name);
            var tables = List(srv).Count(l => l.Contains(" TABLE DATA "));
            Run(srv, "pg_restore", tables, "processing data for table", "-v", "-d", Database, File);
        }

        private string[] List(Server srv)
        {
            var list = Path.GetTempFileName();
            try
            {
                Run(srv, "pg_restore", 0, null, "-l", "-f", list, File);
                return System.IO.File.ReadAllLines(list);
            }
            finally
            {
                System.IO.File.Delete(list);
            }
        }
    }
}
