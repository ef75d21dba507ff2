/*
 * Lets the user choose how random string values are made for one SQL Server column, then produces
 * them on request. The constructor fits the length limits and header to the column's SqlDataType.
 * Four radio buttons pick letters, segments, table values or a list file, and OnOptionChanged
 * enables only the inputs of the chosen mode. GetValue calls the matching RandomValueGenerator
 * method and checks the result's length against the column's limit. usedValues and the cached
 * listContent persist across GetValue calls: ClearControl resets the first, and the list links or
 * a new list selection reset the second.
 */
using System.Windows.Forms;
using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.SqlServer.Management.Smo;

public sealed class ColumnValueEditor2 : UserControl, IValueEditor
{
    private IContainer components;

    private Label maxLengthLabel;

    private Label minLengthLabel;

    private TextBox tableValuesTextBox;

    private TextBox segmentsTextBox;

    private RadioButton tableRadioButton;

    private RadioButton segmentRadioButton;

    private RadioButton lettersRadioButton;

    private NumericUpDown maxLengthUpDown;

    private NumericUpDown minLengthUpDown;

    private CheckBox nullableCheckBox;

    private CheckBox lettersOptionCheckBox;

    private Panel headerPanel;

    private Label headerLabel;

    private CheckBox uniqueCheckBox;

    private CheckBox lettersExtraCheckBox;

    private EllipsisButton tableInfoButton;

    private EllipsisButton segmentInfoButton;

    private EllipsisButton listInfoButton;

    private LinkLabel editListLinkLabel;

    private ComboBox listComboBox;

    private RadioButton listRadioButton;

    private LinkLabel reloadListLinkLabel;

    private Column column;

    /// <summary>
    /// Passed to every generator call together with the unique flag; it keeps growing across
    /// GetValue calls until ClearControl empties it.
    /// </summary>
    private List<string> usedValues = new List<string>();

    /// <summary>
    /// Full paths aligned with listComboBox shifted by one, because item 0 is a placeholder: combo
    /// item i maps to listFiles[i - 1].
    /// </summary>
    private List<string> listFiles = new List<string>();

    /// <summary>
    /// Cached text of the selected list file; empty means the file is read from disk on the next
    /// list-mode GetValue.
    /// </summary>
    private string listContent = string.Empty;

