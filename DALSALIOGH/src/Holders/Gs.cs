/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Gs
{
    internal static string jgz = HiddenText.Of("jgz");
}
