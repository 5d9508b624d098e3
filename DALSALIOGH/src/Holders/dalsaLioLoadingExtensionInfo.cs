/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class dalsaLioLoadingExtensionInfo
{
    internal static string strHeaderIFC = HiddenText.Of("strHeaderIFC");
    internal static string lccIFC = HiddenText.Of("lccIFC");
}
