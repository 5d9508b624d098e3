/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggHypUtil
{
    internal static string ggHypNamePrefix = HiddenText.Of("ggHypNamePrefix");
    internal static string ggHypHIUUI = HiddenText.Of("ggHypHIUUI");
    internal static string ggHypHHmPnl = HiddenText.Of("ggHypHHmPnl");
}
