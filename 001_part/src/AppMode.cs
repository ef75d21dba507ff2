/// <summary>
/// How the program runs: with a verified licence, as a trial, or registered during this run.
/// </summary>
public enum AppMode
{
    Licensed,
    Trial,
    Registered
}
