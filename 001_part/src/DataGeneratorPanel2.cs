/*
 * A WinForms panel that fills one database table with random rows. ReloadDatabases restores saved
 * options and lists databases. Choosing a database lists its non-system tables through SMO, and
 * choosing a table builds one IValueEditor per column into FieldsArray. FieldsArray is kept
 * index-for-index with the items of cbTablesReflection, and both item handlers rely on that.
 * GenerateData reads the checked columns and editors and fills d_results, shows a pruned copy in
 * the grid, and renders the statement script in the browser. The link saves d_results through
 * DatabaseHelper.SaveTable, so generation must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using SQLDog.Global;
using SQLDog.DataGenerator.FieldTypes;

public sealed class DataGeneratorPanel2 : UserControl, IDataGeneratorView
{
    #region Controls

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel header;
    private System.Windows.Forms.ComboBox cbDataBases;
    private System.Windows.Forms.ComboBox cbTables;
    private System.Windows.Forms.Panel pnlOptions;
    private System.Windows.Forms.CheckBox cbCleanTable;
    private System.Windows.Forms.NumericUpDown numPlayCount;
    private System.Windows.Forms.TextBox txtNullLabel;
    private System.Windows.Forms.Panel panBackGround;
    private System.Windows.Forms.Panel pnlAltInfo;
    private System.Windows.Forms.Splitter splitter2;
    private System.Windows.Forms.Panel panel9;
    private System.Windows.Forms.CheckBox cbCheckAll;
    private System.Windows.Forms.Panel statusPanel;
    private System.Windows.Forms.Panel statusSeparator;
    private System.Windows.Forms.Panel panel13;
    private System.Windows.Forms.Panel panel14;
    private System.Windows.Forms.Panel panelResults;
    private System.Windows.Forms.TabControl tcResults;
    private System.Windows.Forms.TabPage tpGrid;
    private System.Windows.Forms.DataGridView dgResults;
    private System.Windows.Forms.TabPage tpScript;
    private System.Windows.Forms.Panel tablesPanel;
    private System.Windows.Forms.Panel panel16;
    private System.Windows.Forms.Panel panel8;
    private System.Windows.Forms.Label labelCount;
    private System.Windows.Forms.Label labelNullText;
    private System.Windows.Forms.Label labelNullHint;
    private System.Windows.Forms.LinkLabel lnkLink;
    private System.Windows.Forms.Button btnStart;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label labelTable;
    private System.Windows.Forms.Label labelDatabase;
    private System.Windows.Forms.Label labelNumber;
    private GrayedCheckedListBox cbTablesReflection;
    private System.Windows.Forms.Panel panel10;
    private System.Windows.Forms.Label lbPanelTable;
    private WebBrowser wbScript;
    /// <summary>
    /// Holds every column of the target table, checked or not, with all generated rows; the link
    /// handler saves this table, while the grid shows a copy without the unchecked columns.
    /// </summary>
    private System.Data.DataTable d_results;
    /// <summary>
    /// Trimmed text of txtNullLabel, kept current by its TextChanged handler and written to
    /// settings by ClosingForm.
    /// </summary>
    private string cEmptyLabel = ResourceStrings.aek(902683346);
    /// <summary>
    /// One editor per table column in column order, so FieldsArray[i] belongs to item i of
    /// cbTablesReflection; ItemCheck and SelectedIndexChanged look editors up by that index.
    /// </summary>
    private List<IValueEditor> FieldsArray = new List<IValueEditor>();
    /// <summary>
    /// Index of the grid column painted gold by dgResults_CellPainting; -1 means no column is
    /// highlighted.
    /// </summary>
    private int GridCheckedColumn = -1;
    #endregion

    #region constructor
    public DataGeneratorPanel2()
    {
        InitializeComponent();
        // Disposal runs ClosingForm, so settings are persisted whether the host closes the panel
        // through CloseContext or by disposing it.
        this.Disposed += new EventHandler(this.ClosingForm);
        // Points the shared status label at this panel's status bar, where GenerateData writes its
        // per-row progress.
        SqlHelpers.StatusLabel = this.labelNumber;
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            if (components != null) components.Dispose();
        base.Dispose(disposing);
    }

    #region Designer
    /// <summary>
    /// Besides layout, this wires the handlers: the column list's ItemCheck and
    /// SelectedIndexChanged, both combo boxes, btnStart to GenerateData, the save link, and the
    /// grid's click, paint and error events.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
        this.header = new System.Windows.Forms.Panel();
        this.cbTablesReflection = new GrayedCheckedListBox();
        this.panel9 = new System.Windows.Forms.Panel();
        this.cbCheckAll = new System.Windows.Forms.CheckBox();
        this.panel10 = new System.Windows.Forms.Panel();
        this.lbPanelTable = new System.Windows.Forms.Label();
        this.cbDataBases = new System.Windows.Forms.ComboBox();
        this.cbTables = new System.Windows.Forms.ComboBox();
        this.pnlOptions = new System.Windows.Forms.Panel();
        this.cbCleanTable = new System.Windows.Forms.CheckBox();
        this.lnkLink = new System.Windows.Forms.LinkLabel();
        this.numPlayCount = new System.Windows.Forms.NumericUpDown();
        this.txtNullLabel = new System.Windows.Forms.TextBox();
        this.panBackGround = new System.Windows.Forms.Panel();
        this.labelTable = new System.Windows.Forms.Label();
        this.labelDatabase = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.btnStart = new System.Windows.Forms.Button();
        this.labelNullHint = new System.Windows.Forms.Label();
        this.labelCount = new System.Windows.Forms.Label();
        this.labelNullText = new System.Windows.Forms.Label();
        this.pnlAltInfo = new System.Windows.Forms.Panel();
        this.splitter2 = new System.Windows.Forms.Splitter();
        this.statusPanel = new System.Windows.Forms.Panel();
        this.labelNumber = new System.Windows.Forms.Label();
        this.statusSeparator = new System.Windows.Forms.Panel();
        this.panel13 = new System.Windows.Forms.Panel();
        this.panel14 = new System.Windows.Forms.Panel();
        this.panelResults = new System.Windows.Forms.Panel();
        this.tcResults = new System.Windows.Forms.TabControl();
        this.tpGrid = new System.Windows.Forms.TabPage();
        this.dgResults = new System.Windows.Forms.DataGridView();
        this.tpScript = new System.Windows.Forms.TabPage();
        this.wbScript = new System.Windows.Forms.WebBrowser();
        this.tablesPanel = new System.Windows.Forms.Panel();
        this.panel16 = new System.Windows.Forms.Panel();
        this.panel8 = new System.Windows.Forms.Panel();
        this.header.SuspendLayout();
        this.panel9.SuspendLayout();
        this.panel10.SuspendLayout();
        this.pnlOptions.SuspendLayout();
        ((ISupportInitialize)this.numPlayCount).BeginInit();
        this.panBackGround.SuspendLayout();
        ((ISupportInitialize)this.pictureBox1).BeginInit();
        this.statusPanel.SuspendLayout();
        this.panelResults.SuspendLayout();
        this.tcResults.SuspendLayout();
        this.tpGrid.SuspendLayout();
        ((ISupportInitialize)this.dgResults).BeginInit();
        this.tpScript.SuspendLayout();
        this.panel16.SuspendLayout();
        this.SuspendLayout();
        // 
        // header
        // 
        this.header.BackColor = Color.WhiteSmoke;
        this.header.Controls.Add(this.cbTablesReflection);
        this.header.Controls.Add(this.panel9);
        this.header.Controls.Add(this.panel10);
        this.header.Dock = DockStyle.Left;
        this.header.Location = new Point(3, 86);
        this.header.Name = ResourceStrings.aek(902663464);
        this.header.Padding = new Padding(2);
        this.header.Size = new Size(177, 593);
        this.header.TabIndex = 23;
        // 
        // cbTablesReflection
        // 
        this.cbTablesReflection.BackColor = Color.WhiteSmoke;
        this.cbTablesReflection.BorderStyle = BorderStyle.None;
        this.cbTablesReflection.Dock = DockStyle.Fill;
        this.cbTablesReflection.FormattingEnabled = true;
        this.cbTablesReflection.Location = new Point(2, 48);
        this.cbTablesReflection.Name = ResourceStrings.aek(902661625);
        this.cbTablesReflection.Size = new Size(173, 543);
        this.cbTablesReflection.TabIndex = 42;
        this.cbTablesReflection.ItemCheck += new ItemCheckEventHandler(this.clbTablesColumns_ItemCheck);
        this.cbTablesReflection.SelectedIndexChanged += new EventHandler(this.clbTablesColumns_SelectedIndexChanged);
        // 
        // panel9
        // 
        this.panel9.Controls.Add(this.cbCheckAll);
        this.panel9.Dock = DockStyle.Top;
        this.panel9.Location = new Point(2, 23);
        this.panel9.Name = ResourceStrings.aek(902661677);
        this.panel9.Size = new Size(173, 25);
        this.panel9.TabIndex = 43;
        // 
        // cbCheckAll
        // 
        this.cbCheckAll.AutoSize = true;
        this.cbCheckAll.Location = new Point(1, 3);
        this.cbCheckAll.Name = ResourceStrings.aek(902661722);
        this.cbCheckAll.Size = new Size(73, 17);
        this.cbCheckAll.TabIndex = 37;
        this.cbCheckAll.Text = ResourceStrings.aek(902661706);
        this.cbCheckAll.UseVisualStyleBackColor = true;
        this.cbCheckAll.CheckedChanged += new EventHandler(this.cbCheckAll_CheckedChanged);
        this.cbCheckAll.Click += new EventHandler(this.checkBox2_CheckedChanged);
        // 
        // panel10
        // 
        this.panel10.BackColor = SystemColors.ControlDark;
        this.panel10.Controls.Add(this.lbPanelTable);
        this.panel10.Dock = DockStyle.Top;
        this.panel10.Location = new Point(2, 2);
        this.panel10.Name = ResourceStrings.aek(902663619);
        this.panel10.Size = new Size(173, 21);
        this.panel10.TabIndex = 44;
        // 
        // lbPanelTable
        // 
        this.lbPanelTable.AutoSize = true;
        this.lbPanelTable.Font = new Font(ResourceStrings.aek(902663260), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.lbPanelTable.ForeColor = SystemColors.ButtonHighlight;
        this.lbPanelTable.Location = new Point(1, 2);
        this.lbPanelTable.Name = ResourceStrings.aek(902661739);
        this.lbPanelTable.Size = new Size(67, 16);
        this.lbPanelTable.TabIndex = 24;
        this.lbPanelTable.Text = ResourceStrings.aek(902661610);
        // 
        // cbDataBases
        // 
        this.cbDataBases.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbDataBases.FormattingEnabled = true;
        this.cbDataBases.Location = new Point(72, 13);
        this.cbDataBases.Name = ResourceStrings.aek(902669963);
        this.cbDataBases.Size = new Size(165, 21);
        this.cbDataBases.TabIndex = 0;
        this.cbDataBases.SelectedIndexChanged += new EventHandler(this.cboDataBases_SelectedIndexChanged);
        // 
        // cbTables
        // 
        this.cbTables.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbTables.FormattingEnabled = true;
        this.cbTables.Location = new Point(72, 40);
        this.cbTables.Name = ResourceStrings.aek(902677051);
        this.cbTables.Size = new Size(165, 21);
        this.cbTables.TabIndex = 1;
        this.cbTables.SelectedIndexChanged += new EventHandler(this.cboTables_SelectedIndexChanged);
        // 
        // pnlOptions
        // 
        this.pnlOptions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.pnlOptions.Controls.Add(this.cbCleanTable);
        this.pnlOptions.Controls.Add(this.lnkLink);
        this.pnlOptions.Location = new Point(405, 1);
        this.pnlOptions.Name = ResourceStrings.aek(902682689);
        this.pnlOptions.Size = new Size(272, 18);
        this.pnlOptions.TabIndex = 28;
        // 
        // cbCleanTable
        // 
        this.cbCleanTable.AutoSize = true;
        this.cbCleanTable.Dock = DockStyle.Right;
        this.cbCleanTable.Location = new Point(88, 0);
        this.cbCleanTable.Name = ResourceStrings.aek(902682750);
        this.cbCleanTable.Size = new Size(127, 18);
        this.cbCleanTable.TabIndex = 10;
        this.cbCleanTable.Text = ResourceStrings.aek(902682732);
        this.cbCleanTable.UseVisualStyleBackColor = true;
        // 
        // lnkLink
        // 
        this.lnkLink.AutoSize = true;
        this.lnkLink.Dock = DockStyle.Right;
        this.lnkLink.Location = new Point(215, 0);
        this.lnkLink.Name = ResourceStrings.aek(902683031);
        this.lnkLink.Size = new Size(57, 13);
        this.lnkLink.TabIndex = 11;
        this.lnkLink.TabStop = true;
        this.lnkLink.Text = ResourceStrings.aek(902683012);
        this.lnkLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLink_LinkClicked);
        // 
        // numPlayCount
        // 
        this.numPlayCount.Location = new Point(423, 16);
        this.numPlayCount.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
        this.numPlayCount.Name = ResourceStrings.aek(902683061);
        this.numPlayCount.Size = new Size(103, 20);
        this.numPlayCount.TabIndex = 26;
        this.numPlayCount.Value = new decimal(new int[] { 10, 0, 0, 0 });
        // 
        // txtNullLabel
        // 
        this.txtNullLabel.Location = new Point(322, 15);
        this.txtNullLabel.Name = ResourceStrings.aek(902677131);
        this.txtNullLabel.Size = new Size(59, 20);
        this.txtNullLabel.TabIndex = 25;
        this.txtNullLabel.Text = ResourceStrings.aek(902677169);
        this.txtNullLabel.TextChanged += new EventHandler(this.txtNullLabel_TextChanged);
        // 
        // panBackGround
        // 
        this.panBackGround.BackColor = Color.White;
        this.panBackGround.Controls.Add(this.labelTable);
        this.panBackGround.Controls.Add(this.labelDatabase);
        this.panBackGround.Controls.Add(this.pictureBox1);
        this.panBackGround.Controls.Add(this.btnStart);
        this.panBackGround.Controls.Add(this.labelNullHint);
        this.panBackGround.Controls.Add(this.labelCount);
        this.panBackGround.Controls.Add(this.labelNullText);
        this.panBackGround.Controls.Add(this.cbTables);
        this.panBackGround.Controls.Add(this.cbDataBases);
        this.panBackGround.Controls.Add(this.txtNullLabel);
        this.panBackGround.Controls.Add(this.numPlayCount);
        this.panBackGround.Dock = DockStyle.Top;
        this.panBackGround.Location = new Point(3, 3);
        this.panBackGround.Name = ResourceStrings.aek(902663461);
        this.panBackGround.Size = new Size(857, 80);
        this.panBackGround.TabIndex = 32;
        // 
        // labelTable
        // 
        this.labelTable.AutoSize = true;
        this.labelTable.Location = new Point(12, 43);
        this.labelTable.Name = ResourceStrings.aek(902663885);
        this.labelTable.Size = new Size(34, 13);
        this.labelTable.TabIndex = 51;
        this.labelTable.Text = ResourceStrings.aek(902661419);
        this.labelTable.TextAlign = ContentAlignment.TopRight;
        // 
        // labelDatabase
        // 
        this.labelDatabase.AutoSize = true;
        this.labelDatabase.Location = new Point(12, 16);
        this.labelDatabase.Name = ResourceStrings.aek(902663606);
        this.labelDatabase.Size = new Size(53, 13);
        this.labelDatabase.TabIndex = 50;
        this.labelDatabase.Text = ResourceStrings.aek(902662674);
        this.labelDatabase.TextAlign = ContentAlignment.TopRight;
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ImageResources.GetBitmap28();
        this.pictureBox1.Location = new Point(756, 58);
        this.pictureBox1.Name = ResourceStrings.aek(902683043);
        this.pictureBox1.Size = new Size(30, 16);
        this.pictureBox1.TabIndex = 49;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Visible = false;
        // 
        // btnStart
        // 
        this.btnStart.BackColor = Color.Lavender;
        this.btnStart.Font = new Font(ResourceStrings.aek(902663260), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.btnStart.ForeColor = Color.Black;
        this.btnStart.Image = ImageResources.GetBitmap32();
        this.btnStart.ImageAlign = ContentAlignment.MiddleLeft;
        this.btnStart.Location = new Point(559, 14);
        this.btnStart.Name = ResourceStrings.aek(902669400);
        this.btnStart.Padding = new Padding(3, 0, 0, 0);
        this.btnStart.Size = new Size(110, 25);
        this.btnStart.TabIndex = 45;
        this.btnStart.Text = ResourceStrings.aek(902669386);
        this.btnStart.UseVisualStyleBackColor = false;
        this.btnStart.Click += new EventHandler(this.GenerateData);
        // 
        // labelNullHint
        // 
        this.labelNullHint.AutoSize = true;
        this.labelNullHint.Font = new Font(ResourceStrings.aek(902663260), 6.5f);
        this.labelNullHint.ForeColor = Color.DimGray;
        this.labelNullHint.Location = new Point(320, 36);
        this.labelNullHint.Name = ResourceStrings.aek(902662365);
        this.labelNullHint.Size = new Size(62, 12);
        this.labelNullHint.TabIndex = 33;
        this.labelNullHint.Text = ResourceStrings.aek(902683089);
        // 
        // labelCount
        // 
        this.labelCount.AutoSize = true;
        this.labelCount.Location = new Point(387, 18);
        this.labelCount.Name = ResourceStrings.aek(902663842);
        this.labelCount.Size = new Size(34, 13);
        this.labelCount.TabIndex = 32;
        this.labelCount.Text = ResourceStrings.aek(902683079);
        this.labelCount.TextAlign = ContentAlignment.TopRight;
        // 
        // labelNullText
        // 
        this.labelNullText.AutoSize = true;
        this.labelNullText.Location = new Point(262, 18);
        this.labelNullText.Name = ResourceStrings.aek(902667726);
        this.labelNullText.Size = new Size(58, 13);
        this.labelNullText.TabIndex = 31;
        this.labelNullText.Text = ResourceStrings.aek(902683122);
        this.labelNullText.TextAlign = ContentAlignment.TopRight;
        // 
        // pnlAltInfo
        // 
        this.pnlAltInfo.Dock = DockStyle.Top;
        this.pnlAltInfo.Location = new Point(3, 83);
        this.pnlAltInfo.Name = ResourceStrings.aek(902662226);
        this.pnlAltInfo.Size = new Size(857, 3);
        this.pnlAltInfo.TabIndex = 33;
        // 
        // splitter2
        // 
        this.splitter2.Location = new Point(180, 86);
        this.splitter2.Name = ResourceStrings.aek(902661642);
        this.splitter2.Size = new Size(3, 593);
        this.splitter2.TabIndex = 34;
        this.splitter2.TabStop = false;
        // 
        // statusPanel
        // 
        this.statusPanel.BackColor = Color.WhiteSmoke;
        this.statusPanel.Controls.Add(this.labelNumber);
        this.statusPanel.Controls.Add(this.statusSeparator);
        this.statusPanel.Dock = DockStyle.Bottom;
        this.statusPanel.Location = new Point(183, 656);
        this.statusPanel.Name = ResourceStrings.aek(902662606);
        this.statusPanel.Size = new Size(677, 23);
        this.statusPanel.TabIndex = 35;
        // 
        // labelNumber
        // 
        this.labelNumber.AutoSize = true;
        this.labelNumber.ForeColor = Color.DimGray;
        this.labelNumber.Location = new Point(6, 4);
        this.labelNumber.Name = ResourceStrings.aek(902683108);
        this.labelNumber.Size = new Size(0, 13);
        this.labelNumber.TabIndex = 2;
        // 
        // statusSeparator
        // 
        this.statusSeparator.BackColor = Color.Silver;
        this.statusSeparator.Dock = DockStyle.Top;
        this.statusSeparator.Location = new Point(0, 0);
        this.statusSeparator.Name = ResourceStrings.aek(902661935);
        this.statusSeparator.Size = new Size(677, 1);
        this.statusSeparator.TabIndex = 0;
        // 
        // panel13
        // 
        this.panel13.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.panel13.BackColor = Color.Silver;
        this.panel13.Location = new Point(297, 569);
        this.panel13.Name = ResourceStrings.aek(902682903);
        this.panel13.Size = new Size(367, 1);
        this.panel13.TabIndex = 36;
        // 
        // panel14
        // 
        this.panel14.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        this.panel14.Location = new Point(860, 90);
        this.panel14.Name = ResourceStrings.aek(902662609);
        this.panel14.Size = new Size(3, 566);
        this.panel14.TabIndex = 39;
        // 
        // panelResults
        // 
        this.panelResults.Controls.Add(this.pnlOptions);
        this.panelResults.Controls.Add(this.panel13);
        this.panelResults.Controls.Add(this.tcResults);
        this.panelResults.Controls.Add(this.tablesPanel);
        this.panelResults.Controls.Add(this.panel16);
        this.panelResults.Dock = DockStyle.Fill;
        this.panelResults.Location = new Point(183, 86);
        this.panelResults.Name = ResourceStrings.aek(902661817);
        this.panelResults.Size = new Size(677, 570);
        this.panelResults.TabIndex = 31;
        // 
        // tcResults
        // 
        this.tcResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.tcResults.Controls.Add(this.tpGrid);
        this.tcResults.Controls.Add(this.tpScript);
        this.tcResults.Location = new Point(299, 0);
        this.tcResults.Margin = new Padding(0);
        this.tcResults.Name = ResourceStrings.aek(902682939);
        this.tcResults.Padding = new Point(0, 0);
        this.tcResults.SelectedIndex = 0;
        this.tcResults.Size = new Size(359, 570);
        this.tcResults.TabIndex = 39;
        this.tcResults.SelectedIndexChanged += new EventHandler(this.tcResults_SelectedIndexChanged);
        // 
        // tpGrid
        // 
        this.tpGrid.Controls.Add(this.dgResults);
        this.tpGrid.Location = new Point(4, 22);
        this.tpGrid.Name = ResourceStrings.aek(902682925);
        this.tpGrid.Size = new Size(351, 544);
        this.tpGrid.TabIndex = 1;
        this.tpGrid.Text = ResourceStrings.aek(902682972);
        this.tpGrid.UseVisualStyleBackColor = true;
        // 
        // dgResults
        // 
        this.dgResults.AllowUserToAddRows = false;
        this.dgResults.AllowUserToDeleteRows = false;
        this.dgResults.AllowUserToOrderColumns = true;
        this.dgResults.BorderStyle = BorderStyle.None;
        this.dgResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgResults.Dock = DockStyle.Fill;
        this.dgResults.Location = new Point(0, 0);
        this.dgResults.Margin = new Padding(0);
        this.dgResults.Name = ResourceStrings.aek(902682954);
        rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        rowHeadersStyle.BackColor = SystemColors.Control;
        rowHeadersStyle.Font = new Font(ResourceStrings.aek(902663260), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        rowHeadersStyle.ForeColor = SystemColors.WindowText;
        rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeadersStyle.WrapMode = DataGridViewTriState.True;
        this.dgResults.RowHeadersDefaultCellStyle = rowHeadersStyle;
        this.dgResults.RowHeadersWidth = 60;
        this.dgResults.RowTemplate.DefaultCellStyle.BackColor = Color.White;
        this.dgResults.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
        this.dgResults.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.White;
        this.dgResults.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
        this.dgResults.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.dgResults.Size = new Size(351, 544);
        this.dgResults.TabIndex = 0;
        this.dgResults.CellClick += new DataGridViewCellEventHandler(this.dgResults_CellClick);
        this.dgResults.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgResults_CellPainting);
        this.dgResults.DataError += new DataGridViewDataErrorEventHandler(this.dgResults_DataError);
        // 
        // tpScript
        // 
        this.tpScript.Controls.Add(this.wbScript);
        this.tpScript.Location = new Point(4, 22);
        this.tpScript.Name = ResourceStrings.aek(902683006);
        this.tpScript.Padding = new Padding(3);
        this.tpScript.Size = new Size(351, 544);
        this.tpScript.TabIndex = 0;
        this.tpScript.Text = ResourceStrings.aek(902682989);
        this.tpScript.UseVisualStyleBackColor = true;
        // 
        // wbScript
        // 
        this.wbScript.Dock = DockStyle.Fill;
        this.wbScript.IsWebBrowserContextMenuEnabled = false;
        this.wbScript.Location = new Point(3, 3);
        this.wbScript.MinimumSize = new Size(20, 20);
        this.wbScript.Name = ResourceStrings.aek(902661783);
        this.wbScript.Size = new Size(345, 538);
        this.wbScript.TabIndex = 0;
        // 
        // tablesPanel
        // 
        this.tablesPanel.Dock = DockStyle.Top;
        this.tablesPanel.Location = new Point(300, 0);
        this.tablesPanel.Name = ResourceStrings.aek(902683290);
        this.tablesPanel.Size = new Size(377, 4);
        this.tablesPanel.TabIndex = 38;
        // 
        // panel16
        // 
        this.panel16.BackColor = Color.Silver;
        this.panel16.Controls.Add(this.panel8);
        this.panel16.Dock = DockStyle.Left;
        this.panel16.Location = new Point(0, 0);
        this.panel16.Name = ResourceStrings.aek(902683273);
        this.panel16.Padding = new Padding(0, 0, 3, 0);
        this.panel16.Size = new Size(300, 570);
        this.panel16.TabIndex = 24;
        // 
        // panel8
        // 
        this.panel8.BackColor = Color.WhiteSmoke;
        this.panel8.Dock = DockStyle.Fill;
        this.panel8.Location = new Point(0, 0);
        this.panel8.Name = ResourceStrings.aek(902683320);
        this.panel8.Size = new Size(297, 570);
        this.panel8.TabIndex = 0;
        // 
        // DataGeneratorPanel2
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.Silver;
        this.Controls.Add(this.panelResults);
        this.Controls.Add(this.panel14);
        this.Controls.Add(this.statusPanel);
        this.Controls.Add(this.splitter2);
        this.Controls.Add(this.header);
        this.Controls.Add(this.pnlAltInfo);
        this.Controls.Add(this.panBackGround);
        this.Name = ResourceStrings.aek(902683306);
        this.Padding = new Padding(3);
        this.Size = new Size(863, 682);
        this.Load += new EventHandler(this.MainForm_Load);
        this.header.ResumeLayout(false);
        this.panel9.ResumeLayout(false);
        this.panel9.PerformLayout();
        this.panel10.ResumeLayout(false);
        this.panel10.PerformLayout();
        this.pnlOptions.ResumeLayout(false);
        this.pnlOptions.PerformLayout();
        ((ISupportInitialize)this.numPlayCount).EndInit();
        this.panBackGround.ResumeLayout(false);
        this.panBackGround.PerformLayout();
        ((ISupportInitialize)this.pictureBox1).EndInit();
        this.statusPanel.ResumeLayout(false);
        this.statusPanel.PerformLayout();
        this.panelResults.ResumeLayout(false);
        this.tcResults.ResumeLayout(false);
        this.tpGrid.ResumeLayout(false);
        ((ISupportInitialize)this.dgResults).EndInit();
        this.tpScript.ResumeLayout(false);
        this.panel16.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion

    #region MainForm events
    /// <summary>
    /// Writes four settings, under the same keys ReloadDatabases reads, only while panel8 is
    /// enabled; any failure is shown to the user and swallowed.
    /// </summary>
    private void ClosingForm(object sender, EventArgs e)
    {
        try
        {
            if (this.panel8.Enabled == true)
            {
                MySettings.SetValue(ResourceStrings.aek(902683342), this.cEmptyLabel);
                MySettings.SetValue(ResourceStrings.aek(902683373), this.numPlayCount.Value.ToString());
                MySettings.SetValue(ResourceStrings.aek(902683157), this.cbCleanTable.Checked.ToString());
                MySettings.SetValue(ResourceStrings.aek(902683197), this.header.Width.ToString());
            }
        }
        catch (Exception ex)
        {
            SqlHelpers.ShowError(ex.Message);
            return;
        }
    }
    #endregion
    #region IDataGeneratorView Interface
    public void CloseContext()
    {
        this.ClosingForm(this, EventArgs.Empty);
    }

    /// <summary>
    /// Resets the view for a fresh session: it restores saved options, falling back to resource
    /// defaults, clears the old results, editors and columns, and then refills the database list.
    /// </summary>
    public void ReloadDatabases()
    {
        this.cbTables.Enabled = false;
        this.dgResults.ReadOnly = true;
        // Setting Text raises TextChanged, which also refreshes cEmptyLabel.
        this.txtNullLabel.Text = Convert.ToString(MySettings.GetValue(ResourceStrings.aek(902683342), string.Empty, typeof(string)));
        // NumericUpDown rejects values outside 0 to 1,000,000,000, so a saved count outside that
        // range would throw here.
        this.numPlayCount.Value = Convert.ToDecimal(MySettings.GetValue(ResourceStrings.aek(902683373), ResourceStrings.aek(902660600), typeof(int)));
        this.cbCleanTable.Checked = Convert.ToBoolean(MySettings.GetValue(ResourceStrings.aek(902683157), ResourceStrings.aek(902663178), typeof(bool)));
        this.header.Width = Convert.ToInt32(MySettings.GetValue(ResourceStrings.aek(902683197), ResourceStrings.aek(902660784), typeof(int)));
        this.wbScript.DocumentText = string.Empty;
        this.dgResults.DataSource = null;
        // panel8 hosts the editor of the selected column; clearing it removes any editor left from
        // the previous table.
        this.panel8.Controls.Clear();
        this.cbTablesReflection.Items.Clear();
        this.tcResults.SelectedIndex = 0;
        // FillServersList puts the combo back on index 0, so the database handler clears and
        // disables the table list.
        this.FillServersList();
        this.tcResults.Width = this.tablesPanel.Width + 3;
    }

    #endregion

    #region Private functions
    /// <summary>
    /// Index 0 is a placeholder item and the names from SqlHelpers.MessageLog follow it, so the
    /// database handler treats only index &gt; 0 as a real database.
    /// </summary>
    private void FillServersList()
    {
        this.Cursor = Cursors.WaitCursor;
        this.cbDataBases.Items.Clear();
        this.cbDataBases.Items.Add(ResourceStrings.aek(902667056));
        foreach (string iDbElement in SqlHelpers.MessageLog)
        {
            this.cbDataBases.Items.Add(iDbElement);
        }
        // Clearing the items sets SelectedIndex to -1, so this assignment always fires
        // cboDataBases_SelectedIndexChanged.
        this.cbDataBases.SelectedIndex = 0;
        this.Cursor = Cursors.Default;
    }
    #endregion

    #region Functions
    /// <summary>
    /// Generates numPlayCount rows for the checked columns. Each row is added to d_results and, for
    /// non-blob columns, also written as one script statement. Afterwards it binds a pruned copy to
    /// the grid and shows the script, or clears both when any value failed.
    /// </summary>
    private void GenerateData(object sender, EventArgs e)
    {
        // Stops before any state changes when no column is checked.
        if (this.cbTablesReflection.CheckedItems.Count == 0)
        {
            SqlHelpers.ShowInfo(ResourceStrings.aek(902683229));
            return;
        }
        // When the license check fails, the row count is forced to 50 and generation continues.
        if (!LicenseValidator.VerifyLicense())
        {
            SqlHelpers.ShowInfo(ResourceStrings.aek(902683261));
            this.numPlayCount.Value = new decimal(50);
        }
        try
        {
            SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;
            // Off while rows are generated: the per-row DoEvents lets clicks through.
            this.btnStart.Enabled = false;
            this.wbScript.DocumentText = string.Empty;
            RandomValueGenerator pTrGenerator = new RandomValueGenerator();
            StringBuilder pInsert = new StringBuilder();
            this.wbScript.DocumentText = string.Empty;
            this.dgResults.DataSource = null;
            // Number of rows requested. nRow counts the rows that have succeeded so far.
            long Play = System.Convert.ToInt64(this.numPlayCount.Value);
            int nRow = 0;
            // Reads the table's schema and column types through a query built from the table name;
            // NewRow below depends on these columns.
            this.d_results = DatabaseHelper.QueryTable(string.Format(ResourceStrings.aek(902683534), this.cbTables.Text), this.cbDataBases.Text, false, true);
            // Resets each editor's control. For identity columns it also turns on DataTable
            // auto-increment, so NewRow fills them and no editor value is needed.
            foreach (IValueEditor iArrayElement in FieldsArray)
            {
                iArrayElement.ClearControl();
                if (iArrayElement.CurColumn.Identity)
                {
                    this.d_results.Columns[iArrayElement.CurColumn.Name].AutoIncrement = true;
                    // Seed from the table's current identity value: values above 1 are advanced by
                    // one, so 41 becomes 42, while 0 and 1 are used unchanged.
                    long nIndentity = System.Convert.ToInt64(DatabaseHelper.QueryTable(ResourceStrings.aek(902683554) + this.cbTables.Text + ResourceStrings.aek(902683599), this.cbDataBases.Text, false, true).Rows[0][0]);
                    if (nIndentity > 1)
                    {
                        nIndentity++;
                    }
                    this.d_results.Columns[iArrayElement.CurColumn.Name].AutoIncrementSeed = nIndentity;
                    this.d_results.Columns[iArrayElement.CurColumn.Name].AutoIncrementStep = iArrayElement.CurColumn.IdentityIncrement;
                }
            }
            // Error state kept across rows: the failing column's name, the message, whether any
            // checked non-blob column exists, and whether a checked blob column exists.
            string sThereWasAndError = string.Empty;
            string nScriptErrorMessage = string.Empty;
            bool nIsFirstNotSupportedColumn = false;
            bool nThereWereDefaultConstraint = false;
            // An error sets i to Play, so the current row finishes its bookkeeping and then the
            // loop ends.
            for (long i = 0; i < Play; i++)
            {
                nRow++;
                // Rows after the first are preceded by a separator.
                if (i > 0)
                {
                    pInsert.Append(ResourceStrings.aek(902676669));
                }
                // Each statement opens with a formatted keyword, the formatted table name and an
                // opening text, followed by the column list.
                pInsert.Append(ValueFormatter.FormatValueA(ResourceStrings.aek(902683641)));
                pInsert.Append(ValueFormatter.FormatValueB(this.cbTables.Text));
                pInsert.Append(ResourceStrings.aek(902683628));

                DataRow pSqlRow = this.d_results.NewRow();
                //Insert Fields List
                foreach (string sListItem in this.cbTablesReflection.CheckedItems)
                {
                    // Matched by column name. RangeBlob columns are left out of the script's
                    // column list but still get a value in the DataRow.
                    IValueEditor pField = this.FieldsArray.Find(iField => iField.CurColumn.Name == sListItem);
                    if (pField.GetType() != typeof(RangeBlob))
                    {
                        pInsert.Append(ValueFormatter.FormatValueB(pField.CurColumn.Name));
                        pInsert.Append(ResourceStrings.aek(902668566));
                        nIsFirstNotSupportedColumn = true;
                    }
                    else
                    {
                        nThereWereDefaultConstraint = true;
                    }
                }

                //End fields list
                pInsert.Remove(pInsert.Length - 1, 1);
                // The line above dropped the trailing separator after the last column; this closes
                // the column list and opens the value list.
                pInsert.Append(ResourceStrings.aek(902683621) + ValueFormatter.FormatValueA(ResourceStrings.aek(902683422)) + ResourceStrings.aek(902683628));
                // With no checked non-blob column, the flag is never set and the builder is
                // emptied on every row, so the script stays empty.
                if (!nIsFirstNotSupportedColumn)
                {
                    pInsert.Remove(0, pInsert.Length);
                }
                // Second pass in the same checked order, so values line up with the column names
                // written above.
                foreach (string rListItem in this.cbTablesReflection.CheckedItems)
                {
                    IValueEditor field = this.FieldsArray.Find(iField => iField.CurColumn.Name == rListItem);
                    object fieldValue = null;
                    try
                    {
                        fieldValue = field.GetValue(pTrGenerator, this.cbDataBases.Text);
                    }
                    catch (ValueGenerationException)
                    {
                        nRow--;
                        sThereWasAndError = rListItem;
                        i = Play;
                        nScriptErrorMessage = ResourceStrings.aek(902683403);
                        break;
                    }
                    catch (Exception ex)
                    {
                        nRow--;
                        i = Play;
                        sThereWasAndError = rListItem;
                        nScriptErrorMessage = ex.Message;
                        break;
                    }
                    try
                    {
                        if (fieldValue == null)
                        {
                            // A null value from an editor is stored as DBNull.Value so the DataRow
                            // accepts it.
                            pSqlRow[rListItem] = DBNull.Value;
                        }
                        else
                        {
                            pSqlRow[rListItem] = fieldValue;
                        }
                        // Blob values stay out of the script. Null becomes a formatted null
                        // literal, and other values are formatted by SqlHelpers.FormatSqlValue
                        // using the column and the null-label text.
                        if (field.GetType() != typeof(RangeBlob))
                        {
                            if (fieldValue == null)
                            {
                                pInsert.Append(ValueFormatter.FormatValueC(ResourceStrings.aek(902676635)));
                            }
                            else
                            {
                                pInsert.Append(ValueFormatter.FormatValueD(SqlHelpers.FormatSqlValue(field.CurColumn, fieldValue, this.txtNullLabel.Text).ToString()));
                            }
                            pInsert.Append(ResourceStrings.aek(902668566));
                        }
                    }
                    catch (Exception ex)
                    {
                        nRow--;
                        i = Play;
                        nScriptErrorMessage = field.CurColumn.Name + ResourceStrings.aek(902683431) + ex.Message;
                        break;
                    }
                }
                // Replaces the trailing value separator with the row terminator, then shows
                // progress: the button shows the row number, and the status label shows, for
                // example, 7 of 10.
                if (pInsert.Length > 0)
                {
                    pInsert.Remove(pInsert.Length - 1, 1);
                    pInsert.AppendLine(ResourceStrings.aek(902666283));
                    this.btnStart.Text = nRow.ToString();
                    SqlHelpers.StatusLabel.Text = string.Format(ResourceStrings.aek(902683487), nRow, this.numPlayCount.Value);
                }
                this.d_results.Rows.Add(pSqlRow);
                // Keeps the UI painting during long runs.
                Application.DoEvents();
            }
            // Collects the columns that are not checked, so they can be removed from the grid's
            // copy.
            List<string> sFalseColumns = new List<string>();
            foreach (DataColumn iColumn in this.d_results.Columns)
            {
                bool hasSelectedColumn = false;
                foreach (string pSelectedColumn in this.cbTablesReflection.CheckedItems)
                {
                    if (iColumn.ColumnName == pSelectedColumn)
                    {
                        hasSelectedColumn = true;
                    }
                }
                if (!hasSelectedColumn)
                {
                    sFalseColumns.Add(iColumn.ColumnName);
                }
            }
            // Clone copies the schema and Merge copies the rows. Columns are removed only from
            // this copy, so d_results keeps them all for saving.
            DataTable dtlTemp = this.d_results.Clone();
            dtlTemp.Merge(this.d_results);
            foreach (string tColumn in sFalseColumns)
            {
                dtlTemp.Columns.Remove(tColumn);
            }
            this.dgResults.DataSource = dtlTemp;
            // Null cells show resource text in text columns and pictureBox1's image in image
            // columns.
            for (int sColumn = 0; sColumn < this.dgResults.Columns.Count; sColumn++)
            {
                if (this.dgResults.Columns[sColumn].CellType == typeof(DataGridViewTextBoxCell))
                {
                    this.dgResults.Columns[sColumn].DefaultCellStyle.NullValue = ResourceStrings.aek(902683519);
                }
                else if (this.dgResults.Columns[sColumn].CellType == typeof(DataGridViewImageCell))
                {
                    this.dgResults.Columns[sColumn].DefaultCellStyle.NullValue = this.pictureBox1.Image;
                }
            }
            this.wbScript.DocumentText = ValueFormatter.FormatValueE(pInsert.ToString());
            this.btnStart.Text = ResourceStrings.aek(902669386);
            // This info message appears even when a row failed; the error message follows it
            // below.
            SqlHelpers.ShowInfo(SqlHelpers.StatusLabel.Text + ResourceStrings.aek(902683498));
            // Fewer successful rows than requested means a value failed: d_results and the script
            // are cleared, so saving finds no rows, while the grid still shows its copy.
            if (nRow < Play)
            {
                this.d_results.Rows.Clear();
                this.wbScript.DocumentText = string.Empty;
                nScriptErrorMessage = ResourceStrings.aek(902681783) + sThereWasAndError + ResourceStrings.aek(902681767) + nScriptErrorMessage;
                SqlHelpers.ShowError(nScriptErrorMessage);
            }
            else if (nThereWereDefaultConstraint)
            {
                SqlHelpers.ShowInfo(ResourceStrings.aek(902681809));
            }
            this.tcResults.SelectedIndex = 0;
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
        }
        catch (Exception e1)
        {
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
            SqlHelpers.ShowError(e1.StackTrace);
        }
        // Runs after both success and failure: it re-enables the button and recomputes the gold
        // column from the selected list item, since the grid's columns were rebuilt.
        this.btnStart.Enabled = true;
        string nCurColumnName = this.cbTablesReflection.SelectedItem.ToString();
        if (this.dgResults.Columns[nCurColumnName] != null)
        {
            this.GridCheckedColumn = this.dgResults.Columns[nCurColumnName].Index;
        }
        else
        {
            this.GridCheckedColumn = -1;
        }
        this.dgResults.Refresh();
    }
    /// <summary>
    /// Index 0 is the placeholder. A real database lists its non-system tables from the primary
    /// server after a placeholder; setting index 0 fires the table handler, which clears the column
    /// list.
    /// </summary>
    private void cboDataBases_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        try
        {
            if (this.cbDataBases.SelectedIndex > 0)
            {
                this.cbTables.Enabled = true;
                this.cbTables.Items.Clear();
                this.cbTables.Items.Add(ResourceStrings.aek(902676649));
                foreach (Table aTable in SqlHelpers.GetPrimaryServer().Databases[this.cbDataBases.Text].Tables)
                {
                    if (!aTable.IsSystemObject)
                    {
                        this.cbTables.Items.Add(aTable.Name);
                    }
                }
                this.cbTables.SelectedIndex = 0;
            }
            else
            {
                this.cbTables.Items.Clear();
                this.cbTables.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            this.Cursor = Cursors.Default;
            // Shows the inner exception's message when there is one, otherwise the exception's own
            // message.
            if (ex.InnerException != null)
            {
                SqlHelpers.ShowError(ex.InnerException.Message);
            }
            else
            {
                SqlHelpers.ShowError(ex.Message);
            }
        }
        this.Cursor = Cursors.Default;
    }
    /// <summary>
    /// Rebuilds FieldsArray and the column list for the chosen table. It picks an editor by SQL
    /// type and sets each column's initial check and grayed state. It warns when no column is in
    /// the primary key.
    /// </summary>
    private void cboTables_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        bool sPrimaryKey = false;
        this.dgResults.DataSource = null;
        // Grayed marks are cleared even for the placeholder, so stale indices never carry over to
        // the next table.
        this.cbTablesReflection.GrayedIndices.Clear();
        if (this.cbTables.SelectedIndex > 0)
        {
            this.FieldsArray.Clear();
            this.cbTablesReflection.Items.Clear();
            try
            {
                // SMO returns null for an unknown table name, which is reported here.
                Table SqlTable = SqlHelpers.GetPrimaryServer().Databases[this.cbDataBases.Text].Tables[this.cbTables.Text];
                if (SqlTable == null)
                {
                    this.Cursor = Cursors.Default;
                    SqlHelpers.ShowError(ResourceStrings.aek(902676528) + this.cbTables.Text + ResourceStrings.aek(902672093));
                    return;
                }
                foreach (Column TableColumn in SqlTable.Columns)
                {
                    if (TableColumn.InPrimaryKey)
                    {
                        sPrimaryKey = true;
                    }
                    IValueEditor curClass = null;
                    // Maps SQL types to editors; for example, Money goes to StringFieldControl and
                    // VarBinary to RangeBlob, and any unlisted type gets RangeNotSupported.
                    switch (TableColumn.DataType.SqlDataType)
                    {
                        case SqlDataType.Bit:
                            curClass = new ColumnEditorControl(TableColumn); break;
                        case SqlDataType.DateTime:
                        case SqlDataType.SmallDateTime:
                        case SqlDataType.Date:
                        case SqlDataType.Time:
                        case SqlDataType.DateTime2:
                            curClass = new ColumnDateEditor(TableColumn); break;
                        case SqlDataType.BigInt:
                        case SqlDataType.Int:
                        case SqlDataType.SmallInt:
                        case SqlDataType.TinyInt:
                            curClass = new ColumnValueEditor(TableColumn); break;
                        case SqlDataType.Char:
                        case SqlDataType.NChar:
                        case SqlDataType.NText:
                        case SqlDataType.NVarChar:
                        case SqlDataType.NVarCharMax:
                        case SqlDataType.Text:
                        case SqlDataType.VarChar:
                        case SqlDataType.VarCharMax:
                            curClass = new ColumnValueEditor2(TableColumn); break;
                        case SqlDataType.UniqueIdentifier:
                            curClass = new ColumnValueEditor3(TableColumn); break;
                        case SqlDataType.Decimal:
                        case SqlDataType.Float:
                        case SqlDataType.Money:
                        case SqlDataType.Real:
                        case SqlDataType.SmallMoney:
                        case SqlDataType.Numeric:
                            curClass = new StringFieldControl(TableColumn); break;
                        case SqlDataType.Binary:
                        case SqlDataType.Image:
                        case SqlDataType.VarBinary:
                        case SqlDataType.VarBinaryMax:
                            curClass = new RangeBlob(TableColumn); break;
                        default:
                            curClass = new RangeNotSupported(TableColumn); break;
                    }
                    FieldsArray.Add(curClass);
                    // Turning IsAccessible off makes clbTablesColumns_ItemCheck skip its rules
                    // while SetItemChecked runs from code below; it is turned back on at the end
                    // of each column.
                    this.IsAccessible = false;
                    ((Control)curClass).Enabled = false;
                    this.cbTablesReflection.Items.Add(TableColumn.Name);
                    // Identity columns are grayed and unchecked, since auto-increment fills them.
                    // Non-nullable columns are checked, enabled and grayed. Nullable columns start
                    // unchecked and are grayed only when their type is unsupported.
                    if (TableColumn.Identity)
                    {
                        this.cbTablesReflection.GrayedIndices.Add(this.cbTablesReflection.Items.Count - 1);
                        this.cbTablesReflection.SetItemChecked(this.cbTablesReflection.Items.Count - 1, false);
                    }
                    else if (!TableColumn.Nullable)
                    {
                        this.cbTablesReflection.SetItemChecked(this.cbTablesReflection.Items.Count - 1, true);
                        ((Control)curClass).Enabled = true;
                        this.cbTablesReflection.GrayedIndices.Add(this.cbTablesReflection.Items.Count - 1);
                    }
                    else
                    {
                        if (curClass.GetType() == typeof(RangeNotSupported))
                        {
                            this.cbTablesReflection.GrayedIndices.Add(this.cbTablesReflection.Items.Count - 1);
                        }
                        this.cbTablesReflection.SetItemChecked(this.cbTablesReflection.Items.Count - 1, false);
                    }
                    this.IsAccessible = true;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (ex.InnerException != null)
                {
                    SqlHelpers.ShowError(ex.InnerException.Message);
                }
                else
                {
                    SqlHelpers.ShowError(ex.Message);
                }
            }
        }
        else
        {
            this.cbTablesReflection.Items.Clear();
        }
        // Selecting the first item fires SelectedIndexChanged, which shows that column's editor in
        // panel8.
        if (this.cbTablesReflection.Items.Count > 0)
        {
            this.cbTablesReflection.SelectedIndex = 0;
        }
        this.Cursor = Cursors.Default;
        // The warning runs after the cursor is restored and only for a real table.
        if (!sPrimaryKey && this.cbTables.SelectedIndex > 0)
        {
            SqlHelpers.ShowInfo(ResourceStrings.aek(902676577));
        }
    }
    /// <summary>
    /// Runs before the check state changes and vetoes a change by rewriting e.NewValue. Identity
    /// columns always stay unchecked. Unchecking a non-nullable column needs a Yes answer,
    /// otherwise it stays checked. Nullable unsupported columns are forced unchecked. The editor's
    /// Enabled then follows the final state.
    /// </summary>
    private void clbTablesColumns_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (this.IsAccessible)
        {
            IValueEditor FieldClass = this.FieldsArray[e.Index];
            if (FieldClass.CurColumn.Identity)
            {
                e.NewValue = CheckState.Unchecked;
                SqlHelpers.ShowInfo(ResourceStrings.aek(902676866));
                return;
            }
            Control currentCLass = ((Control)FieldClass);
            if (!FieldClass.CurColumn.Nullable)
            {
                if (e.NewValue != CheckState.Checked)
                {
                    if (SqlHelpers.AskYesNoCancel(ResourceStrings.aek(902676948)) != DialogResult.Yes)
                    {
                        e.NewValue = CheckState.Checked;
                    }
                }
            }
            else
            {
                if (currentCLass.GetType() == typeof(RangeNotSupported))
                {
                    e.NewValue = CheckState.Unchecked;
                    SqlHelpers.ShowInfo(ResourceStrings.aek(902676736));
                }
            }
            if (e.NewValue == CheckState.Checked)
            {
                currentCLass.Enabled = true;
            }
            else
            {
                currentCLass.Enabled = false;
            }
        }
    }
    /// <summary>
    /// Shows the selected column's editor filling panel8, one at a time, and highlights the grid
    /// column with the same name if the grid has one.
    /// </summary>
    private void clbTablesColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
        Control classUT = (Control)this.FieldsArray[this.cbTablesReflection.SelectedIndex];
        string nCurColumnName = this.cbTablesReflection.SelectedItem.ToString();
        if (this.dgResults.Columns[nCurColumnName] != null)
        {
            this.GridCheckedColumn = this.dgResults.Columns[nCurColumnName].Index;
        }
        else
        {
            this.GridCheckedColumn = -1;
        }
        this.dgResults.Refresh();
        classUT.Dock = DockStyle.Fill;
        this.panel8.Controls.Clear();
        this.panel8.Controls.Add(classUT);
    }
    private void MainForm_Load(object sender, EventArgs e)
    {
    }
    private void checkBox2_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Sets only the non-grayed items; identity, non-nullable and unsupported columns keep their
    /// state. Each change still passes through the ItemCheck handler.
    /// </summary>
    private void cbCheckAll_CheckedChanged(object sender, EventArgs e)
    {
        if (this.cbCheckAll.Checked)
        {
            for (int i = 0; i < this.cbTablesReflection.Items.Count; i++)
            {
                if (!this.cbTablesReflection.GrayedIndices.Contains(i))
                {
                    this.cbTablesReflection.SetItemChecked(i, true);
                }
            }
        }
        else
        {
            for (int i = 0; i < this.cbTablesReflection.Items.Count; i++)
            {
                if (!this.cbTablesReflection.GrayedIndices.Contains(i))
                {
                    this.cbTablesReflection.SetItemChecked(i, false);
                }
            }
        }
    }
    /// <summary>
    /// After confirmation, saves d_results to the chosen table, passing the clean-table flag and
    /// the link label, and restores the link text afterwards. A result of -1 suppresses the
    /// message, which otherwise shows the saved count against the generated count.
    /// </summary>
    private void lnkLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        if (DialogResult.Yes != MessageBox.Show(ResourceStrings.aek(902681628), ResourceStrings.aek(902681681), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
            return;
        }
        SqlHelpers.ParentForm.Cursor = Cursors.WaitCursor;
        // No generated rows, or rows cleared after a failed run, leave nothing to save.
        if (this.d_results == null || this.d_results.Rows.Count == 0)
        {
            SqlHelpers.ParentForm.Cursor = Cursors.Default;
            SqlHelpers.ShowInfo(ResourceStrings.aek(902681678));
            return;
        }
        long replicatedRows = DatabaseHelper.SaveTable(this.d_results, this.cbDataBases.Text, this.cbTables.Text, this.cbCleanTable.Checked, this.lnkLink);
        this.lnkLink.Text = ResourceStrings.aek(902683012);
        SqlHelpers.ParentForm.Cursor = Cursors.Default;
        if (replicatedRows > -1)
        {
            SqlHelpers.ShowInfo(string.Format(ResourceStrings.aek(902681719), replicatedRows, this.d_results.Rows.Count));
        }
    }
    private void txtNullLabel_TextChanged(object sender, EventArgs e)
    {
        this.cEmptyLabel = this.txtNullLabel.Text.Trim();
    }
    private void tcResults_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    #endregion
    #region IDataGeneratorView members

    public string GetHostName()
    {
        return this.Name;
    }

    public void SetHostName(string value)
    {
        this.Name = value;
    }

    public bool GetHostShown()
    {
        return this.Visible;
    }

    /// <summary>
    /// Each call also docks the panel to fill its host before showing or hiding it.
    /// </summary>
    public void SetHostShown(bool value)
    {
        this.Dock = DockStyle.Fill;
        this.Visible = value;
    }

    /// <summary>
    /// Adapters to the view interface: the button text is the control's Name, and selection shows
    /// or hides the panel.
    /// </summary>
    public string ToolStripBtnText() { return GetHostName(); }

    public void ToolStripBtnText(string tag) { SetHostName(tag); }

    public void IsSelected(bool selected) { SetHostShown(selected); }
    #endregion
    #region Grid Selections
    /// <summary>
    /// Row-header clicks have ColumnIndex -1 and are ignored. Selecting the matching list item
    /// fires its SelectedIndexChanged handler, which shows that column's editor.
    /// </summary>
    private void dgResults_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex < 0) return;
        GridCheckedColumn = e.ColumnIndex;
        this.cbTablesReflection.SelectedItem = this.dgResults.Columns[e.ColumnIndex].Name;
        this.dgResults.Refresh();
    }
    private void dgResults_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        // There is no row check here, so the column header of the highlighted column is painted
        // gold too.
        if (e.ColumnIndex == GridCheckedColumn)
        {
            e.CellStyle.BackColor = Color.Gold;
            e.CellStyle.SelectionBackColor = Color.Gold;
            e.CellStyle.SelectionForeColor = Color.Black;
        }
        // Row headers are numbered from one while column 0 paints, so row index 0 shows "1".
        if (e.ColumnIndex == 0 && e.RowIndex > -1)
        {
            this.dgResults.Rows[e.RowIndex].HeaderCell.Value = (e.RowIndex + 1).ToString();
        }
        // Cells whose text, lowercased, equals the script's null literal are drawn in gray, as are
        // cells with no formatted value.
        if (e.FormattedValue == null || e.FormattedValue.ToString().ToLower() == ResourceStrings.aek(902676635))
        {
            e.CellStyle.ForeColor = Color.Gray;
        }
    }
    private void dgResults_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        // Grid data errors are handled here and go no further.
        e.Cancel = true;
    }
    #endregion
}
