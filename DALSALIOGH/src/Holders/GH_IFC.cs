/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GH_IFC
{
    internal static string sIFCprefix = HiddenText.Of("sIFCprefix");
    internal static string sCatRegionGeometry = HiddenText.Of("sCatRegionGeometry");
    internal static string sSubCat = HiddenText.Of("sSubCat");
}
