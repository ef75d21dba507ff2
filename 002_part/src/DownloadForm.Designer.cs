using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

public sealed partial class DownloadForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ProgressBar progressBar;
	private System.Windows.Forms.Label statusLabel;
	private System.Windows.Forms.Button closeButton;
	private bool downloadSkipped;
	private string productName = StringDecoder.Decode(221960184);
	private string archiveFileName = StringDecoder.Decode(221960165);
	private string executableName = StringDecoder.Decode(221960150);
	private string targetDirectory = string.Empty;
	private string downloadUrl = StringDecoder.Decode(221960135);

	public DownloadForm(bool startDownload)
	{
		this.InitializeComponent();
		if (startDownload)
		{
			this.PrepareUpdate();
			this.targetDirectory = this.GetTargetDirectory();
			WebClient webClient = new WebClient();
			webClient.UseDefaultCredentials = true;
			webClient.Proxy = WebRequest.DefaultWebProxy;
			webClient.Credentials = CredentialCache.DefaultCredentials;
			webClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
			webClient.DownloadFileAsync(new Uri(this.downloadUrl), Path.Combine(this.targetDirectory, this.archiveFileName));
			webClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(this.OnDownloadProgressChanged);
			webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.OnDownloadCompleted);
		}
		else
		{
			this.downloadSkipped = true;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
