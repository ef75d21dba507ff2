/*
 * Exercises the Help check for a new version against a local server process, and runs the separate
 * updater. Check writes version.xml into a fresh temp folder, starts serve.sh on it, waits until
 * port 8097 accepts connections, starts the app with the connection dialog cancelled and invokes
 * the Help handler. It returns the About form's message, or else the joined texts of the message
 * boxes closed. The finally block kills the server even when an assert throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

public class UpdateTests
{
    private static string Repo([CallerFilePath] string file = "")
    {
        // CallerFilePath gives this file's path; the first call yields the tests folder, the
        // second the repository root.
        return Path.GetDirectoryName(Path.GetDirectoryName(file));
    }

    /// <summary>Checks for a new version (Tools, Check new version) against the update server stand-in serving version.xml.</summary>
    private static string Check(string version, string optional, string required, bool serve = true)
    {
        string folder = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "version.xml"), string.Format("<?xml version=\"1.0\"?><update><version>{0}</version><optional>{1}</optional><required>{2}</required></update>", version, optional, required));
        Process server = serve ? Process.Start(new ProcessStartInfo("sh", Path.Combine(Repo(), "stubs/UpdateServer/serve.sh") + " " + folder) { UseShellExecute = false }) : null;
        try
        {
            // With serve false nothing is started and nothing is awaited.
            Assert.True(!serve || Ui.Wait(() => { try { new TcpClient("127.0.0.1", 8097).Close(); return true; } catch (SocketException) { return false; } }));
            using (Ui ui = new Ui())
            {
                MainForm main = ui.Start(form => form.DialogResult = DialogResult.Cancel);
                ui.Messages.Clear();
                string answer = null;
                // Message boxes are closed with Cancel rather than the default OK.
                ui.MessageAnswer = DialogResult.Cancel;
                ui.On<AboutForm>(form => { answer = Ui.Get<Label>(form, "lblMessage").Text; form.DialogResult = DialogResult.OK; });
                Ui.Call(main, "tsHelp_Click", null, EventArgs.Empty);
                // answer stays null when no About form opened, so the message box texts are joined
                // with "|".
                return answer ?? string.Join("|", ui.Messages);
            }
        }
        finally
        {
            if (server != null)
            {
                server.Kill();
                server.WaitForExit();
            }
        }
    }

    [Fact]
    public void RunningVersionIsTheLatest()
    {
        // The running version's own number is served as the latest.
        Assert.Equal("Sudden sdisplay window activitatit!", Check(SqlHelpers.GetAppVersion(), "0", "0"));
    }

    [Fact]
    public void AnotherVersionIsOfferedAndARequiredOneAsksToUpdate()
    {
        Assert.Equal("A new version is available.", Check("9.9.9.9", "0", "0"));
        Assert.Equal("A new version is available.", Check("9.9.9.9", "1", "1"));
    }

    [Fact]
    public void UnreachableServerIsReported()
    {
        Assert.Equal("Unable to check for updates.", Check("9.9.9.9", "0", "0", false));
    }

    [Fact]
    public void UpdaterStartedWithOneStopsAtItsFirstHiddenName()
    {
        // Standard error is read to its end before WaitForExit, so a full pipe cannot stall the
        // updater before it exits.
        Process updater = Process.Start(new ProcessStartInfo("mono", "Updater.exe 1") { UseShellExecute = false, RedirectStandardError = true });
        string error = updater.StandardError.ReadToEnd();
        updater.WaitForExit();
        Assert.NotEqual(0, updater.ExitCode);
        Assert.Contains("StringDecoder.Decode", error);
        Assert.Contains("DownloadForm", error);
    }
}
