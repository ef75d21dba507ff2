using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public sealed class AboutForm : Form
{
	private IContainer components;
	private Label lblMessage;
	private LinkLabel lnkWebsite;
	private Button btnOk;
	private Panel pnlTop;
	private PictureBox picIcon;

	public AboutForm(string msg)
	{
		this.InitializeComponent();
		this.lblMessage.Text = msg;
		this.Activated += new EventHandler(this.OnFormActivated);
	}

	private void OnFormActivated(object sender, EventArgs e)
	{
		DisplayDefaults.SplashDone = true;
		this.Activate();
		System.Windows.Forms.Application.DoEvents();
	}

	private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Process.Start(ResourceStrings.Get(902663173));
	}

	protected override void Dispose(bool e)
	{
		if (e && this.components != null)
			this.components.Dispose();
		base.Dispose(e);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
		this.lblMessage = new Label();
		this.lnkWebsite = new LinkLabel();
		this.btnOk = new Button();
		this.pnlTop = new Panel();
		this.picIcon = new PictureBox();
		pnlTop.SuspendLayout();
		((ISupportInitialize)picIcon).BeginInit();
		this.SuspendLayout();
		this.lblMessage.Location = new Point(45, 13);
		this.lblMessage.Name = ResourceStrings.Get(902668292);
		this.lblMessage.Size = new Size(282, 31);
		this.lblMessage.TabIndex = 0;
		this.lblMessage.Text = ResourceStrings.Get(902674486);
		this.lnkWebsite.AutoSize = true;
		this.lnkWebsite.LinkColor = Color.Navy;
		this.lnkWebsite.Location = new Point(212, 54);
		this.lnkWebsite.Name = ResourceStrings.Get(902668457);
		this.lnkWebsite.Size = new Size(119, 13);
		this.lnkWebsite.TabIndex = 18;
		this.lnkWebsite.TabStop = true;
		this.lnkWebsite.Text = ResourceStrings.Get(902663173);
		this.lnkWebsite.VisitedLinkColor = Color.Navy;
		this.lnkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
		this.btnOk.DialogResult = DialogResult.OK;
		this.btnOk.Location = new Point(215, 88);
		this.btnOk.Name = ResourceStrings.Get(902668746);
		this.btnOk.Size = new Size(112, 23);
		this.btnOk.TabIndex = 48;
		this.btnOk.Text = ResourceStrings.Get(902668742);
		this.btnOk.UseVisualStyleBackColor = true;
		this.pnlTop.BackColor = Color.White;
		this.pnlTop.Controls.Add((Control)this.picIcon);
		this.pnlTop.Controls.Add((Control)this.lblMessage);
		this.pnlTop.Controls.Add((Control)this.lnkWebsite);
		this.pnlTop.Dock = DockStyle.Top;
		this.pnlTop.Location = new Point(0, 0);
		this.pnlTop.Name = ResourceStrings.Get(902663619);
		this.pnlTop.Size = new Size(342, 75);
		this.pnlTop.TabIndex = 49;
		this.picIcon.Image = (Image)ImageResources.GetBitmap45();
		this.picIcon.Location = new Point(12, 12);
		this.picIcon.Name = ResourceStrings.Get(902662651);
		this.picIcon.Size = new Size(27, 33);
		this.picIcon.TabIndex = 19;
		this.picIcon.TabStop = false;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(342, 124);
		this.Controls.Add((Control)this.pnlTop);
		this.Controls.Add((Control)this.btnOk);
		this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		this.Icon = (Icon)resources.GetObject(ResourceStrings.Get(902662637));
		this.Name = ResourceStrings.Get(902674513);
		this.StartPosition = FormStartPosition.CenterParent;
		pnlTop.ResumeLayout(false);
		pnlTop.PerformLayout();
		((ISupportInitialize)picIcon).EndInit();
		this.ResumeLayout(false);
	}
}
