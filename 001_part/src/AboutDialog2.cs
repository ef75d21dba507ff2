/*
 * Shows a fixed-size about window with an icon, a title line and three links, each opening a fixed
 * web page through the shell. The constructor builds the controls and then, for a bad key,
 * replaces the title line with a key-mismatch message.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public sealed class AboutDialog2 : Form
{
    private IContainer components;
    private Panel topPanel;
    private PictureBox picture;
    private Label aboutLabel;
    private LinkLabel manualLink;
    private Button okButton;

    private Label manualLabel;

    private LinkLabel feedbackLink;
    private LinkLabel purchaseLink;
    
    public AboutDialog2(bool badKey)
    {
        InitializeComponent();
        this.Activated += new EventHandler(this.AboutDialog2_Activated);
        // The purchase link gets no other visibility setting here, so only the title text differs
        // between the two cases.
        if (badKey) { purchaseLink.Visible = true; aboutLabel.Text = "The license key is not valid for this computer."; }
    }

    private void AboutDialog2_Activated(object sender, EventArgs e)
    {
        // Each activation marks the shared splash flag as done and then processes pending window
        // messages before returning.
        DisplayDefaults.SplashDone = true;
        this.Activate();
        Application.DoEvents(); // This keeps message-pump active
    }

    private void FeedbackLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start("http://feedback.example/");
    }

    private void ManualLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start("http://manual.example/blog/sqldog-manual");
    }

    private void PurchaseLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start("http://shop.example/buy-now/");
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) { components.Dispose(); }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog2));
        this.topPanel = new System.Windows.Forms.Panel();
        this.purchaseLink = new System.Windows.Forms.LinkLabel();
        this.feedbackLink = new System.Windows.Forms.LinkLabel();
        this.manualLink = new System.Windows.Forms.LinkLabel();
        this.manualLabel = new System.Windows.Forms.Label();
        this.picture = new System.Windows.Forms.PictureBox();
        this.aboutLabel = new System.Windows.Forms.Label();
        this.okButton = new System.Windows.Forms.Button();
        this.topPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
        this.SuspendLayout();
        // 
        // TopPanel
        // 
        this.topPanel.BackColor = System.Drawing.Color.White;
        this.topPanel.Controls.Add(this.purchaseLink);
        this.topPanel.Controls.Add(this.feedbackLink);
        this.topPanel.Controls.Add(this.manualLink);
        this.topPanel.Controls.Add(this.manualLabel);
        this.topPanel.Controls.Add(this.picture);
        this.topPanel.Controls.Add(this.aboutLabel);
        this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.topPanel.Location = new System.Drawing.Point(0, 0);
        this.topPanel.Name = "TopPanel";
        this.topPanel.Size = new System.Drawing.Size(408, 136);
        this.topPanel.TabIndex = 51;
        // 
        // pqLink
        // 
        this.purchaseLink.AutoSize = true;
        this.purchaseLink.LinkColor = System.Drawing.Color.Navy;
        this.purchaseLink.Location = new System.Drawing.Point(48, 75);
        this.purchaseLink.Name = "pqLink";
        this.purchaseLink.Size = new System.Drawing.Size(48, 13);
        this.purchaseLink.TabIndex = 22;
        this.purchaseLink.TabStop = true;
        this.purchaseLink.Text = "Quicklink";
        this.purchaseLink.VisitedLinkColor = System.Drawing.Color.Navy;
        this.purchaseLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PurchaseLink_LinkClicked);
        // 
        // fbLink
        // 
        this.feedbackLink.AutoSize = true;
        this.feedbackLink.LinkColor = System.Drawing.Color.Navy;
        this.feedbackLink.Location = new System.Drawing.Point(304, 112);
        this.feedbackLink.Name = "fbLink";
        this.feedbackLink.Size = new System.Drawing.Size(88, 13);
        this.feedbackLink.TabIndex = 21;
        this.feedbackLink.TabStop = true;
        this.feedbackLink.Text = "Feedback / Help";
        this.feedbackLink.VisitedLinkColor = System.Drawing.Color.Navy;
        this.feedbackLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FeedbackLink_LinkClicked);
        // 
        // staticLink
        // 
        this.manualLink.AutoSize = true;
        this.manualLink.LinkColor = System.Drawing.Color.Navy;
        this.manualLink.Location = new System.Drawing.Point(200, 99);
        this.manualLink.Name = "staticLink";
        this.manualLink.Size = new System.Drawing.Size(28, 13);
        this.manualLink.TabIndex = 18;
        this.manualLink.TabStop = true;
        this.manualLink.Text = "Link";
        this.manualLink.VisitedLinkColor = System.Drawing.Color.Navy;
        this.manualLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ManualLink_LinkClicked);
        // 
        // aboutTxt2
        // 
        this.manualLabel.Location = new System.Drawing.Point(48, 99);
        this.manualLabel.Name = "aboutTxt2";
        this.manualLabel.Size = new System.Drawing.Size(386, 31);
        this.manualLabel.TabIndex = 20;
        this.manualLabel.Text = "Manual:";      
        // 
        // pic
        // 
        this.picture.Image = ((System.Drawing.Image)(ImageResources.GetBitmap10()));
        this.picture.Location = new System.Drawing.Point(12, 12);
        this.picture.Name = "pic";
        this.picture.Size = new System.Drawing.Size(27, 33);
        this.picture.TabIndex = 19;
        this.picture.TabStop = false;
        // 
        // aboutTxt
        // 
        this.aboutLabel.Location = new System.Drawing.Point(48, 13);
        this.aboutLabel.Name = "aboutTxt";
        this.aboutLabel.Size = new System.Drawing.Size(343, 54);
        this.aboutLabel.TabIndex = 0;
        this.aboutLabel.Text = "SQLDog - Professional Edition";
        // 
        // OKbutton
        // 
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(288, 147);
        this.okButton.Name = "OKbutton";
        this.okButton.Size = new System.Drawing.Size(112, 23);
        this.okButton.TabIndex = 50;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // AboutForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(408, 180);
        this.Controls.Add(this.topPanel);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("Sqldog")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AboutForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "About SQLdog";
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
        this.ResumeLayout(false);

    }
}
