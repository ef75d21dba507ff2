using Microsoft.SqlServer.Management.Smo;

/// <summary>
/// The editor of one column's value rules in the data generator.
/// </summary>
public interface IValueEditor
{
    void ClearControl();

    object GetValue(RandomValueGenerator generator, string dbName);

    Column CurColumn { get; }
}
