// TEMPORARY compile placeholders; replaced by the real files.
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
public sealed partial class DataGeneratorPanel3
{
    private void InitializeComponent() { }
    public void ReloadDatabases() { } public void CloseContext() { } public string ToolStripBtnText() { return null; } public void ToolStripBtnText(string t) { } public void IsSelected(bool s) { } private void worker_DoWork(object s, System.ComponentModel.DoWorkEventArgs e) { } private void worker_ProgressChanged(object s, System.ComponentModel.ProgressChangedEventArgs e) { } private void worker_RunWorkerCompleted(object s, System.ComponentModel.RunWorkerCompletedEventArgs e) { }
}
public sealed partial class AgreementForm { private void InitializeComponent() { } private void ShowPage() { } private void ShowPage(object s, System.EventArgs e) { } }
