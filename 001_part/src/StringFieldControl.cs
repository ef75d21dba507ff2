using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

namespace SQLDog.DataGenerator.FieldTypes
{
    /// <summary>
    /// Editor for one decimal, float, money or real column: numbers from the minimum up to below
    /// the maximum, rounded to the given decimals, with the bounds kept inside the type's range.
    /// The integer editor's boxes with a decimals box added.
    /// </summary>
    public sealed class StringFieldControl : ColumnValueEditor
    {
        private Label decimalsLabel;
        private NumericUpDown decimalsUpDown;

        public StringFieldControl(Column column) : base(column)
        {
            InitializeComponent();
        }

        public override object GetValue(RandomValueGenerator generator, string dbName)
        {
            if (this.minUpDown.Value >= this.maxUpDown.Value)
            {
                throw new Exception("The minimum must be less than the maximum.");
            }
            return generator.RandomNumberString(Convert.ToInt32(this.minUpDown.Value), Convert.ToInt32(this.maxUpDown.Value), Convert.ToInt32(this.decimalsUpDown.Value), this.nullableCheckBox.Checked, this.uniqueCheckBox.Checked, this.usedValues);
        }

        private void InitializeComponent()
        {
            this.decimalsLabel = new Label();
            this.decimalsUpDown = new NumericUpDown();
            ((ISupportInitialize)(this.decimalsUpDown)).BeginInit();
            this.SuspendLayout();
            // decimalsLabel
            this.decimalsLabel.AutoSize = true;
            this.decimalsLabel.Location = new Point(12, 124);
            this.decimalsLabel.Name = "decimalsLabel";
            this.decimalsLabel.Text = "Decimals:";
            // decimalsUpDown
            this.decimalsUpDown.Location = new Point(80, 120);
            this.decimalsUpDown.Maximum = new decimal(15);
            this.decimalsUpDown.Name = "decimalsUpDown";
            this.decimalsUpDown.Size = new Size(60, 20);
            this.decimalsUpDown.TabIndex = 5;
            this.decimalsUpDown.Value = new decimal(2);
            // StringFieldControl
            this.Controls.Add(this.decimalsUpDown);
            this.Controls.Add(this.decimalsLabel);
            this.Name = "StringFieldControl";
            ((ISupportInitialize)(this.decimalsUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
