using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Panel pnlDBCompare;
    private System.Windows.Forms.ToolStrip tsMain;
    private System.Windows.Forms.ToolStripButton tsUpdate;
    private System.Windows.Forms.ToolStripButton tsPlay;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripStatusLabel tsStatus;
    private System.Windows.Forms.StatusStrip ssMian;
    private System.Windows.Forms.ToolStripSplitButton tsSelect;
    private System.Windows.Forms.ToolStripDropDownButton tsPP;
    private System.Windows.Forms.ToolStripMenuItem tsPH;
    private System.Windows.Forms.ToolStripMenuItem tsPT;
    private System.Windows.Forms.ToolStripMenuItem tsPO;
    private System.Windows.Forms.ToolStripMenuItem tsPC;
    private System.Windows.Forms.ToolStripMenuItem tsPD;
    private System.Windows.Forms.Panel pnlOptions;
    private System.Windows.Forms.LinkLabel lnkHomepage;
    private System.Windows.Forms.ToolStripDropDownButton tsMenu;
    private System.Windows.Forms.ToolStripMenuItem tsHelp;
    private System.Windows.Forms.ToolStripMenuItem tsAbout;
    private System.Windows.Forms.ToolStripMenuItem tsMergeItem;
    private System.Windows.Forms.ToolStripButton tsMerge;
    private System.Windows.Forms.ToolStripMenuItem tsPB;
    private System.Windows.Forms.ToolStripSeparator tsPF;
    private System.Windows.Forms.ToolStripButton tsConn;
    private System.Windows.Forms.ToolStripMenuItem tsPY;

    #region Component Designer generated code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.pnlDBCompare = new System.Windows.Forms.Panel();
        this.tsMain = new System.Windows.Forms.ToolStrip();
        this.tsUpdate = new System.Windows.Forms.ToolStripButton();
        this.tsConn = new System.Windows.Forms.ToolStripButton();
        this.tsMerge = new System.Windows.Forms.ToolStripButton();
        this.tsPlay = new System.Windows.Forms.ToolStripButton();
        this.tsPP = new System.Windows.Forms.ToolStripDropDownButton();
        this.tsPH = new System.Windows.Forms.ToolStripMenuItem();
        this.tsPT = new System.Windows.Forms.ToolStripMenuItem();
        this.tsPY = new System.Windows.Forms.ToolStripMenuItem();
        this.tsPO = new System.Windows.Forms.ToolStripMenuItem();
        this.tsPC = new System.Windows.Forms.ToolStripMenuItem();
        this.tsPD = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.tsMenu = new System.Windows.Forms.ToolStripDropDownButton();
        this.tsHelp = new System.Windows.Forms.ToolStripMenuItem();
        this.tsPB = new System.Windows.Forms.ToolStripMenuItem();
        this.tsPF = new System.Windows.Forms.ToolStripSeparator();
        this.tsAbout = new System.Windows.Forms.ToolStripMenuItem();
        this.tsMergeItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
        this.ssMian = new System.Windows.Forms.StatusStrip();
        this.tsSelect = new System.Windows.Forms.ToolStripSplitButton();
        this.pnlOptions = new System.Windows.Forms.Panel();
        this.lnkHomepage = new System.Windows.Forms.LinkLabel();
        this.tsMain.SuspendLayout();
        this.ssMian.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlDBCompare
        // 
        this.pnlDBCompare.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlDBCompare.Location = new System.Drawing.Point(0, 25);
        this.pnlDBCompare.Name = "pnlDBCompare";
        this.pnlDBCompare.Size = new System.Drawing.Size(984, 615);
        this.pnlDBCompare.TabIndex = 11;
        // 
        // tsMain
        // 
        this.tsMain.Enabled = false;
        this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsUpdate,
        this.tsConn,
        this.tsMerge,
        this.tsPlay,
        this.tsPP,
        this.toolStripSeparator2,
        this.tsMenu});
        this.tsMain.Location = new System.Drawing.Point(0, 0);
        this.tsMain.Name = "tsMain";
        this.tsMain.Size = new System.Drawing.Size(984, 25);
        this.tsMain.TabIndex = 12;
        this.tsMain.Text = "tsMain";
        // 
        // tsUpdate
        // 
        this.tsUpdate.Image = ImageResources.GetBitmap09();
        this.tsUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsUpdate.Name = "tsUpdate";
        this.tsUpdate.Size = new System.Drawing.Size(89, 22);
        this.tsUpdate.Text = "Refresh(&R)";
        this.tsUpdate.Click += new System.EventHandler(this.tsUpdate_Click);
        // 
        // tsConn
        // 
        this.tsConn.Image = ImageResources.GetBitmap30();
        this.tsConn.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsConn.Name = "tsConn";
        this.tsConn.Size = new System.Drawing.Size(100, 22);
        this.tsConn.Text = "Connect...";
        this.tsConn.Visible = false;
        this.tsConn.Click += new System.EventHandler(this.tsConn_Click);
        // 
        // tsMerge
        // 
        this.tsMerge.Image = ImageResources.GetBitmap21();
        this.tsMerge.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsMerge.Name = "tsMerge";
        this.tsMerge.Size = new System.Drawing.Size(115, 22);
        this.tsMerge.Text = "Merge Update";
        this.tsMerge.Visible = false;
        this.tsMerge.Click += new System.EventHandler(this.tsMerge_Click);
        // 
        // tsPlay
        // 
        this.tsPlay.Image = ImageResources.GetBitmap42();
        this.tsPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsPlay.Name = "tsPlay";
        this.tsPlay.Size = new System.Drawing.Size(130, 22);
        this.tsPlay.Text = "Workspace(&A)";
        this.tsPlay.Click += new System.EventHandler(this.tsPlay_Click);
        // 
        // tsPP
        // 
        this.tsPP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsPH,
        this.tsPT,
        this.tsPY,
        this.tsPO,
        this.tsPC,
        this.tsPD});
        this.tsPP.Image = ImageResources.GetBitmap38();
        this.tsPP.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsPP.Name = "tsPP";
        this.tsPP.Size = new System.Drawing.Size(99, 22);
        this.tsPP.Text = "All Objects";
        this.tsPP.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsPP_DropDownItemClicked);
        // 
        // tsPH
        // 
        this.tsPH.Image = ImageResources.GetBitmap38();
        this.tsPH.Name = "tsPH";
        this.tsPH.Size = new System.Drawing.Size(169, 22);
        this.tsPH.Tag = "AllObjects";
        this.tsPH.Text = "All Objects";
        // 
        // tsPT
        // 
        this.tsPT.Image = ImageResources.GetBitmap07();
        this.tsPT.Name = "tsPT";
        this.tsPT.Size = new System.Drawing.Size(169, 22);
        this.tsPT.Tag = "Tables";
        this.tsPT.Text = "Tables";
        // 
        // tsPY
        // 
        this.tsPY.Image = ImageResources.GetBitmap13();
        this.tsPY.Name = "tsPY";
        this.tsPY.Size = new System.Drawing.Size(169, 22);
        this.tsPY.Tag = "Views";
        this.tsPY.Text = "Views";
        // 
        // tsPO
        // 
        this.tsPO.Image = ImageResources.GetBitmap17();
        this.tsPO.Name = "tsPO";
        this.tsPO.Size = new System.Drawing.Size(169, 22);
        this.tsPO.Tag = "Procedures";
        this.tsPO.Text = "Stored Procedures";
        // 
        // tsPC
        // 
        this.tsPC.Image = ImageResources.GetBitmap04();
        this.tsPC.Name = "tsPC";
        this.tsPC.Size = new System.Drawing.Size(169, 22);
        this.tsPC.Tag = "Functions";
        this.tsPC.Text = "Functions";
        // 
        // tsPD
        // 
        this.tsPD.Image = ImageResources.GetBitmap12();
        this.tsPD.Name = "tsPD";
        this.tsPD.Size = new System.Drawing.Size(169, 22);
        this.tsPD.Tag = "DBs";
        this.tsPD.Text = "Workspace";
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // tsMenu
        // 
        this.tsMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.tsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsHelp,
        this.tsPB,
        this.tsPF,
        this.tsAbout});
        this.tsMenu.Image = ImageResources.GetBitmap18();
        this.tsMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsMenu.Name = "tsMenu";
        this.tsMenu.Size = new System.Drawing.Size(45, 22);
        this.tsMenu.Text = "Tools";
        // 
        // tsHelp
        // 
        this.tsHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.tsHelp.Name = "tsHelp";
        this.tsHelp.Size = new System.Drawing.Size(193, 22);
        this.tsHelp.Text = "Check new version(&U)...";
        this.tsHelp.Click += new System.EventHandler(this.tsHelp_Click);
        // 
        // tsPB
        // 
        this.tsPB.Name = "tsPB";
        this.tsPB.Size = new System.Drawing.Size(193, 22);
        this.tsPB.Text = "License(&L)...";
        this.tsPB.Click += new System.EventHandler(this.tsPB_Click);
        // 
        // tsPF
        // 
        this.tsPF.Name = "tsPF";
        this.tsPF.Size = new System.Drawing.Size(190, 6);
        // 
        // tsAbout
        // 
        this.tsAbout.Image = ImageResources.GetBitmap18();
        this.tsAbout.Name = "tsAbout";
        this.tsAbout.Size = new System.Drawing.Size(193, 22);
        this.tsAbout.Text = "About(&A)...";
        this.tsAbout.Click += new System.EventHandler(this.tsAbout_Click);
        // 
        // tsMergeItem
        // 
        this.tsMergeItem.Name = "tsMergeItem";
        this.tsMergeItem.Size = new System.Drawing.Size(169, 22);
        this.tsMergeItem.Tag = "Merge";
        this.tsMergeItem.Text = "Merge Update";
        this.tsMergeItem.Visible = false;
        // 
        // tsStatus
        // 
        this.tsStatus.Name = "tsStatus";
        this.tsStatus.Size = new System.Drawing.Size(79, 17);
        this.tsStatus.Text = "DBItem：0";
        // 
        // ssMian
        // 
        this.ssMian.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsSelect,
        this.tsStatus});
        this.ssMian.Location = new System.Drawing.Point(0, 640);
        this.ssMian.Name = "ssMian";
        this.ssMian.Size = new System.Drawing.Size(984, 22);
        this.ssMian.TabIndex = 15;
        this.ssMian.Text = "statusStrip1";
        // 
        // tsSelect
        // 
        this.tsSelect.Image = ImageResources.GetBitmap35();
        this.tsSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.tsSelect.Name = "tsSelect";
        this.tsSelect.Size = new System.Drawing.Size(78, 20);
        this.tsSelect.Text = "Explorer";
        this.tsSelect.Click += new System.EventHandler(this.tsSelect_Click);
        // 
        // pnlOptions
        // 
        this.pnlOptions.BackColor = System.Drawing.Color.Silver;
        this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlOptions.Location = new System.Drawing.Point(0, 25);
        this.pnlOptions.Name = "pnlOptions";
        this.pnlOptions.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
        this.pnlOptions.Size = new System.Drawing.Size(984, 0);
        this.pnlOptions.TabIndex = 16;
        // 
        // lnkHomepage
        // 
        this.lnkHomepage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.lnkHomepage.AutoSize = true;
        this.lnkHomepage.LinkColor = System.Drawing.Color.Navy;
        this.lnkHomepage.Location = new System.Drawing.Point(901, 645);
        this.lnkHomepage.Name = "lnkHomepage";
        this.lnkHomepage.Size = new System.Drawing.Size(70, 13);
        this.lnkHomepage.TabIndex = 17;
        this.lnkHomepage.TabStop = true;
        this.lnkHomepage.Text = "obredex";
        this.lnkHomepage.VisitedLinkColor = System.Drawing.Color.Navy;
        this.lnkHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHomepage_LinkClicked);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.ClientSize = new System.Drawing.Size(984, 662);
        this.Controls.Add(this.lnkHomepage);
        this.Controls.Add(this.pnlDBCompare);
        this.Controls.Add(this.pnlOptions);
        this.Controls.Add(this.ssMian);
        this.Controls.Add(this.tsMain);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmMain";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Sql Server Tools-SQLDog";
        this.Activated += new System.EventHandler(this.frmMain_Activated);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
        this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
        this.tsMain.ResumeLayout(false);
        this.tsMain.PerformLayout();
        this.ssMian.ResumeLayout(false);
        this.ssMian.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

}
