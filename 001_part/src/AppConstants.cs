/// <summary>
/// Holds the configuration file name as a static field that other code can change.
/// </summary>
internal sealed class AppConstants
{
    public static string ApplicationName = @"SQLdog.exe.config";

    public AppConstants()
    {
    }
}