    public ColumnValueEditor2(Column column)
    {
        InitializeComponent();
        this.tableInfoButton.SetToolTip(ResourceStrings.aek(902668033));
        this.segmentInfoButton.SetToolTip(ResourceStrings.aek(902666399));
        this.listInfoButton.SetToolTip(ResourceStrings.aek(902666421));
        this.column = column;
        // Replaces the designer minimum of -1,000,000,000, so a minimum length can never go below
        // zero.
        this.minLengthUpDown.Minimum = new decimal(0);
        SqlDataType dataType = this.column.DataType.SqlDataType;
        // Other data types match no case, so both limits keep their designer values; GetValue then
        // throws for such a column whenever a value is produced.
        switch (dataType)
        {
            case SqlDataType.Char:
            case SqlDataType.NChar:
            case SqlDataType.NVarChar:
            case SqlDataType.VarChar:
                // For nchar(5) both maxima become 5, and NumericUpDown pulls the designer's
                // default maximum length of 10 down to 5.
                this.minLengthUpDown.Maximum = this.column.DataType.MaximumLength;
                this.maxLengthUpDown.Maximum = this.column.DataType.MaximumLength;
                this.headerLabel.Text = this.column.Name + ResourceStrings.aek(902666297) + this.column.DataType.SqlDataType.ToString() + ResourceStrings.aek(902666291) + this.column.DataType.MaximumLength + ResourceStrings.aek(902666283);
                break;
            case SqlDataType.NText:
            case SqlDataType.Text:
                this.minLengthUpDown.Maximum = Convert.ToDecimal(SqlHelpers.GetColumnRange(this.column).Maximum);
                this.maxLengthUpDown.Maximum = Convert.ToDecimal(SqlHelpers.GetColumnRange(this.column).Maximum);
                this.headerLabel.Text = this.column.Name + ResourceStrings.aek(902666297) + this.column.DataType.SqlDataType.ToString();
                break;
            case SqlDataType.NVarCharMax:
            case SqlDataType.VarCharMax:
                // This decimal has all 96 bits set and scale 0, which is decimal.MaxValue, so the
                // up-downs impose no practical limit for max types.
                this.minLengthUpDown.Maximum = new decimal(-1, -1, -1, false, 0);
                this.maxLengthUpDown.Maximum = new decimal(-1, -1, -1, false, 0);
                this.headerLabel.Text = this.column.Name + ResourceStrings.aek(902666297) + this.column.DataType.SqlDataType.ToString();
                break;
        }
        // A NOT NULL column must never receive null, so the box is cleared and locked.
        if (!this.column.Nullable)
        {
            this.nullableCheckBox.Checked = false;
            this.nullableCheckBox.Enabled = false;
        }
        else
        {
            this.nullableCheckBox.Checked = true;
        }
        // Syncs the enabled inputs with the designer default, in which the letters option is
        // checked.
        this.OnOptionChanged(null, null);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. It hooks every radio button to OnOptionChanged and the list link labels and
    /// combo to their cache handlers; the constructor later overrides the up-down limits for string
    /// types.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnValueEditor2));
        this.maxLengthLabel = new Label();
        this.minLengthLabel = new Label();
        this.tableValuesTextBox = new TextBox();
        this.segmentsTextBox = new TextBox();
        this.tableRadioButton = new RadioButton();
        this.segmentRadioButton = new RadioButton();
        this.lettersRadioButton = new RadioButton();
        this.maxLengthUpDown = new NumericUpDown();
        this.minLengthUpDown = new NumericUpDown();
        this.nullableCheckBox = new CheckBox();
        this.lettersOptionCheckBox = new CheckBox();
        this.headerPanel = new Panel();
        this.headerLabel = new Label();
        this.uniqueCheckBox = new CheckBox();
        this.lettersExtraCheckBox = new CheckBox();
        this.tableInfoButton = new EllipsisButton();
        this.segmentInfoButton = new EllipsisButton();
        this.listInfoButton = new EllipsisButton();
        this.editListLinkLabel = new LinkLabel();
        this.listComboBox = new ComboBox();
        this.listRadioButton = new RadioButton();
        this.reloadListLinkLabel = new LinkLabel();
        ((ISupportInitialize)(this.maxLengthUpDown)).BeginInit();
        ((ISupportInitialize)(this.minLengthUpDown)).BeginInit();
        this.headerPanel.SuspendLayout();
        this.SuspendLayout();
        // maxLengthLabel
        this.maxLengthLabel.AutoSize = true;
        this.maxLengthLabel.Location = new Point(30, 141);
        this.maxLengthLabel.Name = ResourceStrings.aek(902663842);
        this.maxLengthLabel.Size = new Size(63, 13);
        this.maxLengthLabel.TabIndex = 38;
        this.maxLengthLabel.Text = ResourceStrings.aek(902667741);
        // minLengthLabel
        this.minLengthLabel.AutoSize = true;
        this.minLengthLabel.Location = new Point(30, 119);
        this.minLengthLabel.Name = ResourceStrings.aek(902667726);
        this.minLengthLabel.Size = new Size(60, 13);
        this.minLengthLabel.TabIndex = 37;
        this.minLengthLabel.Text = ResourceStrings.aek(902667771);
        // tableValuesTextBox
        this.tableValuesTextBox.Location = new Point(27, 249);
        this.tableValuesTextBox.Multiline = true;
        this.tableValuesTextBox.Name = ResourceStrings.aek(902667756);
        this.tableValuesTextBox.ScrollBars = ScrollBars.Vertical;
        this.tableValuesTextBox.Size = new Size(231, 37);
        this.tableValuesTextBox.TabIndex = 36;
        // segmentsTextBox
        this.segmentsTextBox.Location = new Point(27, 183);
        this.segmentsTextBox.Multiline = true;
        this.segmentsTextBox.Name = ResourceStrings.aek(902667547);
        this.segmentsTextBox.ScrollBars = ScrollBars.Vertical;
        this.segmentsTextBox.Size = new Size(231, 37);
        this.segmentsTextBox.TabIndex = 35;
        // tableRadioButton
        this.tableRadioButton.AutoSize = true;
        this.tableRadioButton.Location = new Point(12, 228);
        this.tableRadioButton.Name = ResourceStrings.aek(902667529);
        this.tableRadioButton.Size = new Size(79, 17);
        this.tableRadioButton.TabIndex = 33;
        this.tableRadioButton.Text = ResourceStrings.aek(902667576);
        this.tableRadioButton.UseVisualStyleBackColor = true;
        this.tableRadioButton.CheckedChanged += new EventHandler(this.OnOptionChanged);
        // segmentRadioButton
        this.segmentRadioButton.AutoSize = true;
        this.segmentRadioButton.Location = new Point(12, 162);
        this.segmentRadioButton.Name = ResourceStrings.aek(902667561);
        this.segmentRadioButton.Size = new Size(67, 17);
        this.segmentRadioButton.TabIndex = 32;
        this.segmentRadioButton.Text = ResourceStrings.aek(902667559);
        this.segmentRadioButton.UseVisualStyleBackColor = true;
        this.segmentRadioButton.CheckedChanged += new EventHandler(this.OnOptionChanged);
        // lettersRadioButton
        this.lettersRadioButton.AutoSize = true;
        this.lettersRadioButton.Checked = true;
        this.lettersRadioButton.Location = new Point(12, 94);
        this.lettersRadioButton.Name = ResourceStrings.aek(902667607);
        this.lettersRadioButton.Size = new Size(91, 17);
        this.lettersRadioButton.TabIndex = 31;
        this.lettersRadioButton.TabStop = true;
        this.lettersRadioButton.Text = ResourceStrings.aek(902667591);
        this.lettersRadioButton.UseVisualStyleBackColor = true;
        this.lettersRadioButton.CheckedChanged += new EventHandler(this.OnOptionChanged);
        // maxLengthUpDown
        this.maxLengthUpDown.Location = new Point(97, 137);
        this.maxLengthUpDown.Name = ResourceStrings.aek(902667625);
        this.maxLengthUpDown.Size = new Size(92, 20);
        this.maxLengthUpDown.TabIndex = 30;
        this.maxLengthUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
        // minLengthUpDown
        this.minLengthUpDown.Location = new Point(98, 115);
        this.minLengthUpDown.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
        this.minLengthUpDown.Minimum = new decimal(new int[] { 1000000000, 0, 0, int.MinValue });
        this.minLengthUpDown.Name = ResourceStrings.aek(902667622);
        this.minLengthUpDown.Size = new Size(91, 20);
        this.minLengthUpDown.TabIndex = 29;
        // nullableCheckBox
        this.nullableCheckBox.AutoSize = true;
        this.nullableCheckBox.Location = new Point(12, 38);
        this.nullableCheckBox.Name = ResourceStrings.aek(902667923);
        this.nullableCheckBox.Size = new Size(69, 17);
        this.nullableCheckBox.TabIndex = 28;
        this.nullableCheckBox.Text = ResourceStrings.aek(902667909);
        this.nullableCheckBox.UseVisualStyleBackColor = true;
        // lettersOptionCheckBox
        this.lettersOptionCheckBox.AutoSize = true;
        this.lettersOptionCheckBox.Location = new Point(195, 38);
        this.lettersOptionCheckBox.Name = ResourceStrings.aek(902667957);
        this.lettersOptionCheckBox.Size = new Size(79, 17);
        this.lettersOptionCheckBox.TabIndex = 39;
        this.lettersOptionCheckBox.Text = ResourceStrings.aek(902667992);
        this.lettersOptionCheckBox.UseVisualStyleBackColor = true;
        // headerPanel
        this.headerPanel.BackColor = SystemColors.ControlDark;
        this.headerPanel.Controls.Add(this.headerLabel);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Location = new Point(2, 2);
        this.headerPanel.Name = ResourceStrings.aek(902663619);
        this.headerPanel.Size = new Size(286, 21);
        this.headerPanel.TabIndex = 40;
        // headerLabel
        this.headerLabel.AutoSize = true;
        this.headerLabel.Font = new Font(ResourceStrings.aek(902663260), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.headerLabel.ForeColor = SystemColors.ButtonHighlight;
        this.headerLabel.Location = new Point(1, 2);
        this.headerLabel.Name = ResourceStrings.aek(902661739);
        this.headerLabel.Size = new Size(48, 16);
        this.headerLabel.TabIndex = 24;
        this.headerLabel.Text = ResourceStrings.aek(902667976);
        // uniqueCheckBox
        this.uniqueCheckBox.AutoSize = true;
        this.uniqueCheckBox.Location = new Point(106, 38);
        this.uniqueCheckBox.Name = ResourceStrings.aek(902667973);
        this.uniqueCheckBox.Size = new Size(60, 17);
        this.uniqueCheckBox.TabIndex = 41;
        this.uniqueCheckBox.Text = ResourceStrings.aek(902668021);
        this.uniqueCheckBox.UseVisualStyleBackColor = true;
        // lettersExtraCheckBox
        this.lettersExtraCheckBox.AutoSize = true;
        this.lettersExtraCheckBox.Location = new Point(12, 61);
        this.lettersExtraCheckBox.Name = ResourceStrings.aek(902668002);
        this.lettersExtraCheckBox.Size = new Size(82, 17);
        this.lettersExtraCheckBox.TabIndex = 51;
        this.lettersExtraCheckBox.Text = ResourceStrings.aek(902667793);
        this.lettersExtraCheckBox.UseVisualStyleBackColor = true;
        // tableInfoButton
        this.tableInfoButton.SetToolTip(resources.GetString(ResourceStrings.aek(902667778)));
        this.tableInfoButton.Location = new Point(264, 249);
        this.tableInfoButton.Name = ResourceStrings.aek(902667822);
        this.tableInfoButton.Size = new Size(16, 16);
        this.tableInfoButton.TabIndex = 197;
        // segmentInfoButton
        this.segmentInfoButton.SetToolTip(resources.GetString(ResourceStrings.aek(902667857)));
        this.segmentInfoButton.Location = new Point(264, 183);
        this.segmentInfoButton.Name = ResourceStrings.aek(902667900);
        this.segmentInfoButton.Size = new Size(16, 16);
        this.segmentInfoButton.TabIndex = 196;
        // listInfoButton
        this.listInfoButton.SetToolTip(resources.GetString(ResourceStrings.aek(902667886)));
        this.listInfoButton.Location = new Point(266, 319);
        this.listInfoButton.Name = ResourceStrings.aek(902668169);
        this.listInfoButton.Size = new Size(16, 16);
        this.listInfoButton.TabIndex = 206;
        // editListLinkLabel
        this.editListLinkLabel.AutoSize = true;
        this.editListLinkLabel.Location = new Point(233, 300);
        this.editListLinkLabel.Name = ResourceStrings.aek(902668219);
        this.editListLinkLabel.Size = new Size(25, 13);
        this.editListLinkLabel.TabIndex = 205;
        this.editListLinkLabel.TabStop = true;
        this.editListLinkLabel.Text = ResourceStrings.aek(902668201);
        this.editListLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.editListLinkLabel_LinkClicked);
        // listComboBox
        this.listComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.listComboBox.FormattingEnabled = true;
        this.listComboBox.Location = new Point(27, 316);
        this.listComboBox.Name = ResourceStrings.aek(902668196);
        this.listComboBox.Size = new Size(233, 21);
        this.listComboBox.TabIndex = 204;
        this.listComboBox.SelectedIndexChanged += new EventHandler(this.listComboBox_SelectedIndexChanged);
        // listRadioButton
        this.listRadioButton.AutoSize = true;
        this.listRadioButton.Location = new Point(12, 294);
        this.listRadioButton.Name = ResourceStrings.aek(902668242);
        this.listRadioButton.Size = new Size(67, 17);
        this.listRadioButton.TabIndex = 203;
        this.listRadioButton.Text = ResourceStrings.aek(902668224);
        this.listRadioButton.UseVisualStyleBackColor = true;
        this.listRadioButton.CheckedChanged += new EventHandler(this.OnOptionChanged);
        // reloadListLinkLabel
        this.reloadListLinkLabel.AutoSize = true;
        this.reloadListLinkLabel.Location = new Point(187, 300);
        this.reloadListLinkLabel.Name = ResourceStrings.aek(902668272);
        this.reloadListLinkLabel.Size = new Size(44, 13);
        this.reloadListLinkLabel.TabIndex = 207;
        this.reloadListLinkLabel.TabStop = true;
        this.reloadListLinkLabel.Text = ResourceStrings.aek(902668257);
        this.reloadListLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.reloadListLinkLabel_LinkClicked);
        // ColumnValueEditor2
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.WhiteSmoke;
        this.Controls.Add(this.reloadListLinkLabel);
        this.Controls.Add(this.listInfoButton);
        this.Controls.Add(this.editListLinkLabel);
        this.Controls.Add(this.listComboBox);
        this.Controls.Add(this.listRadioButton);
        this.Controls.Add(this.tableInfoButton);
        this.Controls.Add(this.segmentInfoButton);
        this.Controls.Add(this.lettersExtraCheckBox);
        this.Controls.Add(this.uniqueCheckBox);
        this.Controls.Add(this.headerPanel);
        this.Controls.Add(this.lettersOptionCheckBox);
        this.Controls.Add(this.maxLengthLabel);
        this.Controls.Add(this.minLengthLabel);
        this.Controls.Add(this.tableValuesTextBox);
        this.Controls.Add(this.segmentsTextBox);
        this.Controls.Add(this.tableRadioButton);
        this.Controls.Add(this.segmentRadioButton);
        this.Controls.Add(this.lettersRadioButton);
        this.Controls.Add(this.maxLengthUpDown);
        this.Controls.Add(this.minLengthUpDown);
        this.Controls.Add(this.nullableCheckBox);
        this.Name = ResourceStrings.aek(902668063);
        this.Padding = new Padding(2);
        this.Size = new Size(290, 372);
        this.Load += new EventHandler(this.ColumnValueEditor2_Load);
        ((ISupportInitialize)(this.maxLengthUpDown)).EndInit();
        ((ISupportInitialize)(this.minLengthUpDown)).EndInit();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public object GetValue(RandomValueGenerator generator, string source)
    {
        // Checked first in every mode, even when the length up-downs are disabled and unused.
        if (this.minLengthUpDown.Value > this.maxLengthUpDown.Value)
        {
            throw new Exception(ResourceStrings.aek(902666275));
        }
        object value;
        if (this.lettersRadioButton.Checked)
        {
            // The upper bound passed is one more than the displayed maximum: min 3 and max 10 are
            // passed as 3 and 11.
            value = generator.RandomLetters(Convert.ToInt32(this.minLengthUpDown.Value), Convert.ToInt32(this.maxLengthUpDown.Value) + 1, this.lettersOptionCheckBox.Checked, this.nullableCheckBox.Checked, this.uniqueCheckBox.Checked, this.lettersExtraCheckBox.Checked, this.usedValues);
        }
        else if (this.segmentRadioButton.Checked)
        {
            value = generator.RandomSegment(this.segmentsTextBox.Text, this.nullableCheckBox.Checked, this.uniqueCheckBox.Checked, this.usedValues);
        }
        else if (this.tableRadioButton.Checked)
        {
            value = generator.RandomTableValue(this.tableValuesTextBox.Text, source, this.nullableCheckBox.Checked, this.uniqueCheckBox.Checked, this.usedValues);
        }
        else
        {
            // Index 0 is the placeholder row and -1 means nothing is selected; both are rejected.
            if (this.listComboBox.SelectedIndex < 1)
            {
                throw new Exception(ResourceStrings.aek(902666351));
            }
            // The file is read only while the cache is empty; an empty file leaves it empty, so
            // that file is read again on each call.
            if (this.listContent == string.Empty)
            {
                // The combo index is shifted by one for the placeholder: selected item 2 reads
                // listFiles[1].
                using (TextReader reader = new StreamReader(this.listFiles[this.listComboBox.SelectedIndex - 1]))
                {
                    this.listContent = reader.ReadToEnd().Replace(ResourceStrings.aek(902666629), ResourceStrings.aek(902662479));
                }
                // When the converted text's last character equals the replacement string, that one
                // character is dropped.
                if (this.listContent.Length > 0 && this.listContent.Substring(this.listContent.Length - 1, 1) == ResourceStrings.aek(902662479))
                {
                    this.listContent = this.listContent.Remove(this.listContent.Length - 1);
                }
            }
            // List content goes to the same generator call as typed segments.
            value = generator.RandomSegment(this.listContent, this.nullableCheckBox.Checked, this.uniqueCheckBox.Checked, this.usedValues);
        }
        // A null result skips every length check and is returned as null.
        if (value != null)
        {
            switch (this.column.DataType.SqlDataType)
            {
                case SqlDataType.Char:
                case SqlDataType.NChar:
                case SqlDataType.NVarChar:
                case SqlDataType.VarChar:
                    // Character count is compared with the declared length: a 12-character value
                    // for varchar(10) throws.
                    if (value.ToString().Length > Convert.ToInt64(this.column.DataType.MaximumLength))
                    {
                        throw new Exception(ResourceStrings.aek(902666686) + value.ToString().Length + ResourceStrings.aek(902666717));
                    }
                    return value;
                case SqlDataType.NText:
                case SqlDataType.Text:
                    if (value.ToString().Length > Convert.ToInt32(SqlHelpers.GetColumnRange(this.CurColumn).Maximum))
                    {
                        throw new Exception(ResourceStrings.aek(902666686) + value.ToString().Length + ResourceStrings.aek(902666717));
                    }
                    return value;
                case SqlDataType.NVarCharMax:
                case SqlDataType.VarCharMax:
                    // ASCIIEncoding writes one byte per UTF-16 char, so this byte count equals the
                    // string's length.
                    byte[] bytes = this.ToAsciiBytes(value.ToString());
                    if (Convert.ToInt64(bytes.Length) > Convert.ToInt64(SqlHelpers.GetColumnRange(this.CurColumn).Maximum))
                    {
                        throw new Exception(ResourceStrings.aek(902666690) + bytes.Length + ResourceStrings.aek(902666728));
                    }
                    return value;
                // Reached only for a non-null value on a column whose type is none of the string
                // types above.
                default:
                    throw new Exception(ResourceStrings.aek(902666727) + this.column.DataType.SqlDataType.ToString());
            }
        }
        return null;
    }

