/*
 * Hosts a results list and an action button as one IDataGeneratorView. Its tool-strip button text
 * is the control's Name, which the setter overwrites. IsSelected docks it to fill its parent and
 * makes it visible only when selected. ReloadDatabases and CloseContext do nothing.
 */
using System.Windows.Forms;
using System.ComponentModel;

public sealed partial class SearchResultsView : UserControl, IDataGeneratorView
{
    private IContainer components;

    private ListView resultsListView;

    private ColumnHeader columnHeader1;

    private ColumnHeader columnHeader2;

    private ColumnHeader columnHeader3;

    private Panel topPanel;

    private Button actionButton;

    private Panel contentPanel;

    public SearchResultsView()
    {
        InitializeComponent();
    }

    #region IDataGeneratorView Members

    public string ToolStripBtnText()
    {
        return this.Name;
    }

    public void ToolStripBtnText(string tag)
    {
        this.Name = tag;
    }

    public void IsSelected(bool selected)
    {
        this.Dock = DockStyle.Fill;
        this.Visible = selected;
    }

    public void ReloadDatabases()
    {
    }

    public void CloseContext()
    {
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
