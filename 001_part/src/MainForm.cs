/*
 * Hosts the main window: the constructor adjusts the title and menus to the licence mode, then
 * InitializeForm shows the window and opens the server connection dialog before the constructor
 * returns. Workspace views are created on first use by SetDefaultWorkspace, kept in WorkSpaces and
 * placed in the fill panel, with at most one selected at a time. Connecting or refreshing reloads
 * the database name list through LoadDatabases and then asks each workspace to reload. The
 * workspace buttons stay disabled until a connection yields a primary server. Closing saves the
 * window state and closes every workspace context before the settings are written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Microsoft.SqlServer.Management.Smo;

/// <summary>
/// Main form
/// </summary>
public sealed partial class MainForm : Form
{

    #region Instance fields

    /// <summary>
    /// Holds at most one workspace per tag, matched through ToolStripBtnText; each entry is also a
    /// child control of pnlDBCompare, so both collections grow together.
    /// </summary>
    List<IDataGeneratorView> WorkSpaces = new List<IDataGeneratorView>();

    bool exitProgram = false;

    private bool _doubleEvent = true;

    #endregion


    #region Instance constructors

    public MainForm()
    {
        InitializeComponent();

        // Must be set before SetDefaultWorkspace runs, because that method switches the wait
        // cursor through SqlHelpers.ParentForm.
        SqlHelpers.ParentForm = this;

        switch (SqlHelpers.RootNode)
        {
            // Registered mode hides the licence and update-check menu items and their separator,
            // the same changes tsPB_Click makes after a successful registration.
            case AppMode.Registered:
                this.Text = this.Text + " - Database";
                pnlOptions.Visible = false;
                tsPB.Visible = false;
                tsHelp.Visible = false;
                tsPF.Visible = false;
                break;

            case AppMode.Trial:
                pnlOptions.Visible = false;
                this.Text = this.Text + " - Git";
                // Trial mode opens the workspace named by the saved setting before InitializeForm
                // adds the AllObjects one.
                SetDefaultWorkspace(SqlHelpers.GetSavedBoolSetting());
                break;
        }

        InitializeForm();
    }


    #endregion
    #region Instance methods

    /// <summary>
    /// Lets every workspace reload after a new connection.
    /// </summary>
    private void NotifyWorkspaces()
    {
        foreach (var workspace in WorkSpaces)
        {
            workspace.ReloadDatabases();
        }
    }

    /// <summary>
    /// Selects the workspace whose tag equals pointType and deselects every other one. If none
    /// matches, it builds the view for that tag, stores the tag on it, loads databases when a
    /// primary server exists, and adds it selected. For example, choosing Tables the first time
    /// creates a SchemaComparer, and choosing it again only reselects it. An unknown tag leaves
    /// every existing workspace deselected. The cursor is reset to Default on every path.
    /// </summary>
    private void SetDefaultWorkspace(string pointType)
    {
        SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;

        bool result = false;

        foreach (var workspace in WorkSpaces)
        {
            if (workspace.ToolStripBtnText() == pointType)
            {
                result = true;
                workspace.IsSelected(true);

            }
            else
            {
                workspace.IsSelected(false);
            }
        }

        // Create default workspace.
        if (!result)
        {
            IDataGeneratorView wsp = null;

            switch (pointType)
            {
                case "AllObjects":
                    wsp = new DataGeneratorPanel3();
                    break;

                case "Procedures":
                    wsp = new DataGeneratorPanel2();
                    break;

                case "Functions":
                    wsp = new DatabaseBackupControl();
                    break;

                case "Tables":
                    wsp = new SchemaComparer();
                    break;

                case "DBs":
                    wsp = new DatabaseScriptControl();
                    break;

                case "Schema":
                    wsp = new SearchResultsView();
                    break;

                case "Views":
                    wsp = new DataGeneratorPanel();
                    break;

                default:
                    // The merge and connect buttons name no workspace, so none is made.
                    SqlHelpers.ParentForm.Cursor = Cursors.Default;
                    return;
            }

            wsp.ToolStripBtnText(pointType);

            // A view made before any connection skips the reload; ConnectToServer reaches it later
            // through NotifyWorkspaces.
            if (SqlHelpers.GetPrimaryServer() != null)
                wsp.ReloadDatabases();

            wsp.IsSelected(true);
            WorkSpaces.Add(wsp);
            // The cast requires every view type created above to be a UserControl.
            this.pnlDBCompare.Controls.Add((UserControl)wsp);
        }

        SqlHelpers.ParentForm.Cursor = Cursors.Default;
        Application.DoEvents();
    }


    public void TraceAction(string action)
    {
    }


    /// <summary>
    /// Checks the update server for a newer version.
    /// </summary>
    private bool UpdateCheck(bool checkNow)
    {
        // Returns true when a differing version was found or the check threw, and false when the
        // versions match, the mode is not Trial or checkNow is false; tsHelp_Click reports only
        // the false case.
        bool result = false;

        if (SqlHelpers.RootNode == AppMode.Trial)
        {
            if (checkNow)
            {
                try
                {
                    WebRequest request = WebRequest.Create(SqlHelpers.DefaultText + "version.xml");
                    request.Proxy = WebRequest.DefaultWebProxy;
                    request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    // Milliseconds, so an unreachable server fails after two seconds and lands in
                    // the catch.
                    request.Timeout = 2000;
                    XmlTextReader reader = new XmlTextReader(request.GetResponse().GetResponseStream());
                    reader.XmlResolver = null;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(reader);
                    // Closing the reader closes the response, so that later checks get a connection.
                    reader.Close();
                    // The second top-level node must have at least three children whose last child
                    // text gives, in order, the published version, the optional flag and the
                    // required flag; any other shape throws and is reported as a failed check.
                    string version = doc.ChildNodes[1].ChildNodes[0].LastChild.Value;
                    string optional = doc.ChildNodes[1].ChildNodes[1].LastChild.Value;
                    string required = doc.ChildNodes[1].ChildNodes[2].LastChild.Value;

                    // Plain string inequality, so any differing version, older or newer, counts as
                    // an update.
                    if (SqlHelpers.GetAppVersion() != version)
                    {
                        result = true;
                        DisplayDefaults.UpdateAvailable = true;
                        Activate();
                        Application.DoEvents();

                        // When required is "1" the user is asked: OK starts Updater.exe from the
                        // working directory with argument 1 and exits, while Cancel shows the
                        // notice only if optional is also "1".
                        if (required == "1")
                        {
                            string message = "A new version is available. Do you want to update now?";

                            if (MessageBox.Show(message, "Update", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                if (File.Exists("Updater.exe"))
                                {
                                    System.Diagnostics.Process.Start("Updater.exe", "1");
                                    Application.Exit();
                                }
                                else
                                {
                                    new AboutForm("The updater could not be found.").ShowDialog();

                                    if (SqlHelpers.RootNode == AppMode.Trial)
                                        Application.Exit();
                                }
                            }
                            else if (optional == "1")
                            {
                                new AboutForm("A new version is available.").ShowDialog();
                            }
                        }
                        else
                        {
                            new AboutForm("A new version is available.").ShowDialog();
                        }
                    }
                }
                catch (Exception)
                {
                    result = true;
                    new AboutForm("Unable to check for updates.").ShowDialog();
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Finishes setup in a fixed order: copies the first filter item onto the drop-down button,
    /// restores the window state, creates the AllObjects workspace, disables the workspace buttons,
    /// shows the window and then opens the connection dialog.
    /// </summary>
    private void InitializeForm()
    {
        Application.DoEvents();
        Application.DoEvents();


        this.tsPP.Text = tsPP.DropDownItems[0].Text;
        this.tsPP.Image = tsPP.DropDownItems[0].Image;

        this.MinimumSize = new System.Drawing.Size(210, 140);
        this.DoubleBuffered = true;

        SqlHelpers.SetMainForm(this);
        this.FormClosing += new FormClosingEventHandler(frmMain_FormClosing);
        // The window state is restored from the saved string; "Normal" until one is saved.
        this.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), Convert.ToString(SQLDog.Global.MySettings.GetValue("frmSQLDog", "Normal", typeof(string))));

        SetDefaultWorkspace("AllObjects");

        // These stay disabled until ConnectToServer finds a primary server.
        this.tsPP.Enabled = false;
        this.tsMerge.Enabled = false;
        this.tsPlay.Enabled = false;
        this.tsSelect.Enabled = false;


        Application.DoEvents();

        this.tsMain.Enabled = true;
        // The window is shown before ConnectToServer so the modal connection dialog appears over
        // it.
        base.Show();
        Application.DoEvents();

        this._doubleEvent = false;
        Application.DoEvents();

        ConnectToServer();
    }


    private int GetCompProperties(string v, string st)
    {
        int result = -1;

        try
        {
            int nPos1 = v.IndexOf(st);
            int nPos2 = v.IndexOf(".", nPos1 + st.Length + 2);
            string s0 = v.Substring(nPos1 + st.Length + 2, nPos2 - nPos1 - st.Length - 2);
            result = Convert.ToInt32(s0);
        }
        catch { }

        return result;
    }

    /// <summary>
    /// WindowState is stored as its enum name, for example Maximized, which InitializeForm parses
    /// back on the next start; the settings are written only after every workspace context is
    /// closed.
    /// </summary>
    private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        SQLDog.Global.MySettings.SetValue("frmSQLDog", this.WindowState.ToString());

        foreach (var workspace in WorkSpaces)
        {
            workspace.CloseContext();
        }

        SQLDog.Global.MySettings.Save();
    }


    /// <summary>
    /// Reads the user databases of the connected server.
    /// </summary>
    private void LoadDatabases()
    {
        // The list is cleared first so it holds only names from this load; system databases appear
        // in the status text but are not added.
        SqlHelpers.MessageLog.Clear();
        SqlHelpers.ConnectToPrimaryServer();
        DatabaseCollection databases = SqlHelpers.GetPrimaryServer().Databases;

        foreach (Database database in databases)
        {
            tsStatus.Text = "Loading database " + database.Name + "...";
            // Pumps messages so each status update paints while the databases are enumerated.
            Application.DoEvents();

            if (!database.IsSystemObject)
                SqlHelpers.MessageLog.Add(database.Name);
        }
    }


    /// <summary>
    /// Opens the connection dialog; Cancel returns with buttons and workspaces unchanged. On OK it
    /// loads the databases, then lets each workspace reload, and shows the server instance in the
    /// status bar.
    /// </summary>
    internal void ConnectToServer()
    {
        ServerConnectionForm connectionForm = new ServerConnectionForm(1);

        if (connectionForm.ShowDialog() == DialogResult.OK)
        {
            SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            LoadDatabases();
            NotifyWorkspaces();
            Application.DoEvents();

            tsStatus.Text = string.Format("Connect server: {0}", SqlHelpers.GetPrimaryServer().ConnectionContext.ServerInstance);
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
            Application.DoEvents();
        }
        else
        {
            return;
        }

        // If no primary server exists after connecting, the buttons are disabled and the
        // AllObjects workspace is reselected.
        if (SqlHelpers.GetPrimaryServer() != null)
        {
            tsPP.Enabled = true;
            tsMerge.Enabled = true;
            tsPlay.Enabled = true;
            tsSelect.Enabled = true;
        }
        else
        {
            tsPP.Enabled = false;
            tsMerge.Enabled = false;
            tsPlay.Enabled = false;
            tsSelect.Enabled = false;
            SetDefaultWorkspace("AllObjects");
        }
        Application.DoEvents();
    }


    private void tsUpdate_Click(object sender, EventArgs e)
    {
        ConnectToServer();
    }

    private void tsPlay_Click(object sender, EventArgs e)
    {
        TraceAction("Play");
        SetDefaultWorkspace("Schema");
        Application.DoEvents();
    }

    private void tsAbout_Click(object sender, EventArgs e)
    {
        AboutDialog2 aboutDialog = new AboutDialog2(false);
        aboutDialog.ShowDialog();
    }

    /// <summary>
    /// Refresh
    /// </summary>
    private void tsSelect_Click(object sender, EventArgs e)
    {
        TraceAction("Select");

        SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;
        System.Windows.Forms.Application.DoEvents();

        // A false result stops here with the cursor restored and nothing reloaded.
        if (!SqlHelpers.RefreshServer())
        {
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
            return;
        }

        try
        {
            System.Windows.Forms.Application.DoEvents();

            LoadDatabases();
            NotifyWorkspaces();

            tsStatus.Text = string.Format("Connect server: {0}", SqlHelpers.GetPrimaryServer().ConnectionContext.ServerInstance);
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
        }
        catch (Exception ex)
        {
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
            SqlHelpers.ShowError(ex.Message);
        }
    }


    private void tsPP_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        TraceAction("Object");
        tsPP.Text = e.ClickedItem.Text;
        tsPP.Image = e.ClickedItem.Image;
        // The item's Tag, not its text, picks the workspace; the item labelled Workspace, for
        // instance, carries the tag DBs.
        SetDefaultWorkspace(e.ClickedItem.Tag.ToString());
        Application.DoEvents();
    }


    /// <summary>
    /// Applies only when a drag ends: a window left smaller than 1000 by 700 is grown back, while
    /// MinimumSize limits only the drag itself.
    /// </summary>
    private void frmMain_ResizeEnd(object sender, EventArgs e)
    {
        if (this.Width < 1000)
            this.Width = 1000;

        if (this.Height < 700)
            this.Height = 700;
    }


    private void lnkHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        System.Diagnostics.Process.Start("http://www.obredex.example");
    }

    /// <summary>
    /// Checks for a new version
    /// </summary>
    private void tsHelp_Click(object sender, EventArgs e)
    {
        Application.DoEvents();

        if (SqlHelpers.RootNode == AppMode.Trial && !this.UpdateCheck(true))
        {
            SqlHelpers.ShowInfo("Sudden sdisplay window activitatit!");
        }
    }

    private void tsMerge_Click(object sender, EventArgs e)
    {
        TraceAction("Merge");
        // MergeUpdate matches no view type, so every workspace is deselected and nothing new is
        // shown.
        SetDefaultWorkspace("MergeUpdate");
    }

    public void SetStatusText(string v)
    {
        tsStatus.Text = v;
    }

    /// <summary>
    /// Registers the license
    /// </summary>
    private void tsPB_Click(object sender, EventArgs e)
    {
        AgreementForm agreementForm = new AgreementForm(StartupMode.Register);

        if (agreementForm.ShowDialog() == DialogResult.OK)
        {
            Application.DoEvents();
            LicenseValidator.LoadLicense();

            if (LicenseValidator.VerifyLicense())
            {
                // Only a licence that verifies switches the mode to Registered and hides the
                // trial-only items and panel.
                SqlHelpers.RootNode = AppMode.Registered;
                tsPB.Visible = false;
                tsHelp.Visible = false;
                tsPF.Visible = false;
                this.Text = this.Text + " - Database";
                pnlOptions.Visible = false;
            }
        }
    }

    private void tsConn_Click(object sender, EventArgs e)
    {
        TraceAction("Connect");
        SetDefaultWorkspace("Data");
    }

    /// <summary>
    /// Exit the program
    /// </summary>
    private void frmMain_Activated(object sender, EventArgs e)
    {
        Application.DoEvents();

        // The flag is checked on each activation, so the exit happens the next time the window
        // gains focus.
        if (exitProgram == true)
            Application.Exit();
    }


    /// <summary>
    /// Disposes the component container, if there is one, before the base form cleanup.
    /// </summary>
    protected override void Dispose(bool mDisposing)
    {
        if (mDisposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(mDisposing);
    }

    #endregion
}