    private byte[] ToAsciiBytes(string text)
    {
        ASCIIEncoding encoding = new ASCIIEncoding();
        return encoding.GetBytes(text);
    }

    public Column CurColumn
    {
        get
        {
            return this.column;
        }
    }

    public void ClearControl()
    {
        // Forgets the values handed out so far, so uniqueness tracking starts over for the next
        // run.
        this.usedValues.Clear();
    }

    /// <summary>
    /// CheckedChanged from every radio button comes here, both for the button turning on and the
    /// one turning off, so the state depends only on which button is checked now.
    /// </summary>
    private void OnOptionChanged(object sender, EventArgs e)
    {
        if (this.lettersRadioButton.Checked)
        {
            this.minLengthUpDown.Enabled = true;
            this.maxLengthUpDown.Enabled = true;
            this.segmentsTextBox.Enabled = false;
            this.tableValuesTextBox.Enabled = false;
            this.listComboBox.Enabled = false;
            this.editListLinkLabel.Enabled = false;
            this.reloadListLinkLabel.Enabled = false;
            return;
        }
        if (this.segmentRadioButton.Checked)
        {
            this.minLengthUpDown.Enabled = false;
            this.maxLengthUpDown.Enabled = false;
            this.segmentsTextBox.Enabled = true;
            this.tableValuesTextBox.Enabled = false;
            this.listComboBox.Enabled = false;
            this.editListLinkLabel.Enabled = false;
            this.reloadListLinkLabel.Enabled = false;
            return;
        }
        if (this.tableRadioButton.Checked)
        {
            this.minLengthUpDown.Enabled = false;
            this.maxLengthUpDown.Enabled = false;
            this.segmentsTextBox.Enabled = false;
            this.tableValuesTextBox.Enabled = true;
            this.listComboBox.Enabled = false;
            this.editListLinkLabel.Enabled = false;
            this.reloadListLinkLabel.Enabled = false;
            return;
        }
        this.minLengthUpDown.Enabled = false;
        this.maxLengthUpDown.Enabled = false;
        this.segmentsTextBox.Enabled = false;
        this.tableValuesTextBox.Enabled = false;
        this.listComboBox.Enabled = true;
        this.editListLinkLabel.Enabled = true;
        this.reloadListLinkLabel.Enabled = true;
        // The file list is rebuilt each time this branch runs, returning the combo to its
        // placeholder. reloadListLinkLabel stays enabled even when LoadListFiles disables the
        // other list controls.
        this.LoadListFiles();
    }

