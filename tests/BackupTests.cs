/*
 * Drives the backup workspace through its controls against live PostgreSQL databases. The tests
 * check that backups, written as .bak dumps or as .three zip archives, restore to equal rows, that
 * bad input is refused, and that copy mode restores a database under a free name. With builds
 * bak_a and bak_b from one script, with one extra row in u for bak_b, then opens the workspace and
 * runs a single test. Afterwards it deletes the backup files and drops every database the test
 * named. Rows fingerprints a database's contents so a source and its restored copy can be
 * compared.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Npgsql;
using Xunit;

public class BackupTests
{
    private const string Sql = "CREATE TABLE t (id int PRIMARY KEY, name text); INSERT INTO t VALUES (1, 'a'), (2, 'b'); CREATE TABLE u (n int); INSERT INTO u VALUES (7)";

    /// <summary>
    /// For bak_a the script gives "1a,2b/7" and for bak_b "1a,2b/7,8", so equal strings mean both
    /// tables came back with the same rows.
    /// </summary>
    private static string Rows(string db) => (string)Db.Scalar(db, "SELECT (SELECT string_agg(id || name, ',' ORDER BY id) FROM t) || '/' || (SELECT string_agg(n::text, ',' ORDER BY n) FROM u)");

    /// <summary>Backup files of db under the current folder as relative paths (MONO_IOMAP opens those without "/" as named).</summary>
    private static string[] Files(string db) => Directory.GetFiles(".", "*", SearchOption.AllDirectories).Select(f => f.Substring(2)).Where(f => Regex.IsMatch(f, @"[\\/]" + db + @"\d{12}\.(bak|three)$")).ToArray();

    /// <summary>
    /// pg_restore -d loads only into an existing database, so the empty target is created first and
    /// the dump is fed in on standard input.
    /// </summary>
    private static void Restore(Stream dump, string db)
    {
        Db.Create(db, "");
        using (Process p = Process.Start(new ProcessStartInfo("pg_restore", "-d " + db) { UseShellExecute = false, RedirectStandardInput = true }))
        {
            dump.CopyTo(p.StandardInput.BaseStream);
            // Closing standard input tells pg_restore the dump is complete; without it WaitForExit
            // would wait forever.
            p.StandardInput.Close();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }
    }

    /// <summary>Runs test on the backup workspace with fresh databases bak_a and bak_b, then removes what it made.</summary>
    private static void With(Action<Ui, DatabaseBackupControl> test, params string[] made)
    {
        Db.Create("bak_a", Sql);
        Db.Create("bak_b", Sql + "; INSERT INTO u VALUES (8)");
        try
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start(Ui.Connect());
                // Messages shown while connecting are dropped, so each test asserts only on what
                // the workspace itself reports.
                ui.Messages.Clear();
                test(ui, Ui.Open<DatabaseBackupControl>(main, "Functions"));
            }
        }
        finally
        {
            // The cleanup is in finally so a failed assertion still leaves no files or databases
            // behind for the next test.
            foreach (string file in Files("bak_a").Concat(Files("bak_b")))
                File.Delete(file);
            foreach (string db in made.Concat(new[] { "bak_a", "bak_b" }))
                Db.Run("postgres", "DROP DATABASE IF EXISTS \"" + db + "\" WITH (FORCE)");
            // FORCE ends the sessions on the dropped databases, so pooled connections to them are
            // dead and the pools are emptied.
            NpgsqlConnection.ClearAllPools();
            // Without recursion, Directory.Delete removes the folder only when it is empty. The
            // IOException it throws when the folder is missing or not empty is ignored.
            try { Directory.Delete("#902684420"); } catch (IOException) { }
        }
    }

    private static CheckedListBox List(DatabaseBackupControl c) => Ui.Get<CheckedListBox>(c, "imageListfile");

    /// <summary>
    /// A name that is not listed gives index -1, and SetItemChecked then throws, which fails the
    /// test.
    /// </summary>
    private static void Check(DatabaseBackupControl c, string db, bool on = true) => List(c).SetItemChecked(List(c).Items.IndexOf(db), on);

    private static void BackUp(DatabaseBackupControl c, string folder, bool zip, params string[] dbs)
    {
        Ui.Get<TextBox>(c, "dbSource").Text = folder;
        Ui.Get<CheckBox>(c, "chkbLzma").Checked = zip;
        foreach (string db in dbs)
            Check(c, db);
        Ui.Get<Button>(c, "button1").PerformClick();
    }

    [Fact]
    public void BackUpWritesABakPerCheckedDatabaseThatRestoresEqual()
    {
        With((ui, c) =>
        {
            // A second click while the backup runs starts no second backup.
            c.BeginInvoke((Action)(() => Ui.Get<Button>(c, "button1").PerformClick()));
            BackUp(c, "backups", false, "bak_a", "bak_b");
            // A single message, even though a second click was queued.
            Assert.Equal(new[] { "#902684386" }, ui.Messages);
            foreach (string db in new[] { "bak_a", "bak_b" })
            {
                // Single also fails if a database got more than one backup file.
                string file = Files(db).Single();
                Assert.EndsWith(".bak", file);
                using (Stream dump = File.OpenRead(file))
                    Restore(dump, db + "_r");
                Assert.Equal(Rows(db), Rows(db + "_r"));
            }
        }, "bak_a_r", "bak_b_r");
    }

    [Fact]
    public void ZipBoxLeavesOnlyAnArchiveHoldingTheBackup()
    {
        With((ui, c) =>
        {
            BackUp(c, "backups", true, "bak_a", "bak_b");
            Assert.Equal(new[] { "#902684386" }, ui.Messages);
            string file = Files("bak_a").Single();
            Assert.EndsWith(".three", file);
            // The predicate makes sure no .bak is left beside the archive.
            Assert.Single(Files("bak_b"), f => f.EndsWith(".three"));
            using (ZipFile zip = new ZipFile(File.OpenRead(file)))
            {
                // The entry may sit at the archive root or under that folder, but it must be the
                // plain dump named like the archive.
                Assert.Matches(@"^(#902684420/)?bak_a\d{12}\.bak$", zip[0].Name);
                Restore(zip.GetInputStream(zip[0]), "bak_r");
            }
            Assert.Equal(Rows("bak_a"), Rows("bak_r"));
        }, "bak_r");
    }

    [Fact]
    public void BackUpRefusesAnEmptyFolderOrNoCheckedDatabase()
    {
        With((ui, c) =>
        {
            // A folder of only a space counts as empty.
            BackUp(c, " ", false, "bak_a");
            Ui.Get<CheckBox>(c, "chkAll").Checked = true;
            // The select-all box checks every listed database.
            Assert.Equal(List(c).Items.Cast<string>(), List(c).CheckedItems.Cast<string>());
            Ui.Get<CheckBox>(c, "chkAll").Checked = false;
            // After select-all is cleared, nothing is checked, so this is the second refusal.
            BackUp(c, "backups", false);
            Assert.Equal(new[] { "#902684165", "#902684107" }, ui.Messages);
            // Neither refused attempt wrote a backup.
            Assert.Empty(Files("bak_a"));
        });
    }

    [Fact]
    public void CopyRestoresTheDatabaseUnderAFreeNameAndListsIt()
    {
        With((ui, c) =>
        {
            Ui.Get<RadioButton>(c, "radioNormal").Checked = true;
            Check(c, "bak_a");
            // Checking a database in copy mode fills the target box with the proposed name.
            Assert.Equal("bak_a#9026826562", Ui.Get<TextBox>(c, "LogPath").Text);
            Ui.Get<Button>(c, "button2").PerformClick();
            Assert.Equal(new[] { "還原作用資料庫成功！" }, ui.Messages);
            Assert.Contains("bak_a#9026826562", List(c).Items.Cast<string>());
            Assert.Equal(Rows("bak_a"), Rows("bak_a#9026826562"));
            // Copying leaves no backup file behind.
            Assert.Empty(Files("bak_a"));
        }, "bak_a#9026826562");
    }

    [Fact]
    public void CopyTakesOneDatabaseAndRefusesATakenName()
    {
        // This name is already taken, so the name proposed for bak_b moves on by one to …563. With
        // drops it afterwards because it is passed in made.
        Db.Create("bak_b#9026826562", "");
        With((ui, c) =>
        {
            string rows = Rows("bak_a");
            Ui.Get<RadioButton>(c, "radioNormal").Checked = true;
            // With nothing checked, this click gives the first message.
            Ui.Get<Button>(c, "button2").PerformClick();
            Check(c, "bak_b");
            Assert.Equal("bak_b#9026826563", Ui.Get<TextBox>(c, "LogPath").Text);
            Check(c, "bak_a");
            // Checking bak_a clears bak_b, so at most one database is checked at a time.
            Assert.Single(List(c).CheckedItems);
            Ui.Get<TextBox>(c, "LogPath").Text = "bak_a";
            // bak_a is a taken name, so this click gives the last two messages and bak_a keeps its
            // rows.
            Ui.Get<Button>(c, "button2").PerformClick();
            Assert.Equal(new[] { "還原當中，一次只能還原一個資料庫！", "#902682641", "#902684325" }, ui.Messages);
            Assert.Equal(rows, Rows("bak_a"));
            Check(c, "bak_b", false);
            // Unchecking the only checked database clears the target name.
            Assert.Equal("", Ui.Get<TextBox>(c, "LogPath").Text);
        }, "bak_b#9026826562");
    }
}
