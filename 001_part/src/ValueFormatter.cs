/// <summary>
/// Five static helpers wrap the given value between a fixed prefix and suffix taken from
/// ResourceStrings. A through D share one suffix and differ only in prefix, while E has its own
/// prefix and suffix. No input is checked, and a null value concatenates as empty.
/// </summary>
internal sealed class ValueFormatter
{
    // Methods
    public ValueFormatter()
    {
    }

    public static string FormatValueA(string value)
    {
        return ResourceStrings.aek(902690597) + value + ResourceStrings.aek(902691740);
    }

    public static string FormatValueB(string value)
    {
        return ResourceStrings.aek(902690629) + value + ResourceStrings.aek(902691740);
    }

    public static string FormatValueC(string value)
    {
        return ResourceStrings.aek(902690662) + value + ResourceStrings.aek(902691740);
    }

    public static string FormatValueD(string value)
    {
        return ResourceStrings.aek(902688902) + value + ResourceStrings.aek(902691740);
    }

    public static string FormatValueE(string value)
    {
        return ResourceStrings.aek(902688933) + value + ResourceStrings.aek(902668905);
    }
}
