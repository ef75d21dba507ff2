using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SplashForm : Form
{
	private IContainer components;
	private Label lblFooter;
	private Label lblTitle;
	private Label lblVersion;
	private Panel pnlMain;
	private PictureBox picLogo;
	private static System.Threading.WaitCallback splashCallback;

	public SplashForm()
	{
		this.InitializeComponent();
		try
		{
			this.lblVersion.Text = string.Format(ResourceStrings.Get(902674435), (object)SqlHelpers.GetAppVersion());
		}
		catch (Exception ex)
		{
			if (ex.InnerException != null)
			{
				MessageBox.Show(ex.InnerException.Message);
			}
		}
	}

	protected override void Dispose(bool e)
	{
		if (e && this.components != null)
			this.components.Dispose();
		base.Dispose(e);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
		this.lblFooter = new Label();
		this.lblTitle = new Label();
		this.lblVersion = new Label();
		this.pnlMain = new Panel();
		this.picLogo = new PictureBox();
		pnlMain.SuspendLayout();
		((ISupportInitialize)picLogo).BeginInit();
		this.SuspendLayout();
		this.lblFooter.BackColor = Color.White;
		this.lblFooter.Font = new Font(ResourceStrings.Get(902674583), 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.lblFooter.Location = new Point(-6, 473);
		this.lblFooter.Name = ResourceStrings.Get(902662365);
		this.lblFooter.Size = new Size(216, 13);
		this.lblFooter.TabIndex = 1;
		this.lblFooter.Text = ResourceStrings.Get(902674563);
		this.lblFooter.TextAlign = ContentAlignment.TopRight;
		this.lblTitle.BackColor = Color.White;
		this.lblTitle.Font = new Font(ResourceStrings.Get(902674583), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		this.lblTitle.Location = new Point(77, 437);
		this.lblTitle.Name = ResourceStrings.Get(902667726);
		this.lblTitle.Size = new Size(134, 14);
		this.lblTitle.TabIndex = 2;
		this.lblTitle.Text = ResourceStrings.Get(902674643);
		this.lblTitle.TextAlign = ContentAlignment.TopRight;
		this.lblVersion.BackColor = Color.White;
		this.lblVersion.Font = new Font(ResourceStrings.Get(902674583), 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.lblVersion.Location = new Point(102, 456);
		this.lblVersion.Name = ResourceStrings.Get(902674686);
		this.lblVersion.Size = new Size(108, 11);
		this.lblVersion.TabIndex = 3;
		this.lblVersion.Text = ResourceStrings.Get(902674671);
		this.lblVersion.TextAlign = ContentAlignment.TopRight;
		this.pnlMain.BackColor = Color.White;
		this.pnlMain.Controls.Add((Control)this.picLogo);
		this.pnlMain.Controls.Add((Control)this.lblTitle);
		this.pnlMain.Controls.Add((Control)this.lblVersion);
		this.pnlMain.Controls.Add((Control)this.lblFooter);
		this.pnlMain.Dock = DockStyle.Fill;
		this.pnlMain.Location = new Point(1, 1);
		this.pnlMain.Name = ResourceStrings.Get(902663619);
		this.pnlMain.Size = new Size(219, 488);
		this.pnlMain.TabIndex = 4;
		this.picLogo.Image = (Image)ImageResources.GetBitmap41();
		this.picLogo.Location = new Point(0, 0);
		this.picLogo.Name = ResourceStrings.Get(902662651);
		this.picLogo.Size = new Size(221, 426);
		this.picLogo.TabIndex = 4;
		this.picLogo.TabStop = false;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.DarkGray;
		this.ClientSize = new Size(221, 490);
		this.Controls.Add((Control)this.pnlMain);
		this.FormBorderStyle = FormBorderStyle.None;
		this.Icon = (Icon)resources.GetObject(ResourceStrings.Get(902662637));
		this.Name = ResourceStrings.Get(902674450);
		this.Padding = new Padding(1);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceStrings.Get(902674450);
		pnlMain.ResumeLayout(false);
		((ISupportInitialize)picLogo).EndInit();
		this.ResumeLayout(false);
	}

	public static void StartSplash()
	{
		try
		{
			if (SplashForm.splashCallback == null)
				SplashForm.splashCallback = new System.Threading.WaitCallback(ShowSplash);
			System.Threading.ThreadPool.QueueUserWorkItem(splashCallback);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
	}

	private static void ShowSplash(object obj)
	{
		using (SplashForm waitForm = new SplashForm())
		{
			waitForm.Show();
			while (!DisplayDefaults.SplashDone)
				Application.DoEvents();
			waitForm.Close();
		}
	}
}
