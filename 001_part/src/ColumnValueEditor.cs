/*
 * Edits one integer column. The constructor bounds both up-down boxes to the range of the column's
 * type and shows the column's name and SQL type in the header. GetValue checks that the minimum
 * does not exceed the maximum, then passes both limits, the null and unique flags and the shared
 * usedValues list to the generator. That list lasts across GetValue calls until ClearControl
 * empties it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

namespace SQLDog.DataGenerator.FieldTypes
{
    /// <summary>
    /// Editor for one integer column: whole numbers from a minimum to a maximum, both kept inside
    /// the range of the column's type. StringFieldControl builds on it for the other numbers.
    /// </summary>
    public class ColumnValueEditor : UserControl, IValueEditor
    {
        private Panel headerPanel;
        private Label headerLabel;
        protected CheckBox nullableCheckBox;
        protected CheckBox uniqueCheckBox;
        private Label minLabel;
        private Label maxLabel;
        protected NumericUpDown minUpDown;
        protected NumericUpDown maxUpDown;
        private Column column;
        /// <summary>
        /// The same list goes to the generator on every GetValue call, so it builds up across calls
        /// until ClearControl clears it.
        /// </summary>
        protected List<string> usedValues = new List<string>();

        public ColumnValueEditor(Column column)
        {
            InitializeComponent();
            this.column = column;
            this.headerLabel.Text = column.Name + Strings.Z_rs26 + column.DataType.SqlDataType.ToString();
            this.minUpDown.Minimum = Convert.ToDecimal(SqlHelpers.GetColumnRange(column).Minimum);
            this.minUpDown.Maximum = Convert.ToDecimal(SqlHelpers.GetColumnRange(column).Maximum);
            // The maximum box takes the same limits as the minimum box, so either box can hold any
            // value of the type; the order between them is checked only in GetValue.
            this.maxUpDown.Minimum = this.minUpDown.Minimum;
            this.maxUpDown.Maximum = this.minUpDown.Maximum;
            // A NOT NULL column is never offered NULL, so its box is locked off.
            this.nullableCheckBox.Checked = column.Nullable;
            this.nullableCheckBox.Enabled = column.Nullable;
        }

        public virtual object GetValue(RandomValueGenerator generator, string dbName)
        {
            // For example, a minimum of 100 with a maximum of 1 throws before the generator runs,
            // while equal values pass.
            if (this.minUpDown.Value > this.maxUpDown.Value)
            {
                throw new Exception("The minimum is greater than the maximum.");
            }
            return generator.RandomLongString(Convert.ToInt64(this.minUpDown.Value), Convert.ToInt64(this.maxUpDown.Value), this.nullableCheckBox.Checked, this.uniqueCheckBox.Checked, this.usedValues);
        }

        public Column CurColumn
        {
            get { return this.column; }
        }

        public void ClearControl()
        {
            this.usedValues.Clear();
        }

        private void InitializeComponent()
        {
            this.headerPanel = new Panel();
            this.headerLabel = new Label();
            this.nullableCheckBox = new CheckBox();
            this.uniqueCheckBox = new CheckBox();
            this.minLabel = new Label();
            this.maxLabel = new Label();
            this.minUpDown = new NumericUpDown();
            this.maxUpDown = new NumericUpDown();
            ((ISupportInitialize)(this.minUpDown)).BeginInit();
            ((ISupportInitialize)(this.maxUpDown)).BeginInit();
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
            // minLabel
            this.minLabel.AutoSize = true;
            this.minLabel.Location = new Point(12, 72);
            this.minLabel.Name = "minLabel";
            this.minLabel.Text = "Minimum:";
            // minUpDown
            this.minUpDown.Location = new Point(80, 68);
            this.minUpDown.Name = "minUpDown";
            this.minUpDown.Size = new Size(150, 20);
            this.minUpDown.TabIndex = 3;
            this.minUpDown.Value = new decimal(1);
            // maxLabel
            this.maxLabel.AutoSize = true;
            this.maxLabel.Location = new Point(12, 98);
            this.maxLabel.Name = "maxLabel";
            this.maxLabel.Text = "Maximum:";
            // maxUpDown
            this.maxUpDown.Location = new Point(80, 94);
            this.maxUpDown.Name = "maxUpDown";
            this.maxUpDown.Size = new Size(150, 20);
            this.maxUpDown.TabIndex = 4;
            this.maxUpDown.Value = new decimal(100);
            // ColumnValueEditor
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.maxUpDown);
            this.Controls.Add(this.maxLabel);
            this.Controls.Add(this.minUpDown);
            this.Controls.Add(this.minLabel);
            this.Controls.Add(this.uniqueCheckBox);
            this.Controls.Add(this.nullableCheckBox);
            this.Controls.Add(this.headerPanel);
            this.Name = "ColumnValueEditor";
            this.Padding = new Padding(2);
            this.Size = new Size(290, 275);
            ((ISupportInitialize)(this.minUpDown)).EndInit();
            ((ISupportInitialize)(this.maxUpDown)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
