/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class IFCGGLib
{
    internal static string KtQ = HiddenText.Of("KtQ");
    internal static string KpI = HiddenText.Of("KpI");
    internal static string KtR = HiddenText.Of("KtR");
}
