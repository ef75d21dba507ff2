/// <summary>
/// Shared, mutable display settings; every reader sees changes made by any other part of the
/// program.
/// </summary>
public static class DisplayDefaults
{
    public static bool UseHighlight = false;
    public static System.Drawing.Color NormalColor = System.Drawing.Color.White;
    public static System.Drawing.Color HighlightColor = System.Drawing.Color.Red;
    /// <summary>
    /// Defaults to zero, so with no assignment the first index is the highlighted one.
    /// </summary>
    public static int HighlightIndex = 0;
    /// <summary>
    /// Set once the first window is shown; the splash thread closes the splash screen then.
    /// </summary>
    public static volatile bool SplashDone = false;
    public static bool UpdateAvailable = false;
}
