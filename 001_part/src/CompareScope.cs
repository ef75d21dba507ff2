/// <summary>
/// How a text comparison is shown: line by line, or as two named sides.
/// </summary>
public enum CompareScope
{
    Line,
    Side
}
