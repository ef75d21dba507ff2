/*
 * Covers the main form: connecting with the default and with a password login, a refused password,
 * refreshing the database list, opening each workspace from its menu tag, keeping window state and
 * options across restarts, the about dialog and the licence key dialog. Each test starts MainForm
 * inside a Ui with a handler that answers the connect dialog. The databases listed are checked in
 * SqlHelpers.MessageLog, and saved connection values in MySettings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLDog.Global;
using Xunit;

public class MainTests
{
    [Fact]
    public void ConnectingWithEachAuthenticationListsTheUserDatabases()
    {
        // An empty database is created, so the list has one known user database to find.
        Db.Create("main_listed", string.Empty);
        using (Ui ui = new Ui())
        {
            ui.Start(Ui.Connect());
            Assert.Contains("main_listed", SqlHelpers.MessageLog);
            // The postgres system database is left out of the user database list.
            Assert.DoesNotContain("postgres", SqlHelpers.MessageLog);
        }
        using (Ui ui = new Ui())
        {
            ui.Start(Ui.Connect("sqldog", "sqldog"));
            Assert.Contains("main_listed", SqlHelpers.MessageLog);
            // A password login is not a secure (integrated) login, so LoginSecure is false.
            Assert.False(SqlHelpers.GetPrimaryServer().ConnectionContext.LoginSecure);
            // The login and host used are saved under the keys given by ResourceStrings.aek.
            Assert.Equal("sqldog", MySettings.GetValue(ResourceStrings.aek(902691604), string.Empty, typeof(string)));
            Assert.Equal("localhost", MySettings.GetValue(ResourceStrings.aek(902691747), string.Empty, typeof(string)));
        }
    }

    [Fact]
    public void WrongPasswordShowsTheErrorAndKeepsTheDialogOpen()
    {
        using (Ui ui = new Ui())
        {
            bool stayedOpen = false;
            MainForm main = ui.Start(form =>
            {
                ui.Messages.Clear();
                Ui.Connect("sqldog", "wrong")(form);
                // stayedOpen records whether the dialog's result is still Cancel after the wrong
                // password has been tried.
                stayedOpen = form.DialogResult == DialogResult.Cancel;
            });
            Assert.True(stayedOpen);
            Assert.Contains(ui.Messages, m => m.Contains("sqldog"));
            // With no connection made, tsSelect stays disabled.
            Assert.False(Ui.Get<ToolStripItem>(main, "tsSelect").Enabled);
        }
    }

    [Fact]
    public void RefreshShowsADatabaseCreatedMeanwhile()
    {
        // Dropped before start, so the first list cannot contain it.
        Db.Run("postgres", "DROP DATABASE IF EXISTS main_later");
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            Assert.DoesNotContain("main_later", SqlHelpers.MessageLog);
            Db.Create("main_later", string.Empty);
            // tsSelect reloads the list, which now includes the database created after start.
            Ui.Get<ToolStripItem>(main, "tsSelect").PerformClick();
            Assert.Contains("main_later", SqlHelpers.MessageLog);
        }
    }

    [Fact]
    public void EachWorkspaceOpensFromItsMenuItem()
    {
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            Ui.Open<DataGeneratorPanel>(main, "Views");
            Ui.Open<DataGeneratorPanel2>(main, "Procedures");
            Ui.Open<DatabaseBackupControl>(main, "Functions");
            Ui.Open<SchemaComparer>(main, "Tables");
            Ui.Open<DatabaseScriptControl>(main, "DBs");
            Ui.Open<DataGeneratorPanel3>(main, "AllObjects");
            // After tsPlay, the panel's SearchResultsView is visible, while opening AllObjects
            // again leaves its parent's SearchResultsView hidden.
            Ui.Get<ToolStripItem>(main, "tsPlay").PerformClick();
            Assert.True(Ui.Get<Panel>(main, "pnlDBCompare").Controls.OfType<SearchResultsView>().Single().Visible);
            Assert.False(Ui.Open<DataGeneratorPanel3>(main, "AllObjects").Parent.Controls.OfType<SearchResultsView>().Single().Visible);
            // The hidden merge and connect buttons name no workspace: no error, no new workspace.
            Ui.Call(main, "tsMerge_Click", null, EventArgs.Empty);
            Ui.Call(main, "tsConn_Click", null, EventArgs.Empty);
            Assert.Equal(7, Ui.Get<Panel>(main, "pnlDBCompare").Controls.Count);
        }
    }

    [Fact]
    public void WindowStateAndOptionsSurviveARestart()
    {
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            // The option is checked and the window minimised before Close, so both are saved for
            // the next start.
            Ui.Get<CheckBox>(Ui.Open<SchemaComparer>(main, "Tables"), "chkUsers").Checked = true;
            main.WindowState = FormWindowState.Minimized;
            Assert.True(Ui.Wait(() => main.WindowState == FormWindowState.Minimized));
            main.Close();
        }
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            Assert.True(Ui.Wait(() => main.WindowState == FormWindowState.Minimized));
            // The second start restores both the minimised state and the checked box.
            Assert.True(Ui.Get<CheckBox>(Ui.Open<SchemaComparer>(main, "Tables"), "chkUsers").Checked);
            // The normal state is restored and saved, so later tests do not start minimised.
            main.WindowState = FormWindowState.Normal;
            Ui.Wait(() => main.WindowState == FormWindowState.Normal);
            main.Close();
        }
    }

    [Fact]
    public void AboutOpensTheAboutDialog()
    {
        using (Ui ui = new Ui())
        {
            MainForm main = ui.Start(Ui.Connect());
            bool shown = false;
            // The handler records that AboutDialog2 appeared and closes it with OK.
            ui.On<AboutDialog2>(form => { shown = true; form.DialogResult = DialogResult.OK; });
            Ui.Call(main, "tsAbout_Click", null, EventArgs.Empty);
            Assert.True(shown);
        }
    }

    [Fact]
    public void AMadeUpLicenceKeyIsRefusedAndTheProgramStaysATrial()
    {
        try
        {
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start(Ui.Connect());
                string title = main.Text;
                ui.On<AgreementForm>(form =>
                {
                    // The handler picks the second option, types the key and presses the second
                    // button.
                    Ui.Get<RadioButton>(form, "radioButton2").Checked = true;
                    Ui.Get<TextBox>(form, "textBox1").Text = "0A1B2C3D4E5F";
                    Ui.Get<Button>(form, "button2").PerformClick();
                });
                Ui.Call(main, "tsPB_Click", null, EventArgs.Empty);
                // The key is written at the start of the licence file, yet the mode stays Trial
                // and the title is unchanged.
                Assert.StartsWith("0A1B2C3D4E5F", File.ReadAllText(LicenseValidator.LicenseFilePath));
                Assert.Equal(AppMode.Trial, SqlHelpers.RootNode);
                Assert.Equal(title, main.Text);
            }
        }
        finally
        {
            // Deleting the licence file lets later tests start without a key.
            File.Delete(LicenseValidator.LicenseFilePath);
        }
    }
}
