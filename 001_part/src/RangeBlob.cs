/*
 * Lets the user choose a folder, a file pattern (default "*.*"), whether to include subfolders,
 * and null and unique flags for one binary column. GetValue passes these settings and the shared
 * usedValues list to the generator's PickRandomFileName. It then rejects any returned bytes that
 * are longer than the maximum of the column's range. usedValues persists across calls and is
 * emptied only by ClearControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

namespace SQLDog.DataGenerator.FieldTypes
{
    /// <summary>
    /// Editor for one binary column: each value is the content of a random file from a folder
    /// that matches a pattern, no larger than the column's type allows.
    /// </summary>
    public sealed class RangeBlob : UserControl, IValueEditor
    {
        private Panel headerPanel;
        private Label headerLabel;
        private CheckBox nullableCheckBox;
        private CheckBox uniqueCheckBox;
        private Label folderLabel;
        private TextBox folderTextBox;
        private EllipsisButton browseButton;
        private Label patternLabel;
        private TextBox patternTextBox;
        private CheckBox recursiveCheckBox;
        private Column column;
        /// <summary>
        /// The list handed to the generator on every GetValue call for unique picks. It lives as
        /// long as the control, so values from earlier calls still count until ClearControl empties
        /// it.
        /// </summary>
        private List<string> usedValues = new List<string>();

        public RangeBlob(Column column)
        {
            InitializeComponent();
            this.browseButton.SetToolTip("Choose the folder of the files");
            this.column = column;
            // Gives a header such as "Photo : VarBinary", with the type name taken from the enum's
            // ToString.
            this.headerLabel.Text = column.Name + Strings.Z_rs26 + column.DataType.SqlDataType.ToString();
            // A NOT NULL column is never offered NULL, so its box is locked off.
            this.nullableCheckBox.Checked = column.Nullable;
            this.nullableCheckBox.Enabled = column.Nullable;
        }

        public object GetValue(RandomValueGenerator generator, string dbName)
        {
            byte[] value = generator.PickRandomFileName(this.folderTextBox.Text, this.patternTextBox.Text, this.recursiveCheckBox.Checked, this.nullableCheckBox.Checked, this.uniqueCheckBox.Checked, this.usedValues);
            // A null value, offered when nulls are allowed, skips the size check. Otherwise the
            // byte count is compared with the range maximum as Int64: with a maximum of 8000, a
            // 9000-byte file throws and an 8000-byte file passes.
            if (value != null && value.Length > Convert.ToInt64(SqlHelpers.GetColumnRange(this.column).Maximum))
            {
                throw new Exception("The file is larger than the column allows: " + value.Length + " bytes.");
            }
            return value;
        }

        public Column CurColumn
        {
            get { return this.column; }
        }

        public void ClearControl()
        {
            this.usedValues.Clear();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog opens at the folder already typed, and Cancel leaves the text as it
                // was.
                dialog.SelectedPath = this.folderTextBox.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.folderTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        private void InitializeComponent()
        {
            this.headerPanel = new Panel();
            this.headerLabel = new Label();
            this.nullableCheckBox = new CheckBox();
            this.uniqueCheckBox = new CheckBox();
            this.folderLabel = new Label();
            this.folderTextBox = new TextBox();
            this.browseButton = new EllipsisButton();
            this.patternLabel = new Label();
            this.patternTextBox = new TextBox();
            this.recursiveCheckBox = new CheckBox();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // headerPanel
            this.headerPanel.BackColor = SystemColors.ControlDark;
            this.headerPanel.Controls.Add(this.headerLabel);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(286, 21);
            // headerLabel
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new Font(Control.DefaultFont.FontFamily, 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.ForeColor = SystemColors.ButtonHighlight;
            this.headerLabel.Location = new Point(1, 2);
            this.headerLabel.Name = "headerLabel";
            // nullableCheckBox
            this.nullableCheckBox.AutoSize = true;
            this.nullableCheckBox.Location = new Point(12, 38);
            this.nullableCheckBox.Name = "nullableCheckBox";
            this.nullableCheckBox.TabIndex = 1;
            this.nullableCheckBox.Text = "Allow Null";
            // uniqueCheckBox
            this.uniqueCheckBox.AutoSize = true;
            this.uniqueCheckBox.Location = new Point(106, 38);
            this.uniqueCheckBox.Name = "uniqueCheckBox";
            this.uniqueCheckBox.TabIndex = 2;
            this.uniqueCheckBox.Text = "Unique";
            // folderLabel
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new Point(12, 72);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Text = "Folder:";
            // folderTextBox
            this.folderTextBox.Location = new Point(80, 68);
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.Size = new Size(178, 20);
            this.folderTextBox.TabIndex = 3;
            // browseButton
            this.browseButton.Location = new Point(262, 68);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new Size(22, 20);
            this.browseButton.TabIndex = 4;
            this.browseButton.Click += new EventHandler(this.browseButton_Click);
            // patternLabel
            this.patternLabel.AutoSize = true;
            this.patternLabel.Location = new Point(12, 98);
            this.patternLabel.Name = "patternLabel";
            this.patternLabel.Text = "Files:";
            // patternTextBox
            this.patternTextBox.Location = new Point(80, 94);
            this.patternTextBox.Name = "patternTextBox";
            this.patternTextBox.Size = new Size(178, 20);
            this.patternTextBox.TabIndex = 5;
            this.patternTextBox.Text = "*.*";
            // recursiveCheckBox
            this.recursiveCheckBox.AutoSize = true;
            this.recursiveCheckBox.Location = new Point(80, 120);
            this.recursiveCheckBox.Name = "recursiveCheckBox";
            this.recursiveCheckBox.TabIndex = 6;
            this.recursiveCheckBox.Text = "Include subfolders";
            // RangeBlob
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.recursiveCheckBox);
            this.Controls.Add(this.patternTextBox);
            this.Controls.Add(this.patternLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.folderTextBox);
            this.Controls.Add(this.folderLabel);
            this.Controls.Add(this.uniqueCheckBox);
            this.Controls.Add(this.nullableCheckBox);
            this.Controls.Add(this.headerPanel);
            this.Name = "RangeBlob";
            this.Padding = new Padding(2);
            this.Size = new Size(290, 275);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
