/*
 * Shows a browser pane with navigation, drop and context menu disabled, whose page only loads a
 * script from the given address, plus a Close button that returns Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed class HtmlViewerDialog : Form
{
    private IContainer components;
    private WebBrowser browser;
    private Button closeButton;
    
    public HtmlViewerDialog(string url)
    { 
        InitializeComponent();
        this.browser.DocumentText = string.Format("<script language='javascript' src='{0}'></script>", url);
    }
    
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) { components.Dispose(); }
        base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlViewerDialog));
        this.browser = new System.Windows.Forms.WebBrowser();
        this.closeButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // SurveyThingy
        // 
        this.browser.AllowNavigation = false;
        this.browser.AllowWebBrowserDrop = false;
        this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.browser.IsWebBrowserContextMenuEnabled = false;
        this.browser.Location = new System.Drawing.Point(1, 1);
        this.browser.MinimumSize = new System.Drawing.Size(20, 20);
        this.browser.Name = "SurveyThingy";
        this.browser.ScriptErrorsSuppressed = true;
        this.browser.Size = new System.Drawing.Size(363, 237);
        this.browser.TabIndex = 3;
        // 
        // CancelBtn
        // 
        this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.closeButton.Location = new System.Drawing.Point(266, 204);
        this.closeButton.Name = "CancelBtn";
        this.closeButton.Size = new System.Drawing.Size(88, 23);
        this.closeButton.TabIndex = 22;
        this.closeButton.Text = "CLOSE";
        this.closeButton.UseVisualStyleBackColor = true;
        // 
        // SurveyForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Gainsboro;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(365, 239);
        this.Controls.Add(this.browser);
        this.Controls.Add(this.closeButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("Sqldog")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SurveyForm";
        this.Padding = new System.Windows.Forms.Padding(1);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = string.Empty;
        this.ResumeLayout(false);

    }
}
