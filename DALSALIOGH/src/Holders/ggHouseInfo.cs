/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggHouseInfo
{
    internal static string Prefix = HiddenText.Of("Prefix");
    internal static string Main = HiddenText.Of("Main");
    internal static string SubIFC = HiddenText.Of("SubIFC");
}
