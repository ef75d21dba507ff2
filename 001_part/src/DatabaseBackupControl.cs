/*
 * Backs up SQL Server databases through SMO, or copies one database under a new name, and logs
 * each step to the read-only text box. Database names come from ReloadDatabases into the checked
 * list, and the two radio buttons switch between the backup panel and the copy panel. Backup mode
 * runs BackupDatabase for every checked name and can zip each result. Copy mode makes an
 * uncompressed temporary backup with BackupDatabase and then restores it with RestoreDatabase.
 * Progress from SMO and from the zip loop goes through the same bar and label, kept painted with
 * Application.DoEvents.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.SqlServer.Management.Smo;
using SQLDog;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Implements IDataGeneratorView: the host names the view through ControlName and shows or hides it
/// through ShowPanel and IsSelected, and calls CloseContext to save the three settings the
/// constructor reads.
/// </summary>
public sealed class DatabaseBackupControl : UserControl, IDataGeneratorView
{
    private IContainer components;
    private Panel pMain;
    private Panel pWork;
    private ProgressBar pbPer;
    private Label label3;
    private ImageList imageList1;
    private Panel panel6;
    private Splitter splitter2;
    private Panel panel8;
    private RichTextBox tbOut;
    private Panel panel13;
    private Panel panel14;
    private TextBox dbSource;
    private Button button1;
    private CheckBox chkbLzma;
    private Label label9;
    /// <summary>
    /// Holds the database names from ReloadDatabases; the checked items are the input for both
    /// modes.
    /// </summary>
    private GrayedCheckedListBox imageListfile;
    private Panel panel12;
    private CheckBox chkAll;
    private Label label1;
    private Label label2;
    private RadioButton radioQuick;
    private RadioButton radioNormal;
    private Label label8;
    private Label label17;
    private Label label16;
    private TextBox tbTempPath;
    private TextBox DataPath;
    /// <summary>
    /// In copy mode this box holds the new database name that imageListfile_ItemCheck proposes and
    /// button2_Click restores into.
    /// </summary>
    private TextBox LogPath;
    private Button button2;
    private Panel panel16;
    private Panel panel17;

    public DatabaseBackupControl()
    {
        this.InitializeComponent();
        this.pWork.Visible = false;
        // Settings are read with defaults (width 200, empty source, compression on), so a first
        // run works without stored values; CloseContext writes the same keys back as strings.
        this.panel8.Width = Convert.ToInt32(SQLDog.Global.MySettings.GetValue("捤蓸链膵", 200, typeof(int)));
        this.dbSource.Text = Convert.ToString(SQLDog.Global.MySettings.GetValue("椷瞏窬嗴", string.Empty, typeof(string)));
        this.chkbLzma.Checked = Convert.ToBoolean(SQLDog.Global.MySettings.GetValue("捤赙酭阢嗴", true, typeof(bool)));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DatabaseBackupControl));
        this.pMain = new Panel();
        this.pWork = new Panel();
        this.pbPer = new ProgressBar();
        this.label3 = new Label();
        this.imageList1 = new ImageList(this.components);
        this.panel6 = new Panel();
        this.tbOut = new RichTextBox();
        this.splitter2 = new Splitter();
        this.panel8 = new Panel();
        this.imageListfile = new GrayedCheckedListBox();
        this.panel12 = new Panel();
        this.chkAll = new CheckBox();
        this.panel13 = new Panel();
        this.panel14 = new Panel();
        this.panel16 = new Panel();
        this.label1 = new Label();
        this.label9 = new Label();
        this.chkbLzma = new CheckBox();
        this.button1 = new Button();
        this.dbSource = new TextBox();
        this.label2 = new Label();
        this.panel17 = new Panel();
        this.label8 = new Label();
        this.button2 = new Button();
        this.label16 = new Label();
        this.tbTempPath = new TextBox();
        this.label17 = new Label();
        this.DataPath = new TextBox();
        this.LogPath = new TextBox();
        this.radioNormal = new RadioButton();
        this.radioQuick = new RadioButton();
        this.pMain.SuspendLayout();
        this.pWork.SuspendLayout();
        this.panel6.SuspendLayout();
        this.panel8.SuspendLayout();
        this.panel12.SuspendLayout();
        this.panel14.SuspendLayout();
        this.panel16.SuspendLayout();
        this.panel17.SuspendLayout();
        this.SuspendLayout();
        this.pMain.BackColor = Color.WhiteSmoke;
        this.pMain.Controls.Add(this.pWork);
        this.pMain.Dock = DockStyle.Bottom;
        this.pMain.Location = new Point(214, 439);
        this.pMain.Name = "pMain";
        this.pMain.Size = new Size(769, 28);
        this.pMain.TabIndex = 0x2f;
        this.pWork.Controls.Add(this.pbPer);
        this.pWork.Controls.Add(this.label3);
        this.pWork.Location = new Point(6, 6);
        this.pWork.Name = "pWork";
        this.pWork.Size = new Size(0x1c3, 15);
        this.pWork.TabIndex = 4;
        this.pbPer.Dock = DockStyle.Left;
        this.pbPer.Location = new Point(0x21, 0);
        this.pbPer.Name = "pbPer";
        this.pbPer.Size = new Size(210, 15);
        this.pbPer.TabIndex = 2;
        this.label3.AutoSize = true;
        this.label3.Dock = DockStyle.Left;
        this.label3.Location = new Point(0, 0);
        this.label3.Name = "label3";
        this.label3.Size = new Size(0x21, 13);
        this.label3.TabIndex = 3;
        this.label3.Text = "進度：";
        this.imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
        this.imageList1.TransparentColor = Color.Transparent;
        this.imageList1.Images.SetKeyName(0, "11.JPG");
        this.imageList1.Images.SetKeyName(1, "21.gif");
        this.panel6.Controls.Add(this.tbOut);
        this.panel6.Controls.Add(this.pMain);
        this.panel6.Controls.Add(this.splitter2);
        this.panel6.Controls.Add(this.panel8);
        this.panel6.Dock = DockStyle.Fill;
        this.panel6.Location = new Point(3, 139);
        this.panel6.Name = "panel6";
        this.panel6.Size = new Size(983, 467);
        this.panel6.TabIndex = 40;
        this.tbOut.BackColor = Color.White;
        this.tbOut.BorderStyle = BorderStyle.None;
        this.tbOut.Dock = DockStyle.Fill;
        this.tbOut.Location = new Point(0xd6, 0);
        this.tbOut.Name = "tbOut";
        this.tbOut.ReadOnly = true;
        this.tbOut.Size = new Size(769, 439);
        this.tbOut.TabIndex = 0x30;
        this.tbOut.Text = "";
        this.splitter2.BackColor = Color.Silver;
        this.splitter2.Location = new Point(0xd3, 0);
        this.splitter2.Name = "splitter2";
        this.splitter2.Size = new Size(3, 467);
        this.splitter2.TabIndex = 40;
        this.splitter2.TabStop = false;
        this.panel8.BackColor = Color.WhiteSmoke;
        this.panel8.Controls.Add(this.imageListfile);
        this.panel8.Controls.Add(this.panel12);
        this.panel8.Dock = DockStyle.Left;
        this.panel8.Location = new Point(0, 0);
        this.panel8.Name = "panel8";
        this.panel8.Padding = new System.Windows.Forms.Padding(2);
        this.panel8.Size = new Size(211, 467);
        this.panel8.TabIndex = 0x27;
        this.imageListfile.BackColor = Color.WhiteSmoke;
        this.imageListfile.BorderStyle = BorderStyle.None;
        this.imageListfile.CheckOnClick = true;
        this.imageListfile.Dock = DockStyle.Fill;
        this.imageListfile.FormattingEnabled = true;
        this.imageListfile.Location = new Point(2, 27);
        this.imageListfile.Name = "imageListfile";
        this.imageListfile.Size = new Size(207, 438);
        this.imageListfile.TabIndex = 40;
        this.imageListfile.ItemCheck += new ItemCheckEventHandler(this.imageListfile_ItemCheck);
        this.imageListfile.SelectedIndexChanged += new EventHandler(this.imageListfile_SelectedIndexChanged);
        this.panel12.Controls.Add(this.chkAll);
        this.panel12.Dock = DockStyle.Top;
        this.panel12.Location = new Point(2, 2);
        this.panel12.Name = "panel12";
        this.panel12.Size = new Size(207, 25);
        this.panel12.TabIndex = 41;
        this.chkAll.AutoSize = true;
        this.chkAll.Location = new Point(1, 3);
        this.chkAll.Name = "chkAll";
        this.chkAll.Size = new Size(73, 17);
        this.chkAll.TabIndex = 37;
        this.chkAll.Text = "全選/取";
        this.chkAll.UseVisualStyleBackColor = true;
        this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
        this.panel13.Dock = DockStyle.Top;
        this.panel13.Location = new Point(3, 136);
        this.panel13.Name = "panel13";
        this.panel13.Size = new Size(983, 3);
        this.panel13.TabIndex = 42;
        this.panel14.BackColor = Color.White;
        this.panel14.Controls.Add(this.panel16);
        this.panel14.Controls.Add(this.panel17);
        this.panel14.Controls.Add(this.radioNormal);
        this.panel14.Controls.Add(this.radioQuick);
        this.panel14.Dock = DockStyle.Top;
        this.panel14.Location = new Point(3, 3);
        this.panel14.Name = "panel14";
        this.panel14.Size = new Size(983, 133);
        this.panel14.TabIndex = 43;
        this.panel16.Controls.Add(this.label1);
        this.panel16.Controls.Add(this.label9);
        this.panel16.Controls.Add(this.chkbLzma);
        this.panel16.Controls.Add(this.button1);
        this.panel16.Controls.Add(this.dbSource);
        this.panel16.Controls.Add(this.label2);
        this.panel16.Location = new Point(15, 34);
        this.panel16.Name = "panel16";
        this.panel16.Size = new Size(396, 82);
        this.panel16.TabIndex = 60;
        this.label1.AutoSize = true;
        this.label1.Font = new Font("新細明體", 6.5f);
        this.label1.ForeColor = Color.DimGray;
        this.label1.Location = new Point(188, 26);
        this.label1.Name = "label1";
        this.label1.Size = new Size(187, 12);
        this.label1.TabIndex = 48;
        this.label1.Text = "建議以備份中的原資料庫名稱為原則";
        this.label9.AutoSize = true;
        this.label9.Location = new Point(28, 2);
        this.label9.Name = "label9";
        this.label9.Size = new Size(69, 13);
        this.label9.TabIndex = 33;
        this.label9.Text = "備份方式選擇：";
        this.chkbLzma.AutoSize = true;
        this.chkbLzma.Location = new Point(111, 24);
        this.chkbLzma.Name = "chkbLzma";
        this.chkbLzma.Size = new Size(81, 17);
        this.chkbLzma.TabIndex = 43;
        this.chkbLzma.Text = "使用ZIP壓縮備份";
        this.chkbLzma.UseVisualStyleBackColor = true;
        this.button1.BackColor = Color.Lavender;
        this.button1.Font = new Font("新細明體", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.button1.ForeColor = Color.Black;
        this.button1.Image = (Image) ImageResources.GetBitmap32();
        this.button1.ImageAlign = ContentAlignment.MiddleLeft;
        this.button1.Location = new Point(264, 54);
        this.button1.Name = "button1";
        this.button1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.button1.Size = new Size(110, 25);
        this.button1.TabIndex = 44;
        this.button1.Text = "開始備份";
        this.button1.UseVisualStyleBackColor = false;
        this.button1.Click += new EventHandler(this.button1_Click);
        this.dbSource.Location = new Point(103, 2);
        this.dbSource.Name = "dbSource";
        this.dbSource.Size = new Size(271, 20);
        this.dbSource.TabIndex = 45;
        this.label2.AutoSize = true;
        this.label2.Font = new Font("新細明體", 6.5f);
        this.label2.ForeColor = Color.DimGray;
        this.label2.Location = new Point(1, 15);
        this.label2.Name = "label2";
        this.label2.Size = new Size(94, 12);
        this.label2.TabIndex = 49;
        this.label2.Text = "備份來源：";
        this.panel17.Controls.Add(this.label8);
        this.panel17.Controls.Add(this.button2);
        this.panel17.Controls.Add(this.label16);
        this.panel17.Controls.Add(this.tbTempPath);
        this.panel17.Controls.Add(this.label17);
        this.panel17.Controls.Add(this.DataPath);
        this.panel17.Controls.Add(this.LogPath);
        this.panel17.Enabled = false;
        this.panel17.Location = new Point(419, 34);
        this.panel17.Name = "panel17";
        this.panel17.Size = new Size(468, 85);
        this.panel17.TabIndex = 59;
        this.label8.AutoSize = true;
        this.label8.Location = new Point(16, 6);
        this.label8.Name = "label8";
        this.label8.Size = new Size(84, 13);
        this.label8.TabIndex = 54;
        this.label8.Text = "資料檔相對位置：";
        this.button2.BackColor = Color.Lavender;
        this.button2.Font = new Font("新細明體", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.button2.ForeColor = Color.Black;
        this.button2.Image = (Image) ImageResources.GetBitmap32();
        this.button2.ImageAlign = ContentAlignment.MiddleLeft;
        this.button2.Location = new Point(348, 54);
        this.button2.Name = "button2";
        this.button2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.button2.Size = new Size(110, 25);
        this.button2.TabIndex = 58;
        this.button2.Text = "產生備份檔";
        this.button2.UseVisualStyleBackColor = false;
        this.button2.Click += new EventHandler(this.button2_Click);
        this.label16.AutoSize = true;
        this.label16.Location = new Point(0, 59);
        this.label16.Name = "label16";
        this.label16.Size = new Size(100, 13);
        this.label16.TabIndex = 52;
        this.label16.Text = "暫存檔儲存目錄：";
        this.tbTempPath.Location = new Point(106, 56);
        this.tbTempPath.Name = "tbTempPath";
        this.tbTempPath.Size = new Size(197, 20);
        this.tbTempPath.TabIndex = 57;
        this.label17.AutoSize = true;
        this.label17.Location = new Point(38, 32);
        this.label17.Name = "label17";
        this.label17.Size = new Size(62, 13);
        this.label17.TabIndex = 53;
        this.label17.Text = "記錄檔相對位置：";
        this.label17.Click += new EventHandler(this.label17_Click);
        this.DataPath.Location = new Point(106, 30);
        this.DataPath.Name = "DataPath";
        this.DataPath.Size = new Size(197, 20);
        this.DataPath.TabIndex = 56;
        this.LogPath.Location = new Point(106, 3);
        this.LogPath.Name = "LogPath";
        this.LogPath.Size = new Size(197, 20);
        this.LogPath.TabIndex = 55;
        this.radioNormal.AutoSize = true;
        this.radioNormal.Location = new Point(497, 11);
        this.radioNormal.Name = "radioNormal";
        this.radioNormal.Size = new Size(70, 17);
        this.radioNormal.TabIndex = 51;
        this.radioNormal.Text = "產生備份檔";
        this.radioNormal.UseVisualStyleBackColor = true;
        this.radioQuick.AutoSize = true;
        this.radioQuick.Checked = true;
        this.radioQuick.Location = new Point(119, 11);
        this.radioQuick.Name = "radioQuick";
        this.radioQuick.Size = new Size(62, 17);
        this.radioQuick.TabIndex = 50;
        this.radioQuick.TabStop = true;
        this.radioQuick.Text = "開始備份";
        this.radioQuick.UseVisualStyleBackColor = true;
        this.radioQuick.CheckedChanged += new EventHandler(this.radioQuick_CheckedChanged);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.Silver;
        base.Controls.Add(this.panel6);
        base.Controls.Add(this.panel13);
        base.Controls.Add(this.panel14);
        base.Name = "BackupsPanel";
        base.Padding = new System.Windows.Forms.Padding(3);
        base.Size = new Size(989, 609);
        this.pMain.ResumeLayout(false);
        this.pWork.ResumeLayout(false);
        this.pWork.PerformLayout();
        this.panel6.ResumeLayout(false);
        this.panel8.ResumeLayout(false);
        this.panel12.ResumeLayout(false);
        this.panel12.PerformLayout();
        this.panel14.ResumeLayout(false);
        this.panel14.PerformLayout();
        this.panel16.ResumeLayout(false);
        this.panel16.PerformLayout();
        this.panel17.ResumeLayout(false);
        this.panel17.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Values are stored as strings; the constructor's Convert calls turn them back into int and
    /// bool.
    /// </summary>
    public void CloseContext()
    {
        SQLDog.Global.MySettings.SetValue("椷瞏窬嗴", this.dbSource.Text);
        SQLDog.Global.MySettings.SetValue("捤蓸链膵", this.panel8.Width.ToString());
        SQLDog.Global.MySettings.SetValue("捤赙酭阢嗴", this.chkbLzma.Checked.ToString());
    }

    /// <summary>
    /// The Enabled check stops a second run from starting while the button is off during a run.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        if (!this.button1.Enabled)
        {
            return;
        }
        SqlHelpers.ParentForm.TraceAction(ResourceStrings.aek(902684114));
        try
        {
            // Set when any single database fails; it chooses the error or success message once the
            // loop ends.
            bool flag = false;
            if (this.dbSource.Text.Trim() != string.Empty)
            {
                // This returns before any UI state changes, so nothing has to be restored.
                if (this.imageListfile.CheckedItems.Count == 0)
                {
                    SqlHelpers.ShowInfo(ResourceStrings.aek(902684107));
                    return;
                }
                this.tbOut.Text = string.Empty;
                this.Cursor = Cursors.WaitCursor;
                // Off while the backup runs: the progress updates let clicks through.
                this.button1.Enabled = false;
                this.pWork.Visible = true;
                this.button1.Text = ResourceStrings.aek(902684143);
                SqlHelpers.AppendLog(this.tbOut, ResourceStrings.aek(902683920));
                for (int i = 0; i < this.imageListfile.CheckedItems.Count; i++)
                {
                    string dbName = this.imageListfile.CheckedItems[i].ToString();
                    SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902683916)));
                    SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902683989), dbName));
                    // Each database has its own try, so one failure is logged and the loop moves
                    // on to the next checked name.
                    try
                    {
                        string path = this.BackupDatabase(dbName, this.dbSource.Text, this.chkbLzma.Checked);
                        SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902684022), path));
                    }
                    catch (Exception exception)
                    {
                        flag = true;
                        string message = string.Empty;
                        // The inner exception's message is preferred because SMO wraps the server
                        // error.
                        if (exception.InnerException != null)
                        {
                            message = exception.InnerException.Message;
                        }
                        else
                        {
                            message = exception.Message;
                        }
                        SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902684310), message));
                    }
                }
                this.button1.Text = "結束備份";
                this.button1.Enabled = true;
                this.Cursor = Cursors.Default;
                this.pbPer.Value = 0;
                SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902683916)));
                SqlHelpers.AppendLog(this.tbOut, ResourceStrings.aek(902684331));
                this.pWork.Visible = false;
                if (flag)
                {
                    SqlHelpers.ShowError(ResourceStrings.aek(902684325));
                }
                else
                {
                    SqlHelpers.ShowInfo(ResourceStrings.aek(902684386));
                }
            }
            else
            {
                // An empty source path is raised as an exception so that the outer catch resets
                // the button, cursor and progress bar and shows the message.
                throw new Exception(ResourceStrings.aek(902684165));
            }
        }
        catch (Exception exception)
        {
            this.button1.Text = "結束備份";
            this.button1.Enabled = true;
            this.Cursor = Cursors.Default;
            this.pbPer.Value = 0;
            SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902683916)));
            SqlHelpers.AppendLog(this.tbOut, ResourceStrings.aek(902684331));
            this.pWork.Visible = false;
            string message = string.Empty;
            if (exception.InnerException != null)
            {
                message = exception.InnerException.Message;
            }
            else
            {
                message = exception.Message;
            }
            SqlHelpers.ShowError(message);
        }
    }

    /// <summary>
    /// The list is cleared first, so a failing server call leaves it empty instead of half filled.
    /// </summary>
    public void ReloadDatabases()
    {
        this.imageListfile.Items.Clear();
        try
        {
            // Refresh reloads the server's database collection, so a database just made by a
            // restore is listed.
            SqlHelpers.GetPrimaryServer().Databases.Refresh();
            foreach (Database database in SqlHelpers.GetPrimaryServer().Databases)
            {
                this.imageListfile.Items.Add(database.Name, false);
            }
        }
        catch (Exception exception)
        {
            SqlHelpers.ShowError(exception.Message);
        }
    }

    /// <summary>
    /// Each SetItemChecked call raises imageListfile_ItemCheck, so in copy mode unchecking the one
    /// checked item also clears the path boxes.
    /// </summary>
    private void UncheckAll(object sender, EventArgs e)
    {
        for (int i = 0; i < this.imageListfile.Items.Count; i++)
        {
            this.imageListfile.SetItemChecked(i, false);
        }
    }

    private void chkAll_CheckedChanged(object sender, EventArgs e)
    {
        // Copy mode takes one database at a time (imageListfile_ItemCheck), so the box only
        // selects in backup mode.
        if (!this.radioQuick.Checked)
            return;
        for (int i = 0; i < this.imageListfile.Items.Count; i++)
        {
            this.imageListfile.SetItemChecked(i, this.chkAll.Checked);
        }
    }

    /// <summary>
    /// Restores the backup file as a new database named dbName, moving its files into the folder in
    /// DataPath.
    /// </summary>
    public void RestoreDatabase(string dbName, string filePath)
    {
        Restore restore1 = new Restore();
        restore1.Action = RestoreActionType.Database;
        restore1.Database = dbName;
        // Without replace, the restore fails if dbName already exists, which is why
        // imageListfile_ItemCheck searches for a free name.
        restore1.ReplaceDatabase = false;
        restore1.Devices.Add(new BackupDeviceItem(filePath, DeviceType.File));
        this.imageListfile.CheckedItems[0].ToString();
        // ReadFileList returns one row per logical file in the backup; column 0 is the logical
        // name used for relocation.
        DataTable table = restore1.ReadFileList(SqlHelpers.GetPrimaryServer());
        if (table == null)
        {
            throw new Exception("掃描備份檔出現問題!");
        }
        // Only a backup with exactly two files is handled: the first row goes to dbName_Data.mdf
        // and the second to dbName_Log.ldf, so a database with more files is rejected.
        if (table.Rows.Count == 2)
        {
            restore1.RelocateFiles.Add(new RelocateFile(table.Rows[0][0].ToString(), this.DataPath.Text + @"\" + dbName + "_Data.mdf"));
            restore1.RelocateFiles.Add(new RelocateFile(table.Rows[1][0].ToString(), this.DataPath.Text + @"\" + dbName + "_Log.ldf"));
        }
        else
        {
            throw new Exception("掃描備份檔出現問題!");
        }
        SqlHelpers.GetPrimaryServer().Refresh();
        // SMO raises PercentComplete every 5 percent, about 20 updates per restore.
        restore1.PercentCompleteNotification = 5;
        restore1.PercentComplete += new PercentCompleteEventHandler(this.OnPercentComplete);
        restore1.SqlRestore(SqlHelpers.GetPrimaryServer());
        SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902684441), filePath));
    }

    /// <summary>
    /// Makes a full backup of dbName and returns the final file path: the .bak file, or the .three
    /// zip when compress is true.
    /// </summary>
    public string BackupDatabase(string dbName, string backupPath, bool compress)
    {
        // The folder comes from a resource format filled with backupPath and dbName and is created
        // if it is missing.
        string str = string.Format(ResourceStrings.aek(902684420), backupPath, dbName);
        if (!Directory.Exists(str))
        {
            Directory.CreateDirectory(str);
        }
        DateTime now = DateTime.Now;
        // Both names use a stamp down to the minute, so two backups of one database in the same
        // minute get the same paths.
        string str3 = string.Format(@"{0}\{1}{2}.three", str, dbName, now.ToString("yyyyMMddHHmm"));
        string str2 = string.Format(@"{0}\{1}{2}.bak", str, dbName, now.ToString("yyyyMMddHHmm"));
        Backup backup1 = new Backup();
        backup1.Action = BackupActionType.Database;
        // Not incremental, so every run is a full database backup.
        backup1.Incremental = false;
        backup1.Database = dbName;
        backup1.Devices.Add(new BackupDeviceItem(str2, DeviceType.File));
        SqlHelpers.GetPrimaryServer().Refresh();
        backup1.PercentCompleteNotification = 5;
        backup1.PercentComplete += new PercentCompleteEventHandler(this.OnPercentComplete);
        backup1.SqlBackup(SqlHelpers.GetPrimaryServer());
        SqlHelpers.AppendLog(this.tbOut, string.Format("原始檔案大小：{0}byte", new FileInfo(str2).Length.ToString()));
        if (compress)
        {
            SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902682782)));
            // Zip level 9 is the strongest; the archive holds one entry named after the .bak file.
            ZipOutputStream stream1 = new ZipOutputStream(File.Create(str3));
            stream1.SetLevel(9);
            FileStream stream = File.OpenRead(str2);
            // The whole .bak is read into one array, so memory use grows with the backup size.
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            ZipEntry entry = new ZipEntry(new FileInfo(str2).Name);
            stream1.PutNextEntry(entry);
            long num = 0L;
            long length = buffer.Length;
            int iper = 0;
            foreach (byte num2 in buffer)
            {
                stream1.WriteByte(num2);
                num += 1L;
                // Percent is bytes written times 100 over the total: with 1000 bytes, byte 10
                // gives 1. The UI is refreshed only when this number changes, so at most about 100
                // times; an empty file skips the loop, so no division by zero.
                int num4 = Convert.ToInt32((num * 100L) / length);
                if (iper != num4)
                {
                    this.label3.Text = "進度：" + num4.ToString() + "%";
                    this.pbPer.Value = num4;
                    Application.DoEvents();
                    iper = num4;
                }
            }
            stream1.Finish();
            stream1.Close();
            stream.Dispose();
            stream1.Dispose();
            SqlHelpers.AppendLog(this.tbOut, "壓縮完成！");
            // Only the zip is kept; the uncompressed backup is deleted after the archive is
            // closed.
            File.Delete(str2);
            return str3;
        }
        return str2;
    }

    /// <summary>
    /// Runs on the UI thread while SMO blocks, so DoEvents is what lets the bar and label repaint.
    /// </summary>
    public void OnPercentComplete(object sender, PercentCompleteEventArgs e)
    {
        this.label3.Text = "進度：" + e.Percent.ToString() + "%";
        this.pbPer.Value = e.Percent;
        Application.DoEvents();
    }

    public string ControlName
    {
        get
        {
            return base.Name;
        }
        set
        {
            base.Name = value;
        }
    }

    public bool ShowPanel
    {
        get
        {
            return base.Visible;
        }
        // Every set also docks the view to fill its parent before showing or hiding it.
        set
        {
            base.Dock = DockStyle.Fill;
            base.Visible = value;
        }
    }

    public string ToolStripBtnText() { return ControlName; }

    public void ToolStripBtnText(string tag) { ControlName = tag; }

    public void IsSelected(bool selected) { ShowPanel = selected; }

    private void label17_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Only radioQuick is wired, but both buttons share a panel, so choosing either one raises this
    /// event. Checks are cleared so a selection from one mode does not carry into the other.
    /// </summary>
    private void radioQuick_CheckedChanged(object sender, EventArgs e)
    {
        this.panel16.Enabled = this.radioQuick.Checked;
        this.panel17.Enabled = this.radioNormal.Checked;
        this.UncheckAll(null, null);
    }

    /// <summary>
    /// Copy mode: a full uncompressed backup goes to the temp folder, is restored under the name in
    /// LogPath, and the temporary file is then deleted.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        // Restoring works on one source database, so any count other than one is refused before
        // the UI changes.
        if (this.imageListfile.CheckedItems.Count != 1)
        {
            SqlHelpers.ShowInfo("還原當中，一次只能還原一個資料庫！");
            return;
        }
        bool flag = false;
        this.button2.Enabled = false;
        string dbName = this.imageListfile.CheckedItems[0].ToString();
        SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902683916)));
        SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902683989), dbName));
        try
        {
            string path = this.BackupDatabase(dbName, this.tbTempPath.Text, false);
            this.RestoreDatabase(this.LogPath.Text, path);
            SqlHelpers.AppendLog(this.tbOut, "壓縮完成！");
            File.Delete(path);
            SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902684022), path));
        }
        catch (Exception exception)
        {
            flag = true;
            string message = string.Empty;
            if (exception.InnerException != null)
            {
                message = exception.InnerException.Message;
            }
            else
            {
                message = exception.Message;
            }
            SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902684310), message));
        }
        this.button1.Text = "結束備份";
        this.button2.Enabled = true;
        this.Cursor = Cursors.Default;
        this.pbPer.Value = 0;
        SqlHelpers.AppendLog(this.tbOut, string.Format(ResourceStrings.aek(902683916)));
        SqlHelpers.AppendLog(this.tbOut, ResourceStrings.aek(902684331));
        this.pWork.Visible = false;
        if (flag)
        {
            SqlHelpers.ShowError(ResourceStrings.aek(902684325));
            return;
        }
        // Reloading lists the new database, so the next generated name avoids it.
        this.ReloadDatabases();
        SqlHelpers.ShowInfo("還原作用資料庫成功！");
    }

    private void imageListfile_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// ItemCheck is raised before the check state changes, so CheckedItems still shows the old
    /// selection here.
    /// </summary>
    private void imageListfile_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (this.radioNormal.Checked)
        {
            // Unchecking the only checked item clears the three path boxes instead of filling
            // them.
            if (e.NewValue == CheckState.Unchecked && this.imageListfile.CheckedItems.Count == 1)
            {
                this.LogPath.Text = string.Empty;
                this.DataPath.Text = string.Empty;
                this.tbTempPath.Text = string.Empty;
                return;
            }
            // A second check while one is already checked is turned back into unchecked, so copy
            // mode keeps at most one item checked.
            if (this.imageListfile.CheckedItems.Count > 0)
            {
                e.NewValue = CheckState.Unchecked;
                SqlHelpers.ShowInfo(ResourceStrings.aek(902682641));
                return;
            }
            string dbName = this.imageListfile.Items[e.Index].ToString();
            this.DataPath.Text = SqlHelpers.GetPrimaryServer().Databases[dbName].PrimaryFilePath;
            this.tbTempPath.Text = Path.GetTempPath();
            // The proposed name is dbName, a resource suffix and a counter starting at 2; if that
            // name is already listed, the counter goes to 3, 4 and so on until IsNameAvailable
            // accepts one.
            int num = 2;
            this.LogPath.Text = dbName + ResourceStrings.aek(902682656) + num.ToString();
            while (!this.IsNameAvailable(this.LogPath.Text))
            {
                num++;
                this.LogPath.Text = dbName + ResourceStrings.aek(902682656) + num.ToString();
            }
        }
    }

    /// <summary>
    /// Compares case-insensitively against the names in the checked list only, not against the
    /// server itself.
    /// </summary>
    private bool IsNameAvailable(string name)
    {
        for (int i = 0; i < this.imageListfile.Items.Count; i++)
        {
            if (this.imageListfile.Items[i].ToString().ToLower() == name.ToLower())
            {
                return false;
            }
        }
        return true;
    }
}
