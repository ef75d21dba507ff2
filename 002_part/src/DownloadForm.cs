/*
 * Updater window. OnLoad reports when no update was started. PrepareUpdate blocks until every
 * process named after the target executable has exited. When the download finishes,
 * OnDownloadCompleted unpacks the archive into the target directory, overwriting existing files,
 * then deletes the archive, starts the program and closes. A download error only shows its message
 * and leaves the form open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;

public sealed partial class DownloadForm
{
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (this.downloadSkipped)
		{
			this.statusLabel.Text = "No update was started.";
		}
	}

	// Waits until the program to be replaced has exited (MainForm exits right after starting the updater).
	private void PrepareUpdate()
	{
		this.statusLabel.Text = "Downloading " + this.productName + "...";
		// Process names carry no extension, so "App.exe" is searched as "App". WaitForExit has no
		// timeout and holds this thread until each process has ended.
		foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(this.executableName)))
		{
			process.WaitForExit();
		}
	}

	// The updater is installed beside the program it updates.
	private string GetTargetDirectory()
	{
		return Path.GetDirectoryName(Application.ExecutablePath);
	}

	private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		this.progressBar.Value = e.ProgressPercentage;
	}

	private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
	{
		if (e.Error != null)
		{
			this.statusLabel.Text = e.Error.Message;
			return;
		}
		string archivePath = Path.Combine(this.targetDirectory, this.archiveFileName);
		using (ZipArchive archive = ZipFile.OpenRead(archivePath))
		{
			foreach (ZipArchiveEntry entry in archive.Entries)
			{
				string path = Path.Combine(this.targetDirectory, entry.FullName);
				// Creates the entry's folder first, because ExtractToFile does not create missing
				// directories.
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				// An entry with an empty Name is a folder entry, such as "sub/", so only its
				// directory is created.
				if (entry.Name.Length > 0)
				{
					entry.ExtractToFile(path, true);
				}
			}
		}
		File.Delete(archivePath);
		Process.Start(Path.Combine(this.targetDirectory, this.executableName));
		this.Close();
	}

	private void OnCloseClick(object sender, EventArgs e)
	{
		this.Close();
	}

	private void InitializeComponent()
	{
		this.progressBar = new ProgressBar();
		this.statusLabel = new Label();
		this.closeButton = new Button();
		this.SuspendLayout();
		this.progressBar.Location = new Point(12, 12);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new Size(360, 23);
		this.progressBar.TabIndex = 0;
		this.statusLabel.Location = new Point(12, 44);
		this.statusLabel.Name = "statusLabel";
		this.statusLabel.Size = new Size(360, 20);
		this.statusLabel.TabIndex = 1;
		this.closeButton.Location = new Point(297, 72);
		this.closeButton.Name = "closeButton";
		this.closeButton.Size = new Size(75, 23);
		this.closeButton.TabIndex = 2;
		this.closeButton.Text = "Close";
		this.closeButton.Click += new EventHandler(this.OnCloseClick);
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(384, 107);
		this.Controls.Add((Control)this.progressBar);
		this.Controls.Add((Control)this.statusLabel);
		this.Controls.Add((Control)this.closeButton);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "DownloadForm";
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = this.productName;
		this.ResumeLayout(false);
	}
}
