// Stand-in for the Menees diff library (side-by-side view), backed by DiffPlex.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Menees.DiffUtils.Controls
{
    public sealed class DiffControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private IList<string> linesA = new string[0];
        private IList<string> linesB = new string[0];
        private List<EditRow> rows = new List<EditRow>();

        public DiffControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Columns.Add("LineA", "#");
            grid.Columns.Add("TextA", "");
            grid.Columns.Add("LineB", "#");
            grid.Columns.Add("TextB", "");
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = column.Index % 2 == 0 ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.Fill;
                column.Width = 40;
            }
            grid.CellValueNeeded += Grid_CellValueNeeded;
            grid.CellFormatting += Grid_CellFormatting;
            Controls.Add(grid);
        }

        public bool ShowWhitespaceInLineDiff { get; set; }

        public Font ViewFont
        {
            get { return grid.DefaultCellStyle.Font ?? Font; }
            set { grid.DefaultCellStyle.Font = value; }
        }

        public void SetData(IList<string> a, IList<string> b, EditScript script, string nameA, string nameB, bool ignoreTrailingWhitespace, bool ignoreCase, bool showOnlyChanges)
        {
            linesA = a;
            linesB = b;
            rows = script.Rows.Where(r => !showOnlyChanges || r.Type != EditType.None).ToList();
            grid.Columns[1].HeaderText = nameA;
            grid.Columns[3].HeaderText = nameB;
            grid.RowCount = 0;
            grid.RowCount = rows.Count;
            grid.ClearSelection();
            grid.Invalidate();
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            EditRow row = rows[e.RowIndex];
            int index = e.ColumnIndex < 2 ? row.A : row.B;
            if (index < 0)
                return;
            if (e.ColumnIndex % 2 == 0)
                e.Value = index + 1;
            else
            {
                string text = (e.ColumnIndex < 2 ? linesA : linesB)[index];
                e.Value = ShowWhitespaceInLineDiff && row.Type == EditType.Change ? text.Replace(' ', '\u00B7').Replace('\t', '\u2192') : text;
            }
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            EditRow row = rows[e.RowIndex];
            if ((e.ColumnIndex < 2 ? row.A : row.B) < 0)
                e.CellStyle.BackColor = Color.Gainsboro;
            else if (row.Type == EditType.Delete)
                e.CellStyle.BackColor = Color.Pink;
            else if (row.Type == EditType.Insert)
                e.CellStyle.BackColor = Color.PaleGreen;
            else if (row.Type == EditType.Change)
                e.CellStyle.BackColor = Color.Khaki;
        }
    }
}
