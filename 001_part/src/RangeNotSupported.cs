/*
 * Editor for a column type that has no generator. The header shows the column's name and SQL type
 * like the other editors. Every GetValue call throws with the Z_rs21 message instead of producing
 * a value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

namespace SQLDog.DataGenerator.FieldTypes
{
    /// <summary>
    /// Editor for a column whose type no generator fills: it shows the column and refuses every
    /// value.
    /// </summary>
    public sealed class RangeNotSupported : UserControl, IValueEditor
    {
        private Panel headerPanel;
        private Label headerLabel;
        private Column column;

        public RangeNotSupported(Column column)
        {
            InitializeComponent();
            this.column = column;
            this.headerLabel.Text = column.Name + Strings.Z_rs26 + column.DataType.SqlDataType.ToString();
        }

        public object GetValue(RandomValueGenerator generator, string dbName)
        {
            throw new Exception(Strings.Z_rs21);
        }

        public Column CurColumn
        {
            get { return this.column; }
        }

        /// <summary>
        /// Left empty because this editor keeps no list of used values to reset.
        /// </summary>
        public void ClearControl()
        {
        }

        private void InitializeComponent()
        {
            this.headerPanel = new Panel();
            this.headerLabel = new Label();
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
            // RangeNotSupported
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.headerPanel);
            this.Name = "RangeNotSupported";
            this.Padding = new Padding(2);
            this.Size = new Size(290, 275);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
