using System.Drawing;
using System.Windows.Forms;

public sealed partial class SearchResultsView
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.topPanel = new Panel();
        this.actionButton = new Button();
        this.contentPanel = new Panel();
        this.resultsListView = new ListView();
        this.columnHeader1 = new ColumnHeader();
        this.columnHeader2 = new ColumnHeader();
        this.columnHeader3 = new ColumnHeader();
        this.topPanel.SuspendLayout();
        this.contentPanel.SuspendLayout();
        this.SuspendLayout();
        // topPanel
        this.topPanel.Controls.Add(this.actionButton);
        this.topPanel.Dock = DockStyle.Top;
        this.topPanel.Name = "topPanel";
        this.topPanel.Size = new Size(600, 36);
        // actionButton
        this.actionButton.Location = new Point(6, 6);
        this.actionButton.Name = "actionButton";
        this.actionButton.Size = new Size(90, 24);
        this.actionButton.UseVisualStyleBackColor = true;
        // contentPanel
        this.contentPanel.Controls.Add(this.resultsListView);
        this.contentPanel.Dock = DockStyle.Fill;
        this.contentPanel.Name = "contentPanel";
        // resultsListView
        this.resultsListView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
        this.resultsListView.Dock = DockStyle.Fill;
        this.resultsListView.FullRowSelect = true;
        this.resultsListView.Name = "resultsListView";
        this.resultsListView.View = View.Details;
        this.columnHeader1.Width = 200;
        this.columnHeader2.Width = 150;
        this.columnHeader3.Width = 150;
        // SearchResultsView
        this.Controls.Add(this.contentPanel);
        this.Controls.Add(this.topPanel);
        this.Name = "SearchResultsView";
        this.Size = new Size(600, 400);
        this.topPanel.ResumeLayout(false);
        this.contentPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
