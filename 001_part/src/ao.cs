/*
 * Provides two WinForms pieces. The first is a form that shows an HTML string in an embedded
 * browser and lets the user save that HTML to a file, written with the encoding given at
 * construction. The second is a control for one SMO column: it shows the column's name and SQL
 * data type, and passes its check box state to a RandomValueGenerator when a value is requested.
 */
#pragma warning disable 0169
#pragma warning disable 0414
#pragma warning disable 0219
#pragma warning disable 0168
#pragma warning disable 0162
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

public sealed class HtmlPreviewForm : Form {
    /// <summary>
    /// Set once in the constructor and used only when writing the saved file.
    /// </summary>
    Encoding mEncoding;
    private IContainer components;
    private WebBrowser webBrowser1;
    private Panel panel1;
    private SaveFileDialog saveFileDialog1;
    private LinkLabel linkLabel1;
    private Button btnCancel;
    /// <summary>
    /// Used both in the window caption and as the base of the suggested file name.
    /// </summary>
    string mTitle = String.Empty;
    public HtmlPreviewForm(String pHTML, String pTitle, Encoding pEncoding) {
        InitializeComponent();

        mEncoding = pEncoding;
        this.Text = String.Format(ResourceStrings.aek(902676398), pTitle);
        mTitle = pTitle;
        webBrowser1.DocumentText = pHTML;
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // The save link does nothing when the document is empty or only whitespace.
        if (webBrowser1.DocumentText.Trim() == String.Empty) return;

        SaveFileDialog lSaveFile = new SaveFileDialog();
        lSaveFile.FileName = mTitle + ResourceStrings.aek(902676424);
        lSaveFile.DefaultExt = ResourceStrings.aek(902676477);
        lSaveFile.Filter = ResourceStrings.aek(902676471);
        lSaveFile.AddExtension = true;
        lSaveFile.RestoreDirectory = true;
        lSaveFile.Title = ResourceStrings.aek(902676285);
        try {
            if (lSaveFile.ShowDialog() == DialogResult.OK) {
                // Append is false, so an existing file is overwritten. Any failure in the dialog
                // or the write is shown through SqlHelpers.ShowError rather than thrown.
                using (StreamWriter writer = new StreamWriter(lSaveFile.FileName, false, mEncoding)) {
                    writer.Write(webBrowser1.DocumentText);
                    writer.Flush();
                    writer.Close();
                }
            }
        } catch (Exception exc) {
            SqlHelpers.ShowError(exc.Message);
        }
        // Reached after both a successful save and a handled failure, so the dialog is always
        // disposed.
        lSaveFile.Dispose();
        lSaveFile = null;
    }

    private void FormHtml_Load(object sender, EventArgs e) {
    }

    private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The 1x1 button is registered as CancelButton, so pressing Escape triggers it, and a modal
    /// form closes with DialogResult.Cancel.
    /// </summary>
    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(HtmlPreviewForm));
        webBrowser1 = new WebBrowser();
        panel1 = new Panel();
        linkLabel1 = new LinkLabel();
        btnCancel = new Button();
        saveFileDialog1 = new SaveFileDialog();
        panel1.SuspendLayout();
        this.SuspendLayout();
        webBrowser1.Dock = DockStyle.Fill;
        webBrowser1.Location = new Point(0, 0);
        webBrowser1.MinimumSize = new Size(20, 20);
        webBrowser1.Name = ResourceStrings.aek(902661783);
        webBrowser1.Size = new Size(727, 530);
        webBrowser1.TabIndex = 3;
        webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
        panel1.BackColor = Color.DarkGray;
        panel1.Controls.Add(linkLabel1);
        panel1.Controls.Add(webBrowser1);
        panel1.Controls.Add(btnCancel);
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new Point(0, 0);
        panel1.Name = ResourceStrings.aek(902663619);
        panel1.Size = new Size(727, 530);
        panel1.TabIndex = 14;
        linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        linkLabel1.AutoSize = true;
        linkLabel1.BackColor = Color.White;
        linkLabel1.DisabledLinkColor = Color.Transparent;
        linkLabel1.Location = new Point(645, 1);
        linkLabel1.Name = ResourceStrings.aek(902676311);
        linkLabel1.Size = new Size(63, 13);
        linkLabel1.TabIndex = 48;
        linkLabel1.TabStop = true;
        linkLabel1.Text = ResourceStrings.aek(902676293);
        linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(561, 4);
        btnCancel.Name = ResourceStrings.aek(902663435);
        btnCancel.Size = new Size(1, 1);
        btnCancel.TabIndex = 49;
        btnCancel.Text = ResourceStrings.aek(902676343);
        btnCancel.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = btnCancel;
        this.ClientSize = new Size(727, 530);
        this.Controls.Add(panel1);
        this.Icon = (Icon)resources.GetObject(ResourceStrings.aek(902662637));
        this.Name = ResourceStrings.aek(902676325);
        this.StartPosition = FormStartPosition.CenterParent;
        this.Load += new EventHandler(FormHtml_Load);
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        this.ResumeLayout(false);
    }
}

