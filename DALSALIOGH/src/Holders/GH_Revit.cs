/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GH_Revit
{
    internal static string sRvtPrefix = HiddenText.Of("sRvtPrefix");
    internal static string sGGRevit = HiddenText.Of("sGGRevit");
    internal static string sSubCat = HiddenText.Of("sSubCat");
}
