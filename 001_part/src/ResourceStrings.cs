/// <summary>
/// The program's hidden string table. Its text is not shipped, so each id answers the marker "#" + id.
/// </summary>
internal static class ResourceStrings
{
    public static string GetString(int id)
    {
        return "#" + id;
    }

    public static string Get(int id)
    {
        return GetString(id);
    }

    public static string aek(int id)
    {
        return GetString(id);
    }
}
