using System;
using System.Windows.Forms;

internal static class Program
{
	// "1" (as MainForm starts it) downloads and installs the update; any other start only shows the window.
	[STAThread]
	private static void Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.Run(new DownloadForm(args.Length > 0 && args[0] == "1"));
	}
}