public sealed class ColumnEditorControl : UserControl, IValueEditor {

    Microsoft.SqlServer.Management.Smo.Column mColumn;
    private IContainer components;
    private CheckBox cbSetNull;
    private Panel panel1;
    private Label lbNameCol;
    public ColumnEditorControl(Microsoft.SqlServer.Management.Smo.Column pColumn) {
        InitializeComponent();
        mColumn = pColumn;
        lbNameCol.Text = mColumn.Name + ResourceStrings.aek(902666297) + mColumn.DataType.SqlDataType.ToString();
        // For non-nullable columns the box is unchecked and locked, so null can't be requested.
        // Nullable columns start with the box checked.
        if (mColumn.Nullable == false) {
            cbSetNull.Checked = false;
            cbSetNull.Enabled = false;
        } else {
            cbSetNull.Checked = true;
        }
    }

    public void ClearControl() {
    }

    public object GetValue(RandomValueGenerator pRuleSystem, string pConditions) {
        // The result depends only on the check box state, which is passed to the generator.
        return pRuleSystem.RandomBooleanString(cbSetNull.Checked);
    }

    public Microsoft.SqlServer.Management.Smo.Column CurColumn {
        get { return mColumn; }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        cbSetNull = new CheckBox();
        panel1 = new Panel();
        lbNameCol = new Label();
        panel1.SuspendLayout();
        this.SuspendLayout();
        cbSetNull.AutoSize = true;
        cbSetNull.Location = new Point(11, 35);
        cbSetNull.Name = ResourceStrings.aek(902667923);
        cbSetNull.Size = new Size(69, 17);
        cbSetNull.TabIndex = 17;
        cbSetNull.Text = ResourceStrings.aek(902667909);
        cbSetNull.UseVisualStyleBackColor = true;
        panel1.BackColor = SystemColors.ControlDark;
        panel1.Controls.Add(lbNameCol);
        panel1.Dock = DockStyle.Top;
        panel1.Location = new Point(2, 2);
        panel1.Name = ResourceStrings.aek(902663619);
        panel1.Size = new Size(286, 21);
        panel1.TabIndex = 33;
        lbNameCol.AutoSize = true;
        lbNameCol.Font = new Font(ResourceStrings.aek(902663260), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        lbNameCol.ForeColor = SystemColors.ButtonHighlight;
        lbNameCol.Location = new Point(1, 2);
        lbNameCol.Name = ResourceStrings.aek(902661739);
        lbNameCol.Size = new Size(26, 16);
        lbNameCol.TabIndex = 24;
        lbNameCol.Text = ResourceStrings.aek(902682712);
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.WhiteSmoke;
        this.Controls.Add(panel1);
        this.Controls.Add(cbSetNull);
        this.Name = ResourceStrings.aek(902682706);
        this.Padding = new Padding(2);
        this.Size = new Size(290, 275);
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
