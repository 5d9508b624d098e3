/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Messages
{
    internal static string bjr = HiddenText.Of("bjr");
    internal static string cfs = HiddenText.Of("cfs");
    internal static string cft = HiddenText.Of("cft");
    internal static string crx = HiddenText.Of("crx");
    internal static string cfp = HiddenText.Of("cfp");
    internal static string foe = HiddenText.Of("foe");
    internal static string cfd = HiddenText.Of("cfd");
}
