/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggGHConst
{
    internal static string ggCATEGORY = HiddenText.Of("ggCATEGORY");
    internal static string ggSUBCATEGORY = HiddenText.Of("ggSUBCATEGORY");
    internal static string ggTABNAME = HiddenText.Of("ggTABNAME");
}