    private void ColumnValueEditor2_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Rebuilds listComboBox and listFiles together so that combo item i + 1 and listFiles[i] name
    /// the same file; only the top level of the startup folder is searched.
    /// </summary>
    private void LoadListFiles()
    {
        this.listComboBox.Items.Clear();
        this.listFiles = new List<string>();
        try
        {
            DirectoryInfo directory = new DirectoryInfo(Application.StartupPath);
            FileInfo[] files = directory.GetFiles(ResourceStrings.aek(902666509), SearchOption.TopDirectoryOnly);
            // With no matching files the method returns here, leaving an empty combo with the list
            // controls disabled.
            if (files.Length == 0)
            {
                this.listComboBox.Enabled = false;
                this.editListLinkLabel.Enabled = false;
                SqlHelpers.ShowError(ResourceStrings.aek(902666553));
                return;
            }
            this.listComboBox.Enabled = true;
            this.editListLinkLabel.Enabled = true;
            // Placeholder at index 0, which GetValue rejects as a selection.
            this.listComboBox.Items.Add(ResourceStrings.aek(902666607));
            foreach (FileInfo file in files)
            {
                this.listFiles.Add(file.FullName);
                this.listComboBox.Items.Add(file.Name);
            }
        }
        catch (Exception ex)
        {
            this.listComboBox.Enabled = false;
            this.editListLinkLabel.Enabled = false;
            SqlHelpers.ShowError(ex.Message);
        }
        // Runs even after an error, leaving the placeholder selected when there is one.
        if (this.listComboBox.Items.Count > 0)
        {
            this.listComboBox.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Clears the cache first so the file is reread after editing; with the placeholder or nothing
    /// selected, no process is started.
    /// </summary>
    private void editListLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.listContent = string.Empty;
        if (this.listComboBox.SelectedIndex > 0)
        {
            try
            {
                // The path is wrapped in quotes so a path containing spaces reaches the started
                // program as one argument.
                Process.Start(ResourceStrings.aek(902666903), "\"" + this.listFiles[this.listComboBox.SelectedIndex - 1] + "\"");
            }
            catch (Exception ex)
            {
                SqlHelpers.ShowError(ex.Message);
            }
        }
    }

    private void reloadListLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Forces the next list-mode GetValue to read the selected file from disk again.
        this.listContent = string.Empty;
    }

    private void listComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Another list file is read afresh on the next generated value.
        this.listContent = string.Empty;
    }
}
