using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class DataGeneratorPanel3
{
    private void InitializeComponent()
    {
        this.components = new Container();
        this.leftPanel = new Panel();
        this.panel5 = new Panel();
        this.label1 = new Label();
        this.pathTextBox = new TextBox();
        this.browseButton = new EllipsisButton();
        this.runButton = new Button();
        this.panel6 = new Panel();
        this.checkBox1 = new CheckBox();
        this.checkBox2 = new CheckBox();
        this.checkBox3 = new CheckBox();
        this.checkBox4 = new CheckBox();
        this.checkBox5 = new CheckBox();
        this.checkBox6 = new CheckBox();
        this.checkBox7 = new CheckBox();
        this.checkBox8 = new CheckBox();
        this.checkBox9 = new CheckBox();
        this.checkBox10 = new CheckBox();
        this.checkBox11 = new CheckBox();
        this.checkBox12 = new CheckBox();
        this.checkBox13 = new CheckBox();
        this.checkBox14 = new CheckBox();
        this.checkBox15 = new CheckBox();
        this.panel7 = new Panel();
        this.panel9 = new Panel();
        this.checkBox16 = new CheckBox();
        this.panel8 = new Panel();
        this.objectsListBox = new GrayedCheckedListBox();
        this.splitter1 = new Splitter();
        this.panel1 = new Panel();
        this.panel2 = new Panel();
        this.titleLabel = new Label();
        this.itemsListView = new ListView();
        this.columnHeader1 = new ColumnHeader();
        this.columnHeader2 = new ColumnHeader();
        this.columnHeader3 = new ColumnHeader();
        this.columnHeader4 = new ColumnHeader();
        this.imageList = new ImageList(this.components);
        this.splitter2 = new Splitter();
        this.panel3 = new Panel();
        this.previewBrowser = new WebBrowser();
        this.panel4 = new Panel();
        this.progressBar = new ProgressBar();
        this.progressLabel = new Label();
        this.statusLabel = new Label();
        this.leftPanel.SuspendLayout();
        this.panel5.SuspendLayout();
        this.panel6.SuspendLayout();
        this.panel7.SuspendLayout();
        this.panel8.SuspendLayout();
        this.panel9.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel3.SuspendLayout();
        this.panel4.SuspendLayout();
        this.SuspendLayout();
        // leftPanel: search text, options, databases
        this.leftPanel.Controls.Add(this.panel7);
        this.leftPanel.Controls.Add(this.panel6);
        this.leftPanel.Controls.Add(this.panel5);
        this.leftPanel.Dock = DockStyle.Left;
        this.leftPanel.Name = "leftPanel";
        this.leftPanel.Size = new Size(280, 500);
        this.panel5.Controls.Add(this.label1);
        this.panel5.Controls.Add(this.pathTextBox);
        this.panel5.Controls.Add(this.browseButton);
        this.panel5.Controls.Add(this.runButton);
        this.panel5.Dock = DockStyle.Top;
        this.panel5.Name = "panel5";
        this.panel5.Size = new Size(280, 86);
        this.label1.AutoSize = true;
        this.label1.Location = new Point(6, 8);
        this.label1.Name = "label1";
        this.label1.Text = "Search for:";
        this.pathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.pathTextBox.Location = new Point(6, 26);
        this.pathTextBox.Name = "pathTextBox";
        this.pathTextBox.Size = new Size(232, 20);
        this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.browseButton.Location = new Point(242, 25);
        this.browseButton.Name = "browseButton";
        this.browseButton.Size = new Size(32, 22);
        this.browseButton.SetToolTip("Names are matched ignoring case: the whole name with Exact match, else any part of it.");
        this.runButton.Location = new Point(6, 54);
        this.runButton.Name = "runButton";
        this.runButton.Size = new Size(100, 26);
        this.runButton.Text = "Search";
        this.runButton.UseVisualStyleBackColor = true;
        this.runButton.Click += new EventHandler(this.runButton_Click);
        // panel6: the 13 kinds, exact match, system objects
        this.panel6.Controls.AddRange(new Control[] { this.checkBox1, this.checkBox4, this.checkBox2, this.checkBox3, this.checkBox7, this.checkBox8, this.checkBox9, this.checkBox5, this.checkBox6, this.checkBox10, this.checkBox11, this.checkBox12, this.checkBox13, this.checkBox14, this.checkBox15 });
        this.panel6.Dock = DockStyle.Top;
        this.panel6.Name = "panel6";
        this.panel6.Size = new Size(280, 196);
        this.SetOption(this.checkBox1, "checkBox1", "Tables", 6, 4);
        this.SetOption(this.checkBox4, "checkBox4", "Columns", 6, 24);
        this.SetOption(this.checkBox2, "checkBox2", "Views", 6, 44);
        this.SetOption(this.checkBox3, "checkBox3", "Stored procedures", 6, 64);
        this.SetOption(this.checkBox7, "checkBox7", "Functions", 6, 84);
        this.SetOption(this.checkBox8, "checkBox8", "Table triggers", 6, 104);
        this.SetOption(this.checkBox9, "checkBox9", "Database triggers", 6, 124);
        this.SetOption(this.checkBox5, "checkBox5", "Table content", 150, 4);
        this.SetOption(this.checkBox6, "checkBox6", "User-defined types", 150, 24);
        this.SetOption(this.checkBox10, "checkBox10", "Database users", 150, 44);
        this.SetOption(this.checkBox11, "checkBox11", "Database roles", 150, 64);
        this.SetOption(this.checkBox12, "checkBox12", "Server logins", 150, 84);
        this.SetOption(this.checkBox13, "checkBox13", "Server roles", 150, 104);
        this.SetOption(this.checkBox14, "checkBox14", "Exact match", 6, 152);
        this.SetOption(this.checkBox15, "checkBox15", "Include system objects", 6, 172);
        // panel7: the databases to search
        this.panel7.Controls.Add(this.panel8);
        this.panel7.Controls.Add(this.panel9);
        this.panel7.Dock = DockStyle.Fill;
        this.panel7.Name = "panel7";
        this.panel9.Controls.Add(this.checkBox16);
        this.panel9.Dock = DockStyle.Top;
        this.panel9.Name = "panel9";
        this.panel9.Size = new Size(280, 24);
        this.SetOption(this.checkBox16, "checkBox16", "All databases", 6, 4);
        this.checkBox16.CheckedChanged += new EventHandler(this.checkBox16_CheckedChanged);
        this.panel8.Controls.Add(this.objectsListBox);
        this.panel8.Dock = DockStyle.Fill;
        this.panel8.Name = "panel8";
        this.panel8.Padding = new Padding(4);
        this.objectsListBox.CheckOnClick = true;
        this.objectsListBox.Dock = DockStyle.Fill;
        this.objectsListBox.FormattingEnabled = true;
        this.objectsListBox.Name = "objectsListBox";
        this.splitter1.Dock = DockStyle.Left;
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new Size(4, 500);
        this.splitter1.TabStop = false;
        // panel1: results, preview, progress
        this.panel1.Controls.Add(this.panel3);
        this.panel1.Controls.Add(this.splitter2);
        this.panel1.Controls.Add(this.itemsListView);
        this.panel1.Controls.Add(this.panel2);
        this.panel1.Controls.Add(this.panel4);
        this.panel1.Dock = DockStyle.Fill;
        this.panel1.Name = "panel1";
        this.panel2.Controls.Add(this.titleLabel);
        this.panel2.Dock = DockStyle.Top;
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(516, 24);
        this.titleLabel.AutoSize = true;
        this.titleLabel.Location = new Point(4, 6);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Text = "Objects found";
        this.itemsListView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4 });
        this.itemsListView.Dock = DockStyle.Top;
        this.itemsListView.FullRowSelect = true;
        this.itemsListView.HideSelection = false;
        this.itemsListView.Name = "itemsListView";
        this.itemsListView.Size = new Size(516, 250);
        this.itemsListView.SmallImageList = this.imageList;
        this.itemsListView.View = View.Details;
        this.itemsListView.SelectedIndexChanged += new EventHandler(this.itemsListView_SelectedIndexChanged);
        this.columnHeader1.Text = "Object";
        this.columnHeader2.Text = "Kind";
        this.columnHeader3.Text = "Database";
        this.columnHeader4.Text = "Table";
        this.imageList.ColorDepth = ColorDepth.Depth32Bit;
        this.imageList.ImageSize = new Size(16, 16);
        this.splitter2.Dock = DockStyle.Top;
        this.splitter2.Name = "splitter2";
        this.splitter2.Size = new Size(516, 4);
        this.splitter2.TabStop = false;
        this.panel3.Controls.Add(this.previewBrowser);
        this.panel3.Dock = DockStyle.Fill;
        this.panel3.Name = "panel3";
        this.previewBrowser.AllowWebBrowserDrop = false;
        this.previewBrowser.Dock = DockStyle.Fill;
        this.previewBrowser.MinimumSize = new Size(20, 20);
        this.previewBrowser.Name = "previewBrowser";
        this.panel4.Controls.Add(this.progressBar);
        this.panel4.Controls.Add(this.progressLabel);
        this.panel4.Controls.Add(this.statusLabel);
        this.panel4.Dock = DockStyle.Bottom;
        this.panel4.Name = "panel4";
        this.panel4.Size = new Size(516, 28);
        this.progressBar.Location = new Point(4, 5);
        this.progressBar.Name = "progressBar";
        this.progressBar.Size = new Size(150, 18);
        this.progressLabel.AutoSize = true;
        this.progressLabel.Location = new Point(160, 8);
        this.progressLabel.Name = "progressLabel";
        this.statusLabel.AutoSize = true;
        this.statusLabel.Location = new Point(260, 8);
        this.statusLabel.Name = "statusLabel";
        // DataGeneratorPanel3
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.splitter1);
        this.Controls.Add(this.leftPanel);
        this.Name = "DataGeneratorPanel3";
        this.Size = new Size(800, 500);
        this.leftPanel.ResumeLayout(false);
        this.panel5.ResumeLayout(false);
        this.panel5.PerformLayout();
        this.panel6.ResumeLayout(false);
        this.panel6.PerformLayout();
        this.panel7.ResumeLayout(false);
        this.panel8.ResumeLayout(false);
        this.panel9.ResumeLayout(false);
        this.panel9.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.panel3.ResumeLayout(false);
        this.panel4.ResumeLayout(false);
        this.panel4.PerformLayout();
        this.ResumeLayout(false);
    }

    private void SetOption(CheckBox box, string name, string text, int x, int y)
    {
        box.AutoSize = true;
        box.Location = new Point(x, y);
        box.Name = name;
        box.Text = text;
        box.UseVisualStyleBackColor = true;
    }

    #region IDataGeneratorView Members

    public string ToolStripBtnText()
    {
        return this.Name;
    }

    public void ToolStripBtnText(string tag)
    {
        this.Name = tag;
    }

    public void IsSelected(bool selected)
    {
        this.Dock = DockStyle.Fill;
        this.Visible = selected;
    }

    public void ReloadDatabases()
    {
        this.objectsListBox.Items.Clear();
        foreach (string databaseName in SqlHelpers.MessageLog)
        {
            this.objectsListBox.Items.Add(databaseName);
        }
    }

    /// <summary>
    /// Writes the keys the constructor reads. checkBox7 has no key of its own: it starts from checkBox3's.
    /// </summary>
    public void CloseContext()
    {
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902661955), this.checkBox1.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902661984), this.checkBox4.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660236), this.checkBox3.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660265), this.checkBox2.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660308), this.checkBox6.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660339), this.checkBox5.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660113), this.checkBox15.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660145), this.checkBox14.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660180), this.checkBox13.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660223), this.checkBox12.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660506), this.checkBox10.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660539), this.checkBox11.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660571), this.itemsListView.Columns[0].Width.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660594), this.itemsListView.Columns[1].Width.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660383), this.itemsListView.Columns[2].Width.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660412), this.itemsListView.Columns[3].Width.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660441), this.checkBox8.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660476), this.checkBox9.Checked.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660763), this.leftPanel.Width.ToString());
        SQLDog.Global.MySettings.SetValue(ResourceStrings.aek(902660778), this.itemsListView.Height.ToString());
    }

    #endregion

    private void checkBox16_CheckedChanged(object sender, EventArgs e)
    {
        for (int i = 0; i < this.objectsListBox.Items.Count; i++)
        {
            this.objectsListBox.SetItemChecked(i, this.checkBox16.Checked);
        }
    }

    /// <summary>
    /// Starts a search, or cancels the running one. The options are read here, on the UI thread,
    /// in the order worker_DoWork uses them.
    /// </summary>
    private void runButton_Click(object sender, EventArgs e)
    {
        if (this.worker.IsBusy)
        {
            this.worker.CancelAsync();
            return;
        }
        if (this.pathTextBox.Text.Trim() == string.Empty)
        {
            SqlHelpers.ShowInfo("Enter the text to search for.");
            return;
        }
        List<string> databases = new List<string>();
        foreach (object database in this.objectsListBox.CheckedItems)
        {
            databases.Add(database.ToString());
        }
        bool[] options = { this.checkBox1.Checked, this.checkBox4.Checked, this.checkBox5.Checked, this.checkBox2.Checked, this.checkBox3.Checked, this.checkBox7.Checked, this.checkBox8.Checked, this.checkBox9.Checked, this.checkBox6.Checked, this.checkBox10.Checked, this.checkBox11.Checked, this.checkBox12.Checked, this.checkBox13.Checked, this.checkBox14.Checked, this.checkBox15.Checked };
        this.itemsListView.Items.Clear();
        this.previewBrowser.DocumentText = string.Empty;
        this.progressCount = 0;
        this.progressBar.Value = 0;
        this.statusLabel.Text = "Searching...";
        this.runButton.Text = "Cancel";
        this.worker.RunWorkerAsync(new object[] { this.pathTextBox.Text.Trim(), databases, options });
    }

    /// <summary>
    /// Options 0-10 enable the per-database searches in the order of the array below, 11 and 12
    /// the server logins and roles; 13 is exact match, 14 include system objects.
    /// </summary>
    private void worker_DoWork(object sender, DoWorkEventArgs e)
    {
        object[] arguments = (object[])e.Argument;
        string text = (string)arguments[0];
        List<string> databases = (List<string>)arguments[1];
        bool[] options = (bool[])arguments[2];
        Func<string, string, bool, bool, bool, List<ErrorInfo>>[] searches = { DatabaseSearcher.SearchTableNames, DatabaseSearcher.SearchColumnNames, DatabaseSearcher.SearchTableContent, DatabaseSearcher.SearchViews, DatabaseSearcher.SearchStoredProcedures, DatabaseSearcher.SearchUserDefinedFunctions, DatabaseSearcher.SearchTableTriggers, DatabaseSearcher.SearchDatabaseTriggers, DatabaseSearcher.SearchUserDefinedTypes, DatabaseSearcher.SearchDatabaseUsers, DatabaseSearcher.SearchDatabaseRoles };
        int steps = databases.Count * searches.Length + 2;
        int step = 0;
        foreach (string database in databases)
        {
            for (int i = 0; i < searches.Length; i++)
            {
                if (this.worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                this.worker.ReportProgress(++step * 100 / steps, searches[i](text, database, options[13], options[14], options[i]));
            }
        }
        if (this.worker.CancellationPending)
        {
            e.Cancel = true;
            return;
        }
        this.worker.ReportProgress(++step * 100 / steps, DatabaseSearcher.SearchServerLogins(text, options[13], options[14], options[11]));
        this.worker.ReportProgress(100, DatabaseSearcher.SearchServerRoles(text, options[13], options[14], options[12]));
    }

    private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        foreach (ErrorInfo info in (List<ErrorInfo>)e.UserState)
        {
            ListViewItem item = new ListViewItem(new string[] { info.GetObjectName(), info.GetKind().ToString(), info.GetDatabaseName(), info.GetSchemaName() }, info.GetOrdinal());
            item.Tag = info;
            this.itemsListView.Items.Add(item);
            this.progressCount++;
        }
        this.progressBar.Value = e.ProgressPercentage;
        this.progressLabel.Text = this.progressCount.ToString() + " found";
    }

    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        this.runButton.Text = "Search";
        this.progressBar.Value = 0;
        this.progressLabel.Text = string.Empty;
        int errors = 0;
        foreach (ListViewItem item in this.itemsListView.Items)
        {
            if (((ErrorInfo)item.Tag).GetKind() <= ErrorInfo.ObjectKind.ErrorServerRole)
            {
                errors++;
            }
        }
        this.statusLabel.Text = string.Format(e.Cancelled ? "Search cancelled: {0} found, {1} errors" : "{0} found, {1} errors", this.progressCount - errors, errors);
        if (e.Error != null)
        {
            SqlHelpers.ShowError(e.Error.Message);
        }
    }

    private void itemsListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.itemsListView.SelectedItems.Count > 0)
        {
            this.previewBrowser.DocumentText = ((ErrorInfo)this.itemsListView.SelectedItems[0].Tag).GetMessage();
        }
    }
}
