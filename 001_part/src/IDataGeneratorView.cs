/// <summary>
/// A workspace that MainForm hosts, selects by its tag and notifies after each connection.
/// </summary>
public interface IDataGeneratorView
{
    void ReloadDatabases();

    string ToolStripBtnText();

    void ToolStripBtnText(string tag);

    void IsSelected(bool selected);

    void CloseContext();
}
