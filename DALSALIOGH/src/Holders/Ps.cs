/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Ps
{
    internal static string hrd = HiddenText.Of("hrd");
    internal static string hrf = HiddenText.Of("hrf");
}
