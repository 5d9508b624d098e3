/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class PRIREVIKInfo
{
    internal static string hvs = HiddenText.Of("hvs");
    internal static string hvy = HiddenText.Of("hvy");
    internal static string hwr = HiddenText.Of("hwr");
    internal static string hwp = HiddenText.Of("hwp");
    internal static string hws = HiddenText.Of("hws");
    internal static string hwt = HiddenText.Of("hwt");
    internal static string hhf = HiddenText.Of("hhf");
    internal static string hilon = HiddenText.Of("hilon");
}
