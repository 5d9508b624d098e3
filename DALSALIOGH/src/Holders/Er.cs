/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Er
{
    internal static string weh = HiddenText.Of("weh");
    internal static string dxr = HiddenText.Of("dxr");
    internal static string dxt = HiddenText.Of("dxt");
}
