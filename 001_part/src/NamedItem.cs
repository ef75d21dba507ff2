/// <summary>
/// Holds a key string, a display label and a CompareScope target, each set once by the constructor
/// and read only through its getter.
/// </summary>
public sealed class NamedItem
{
    private string key;
    private string label;
    private CompareScope target;

    public NamedItem(string key, string label, CompareScope target)
    {
        this.key = key;
        this.label = label;
        this.target = target;
    }

    public string GetKey()
    {
        return this.key;
    }

    public string GetLabel()
    {
        return this.label;
    }

    public CompareScope GetTarget()
    {
        return this.target;
    }
}
