/// <summary>
/// The page AgreementForm opens with: the agreement on a first start, else the registration page.
/// </summary>
public enum StartupMode
{
    FirstStart,
    Open,
    Register
}
