/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ResourceString
{
    internal static string CategoryName_IFC = HiddenText.Of("CategoryName_IFC");
    internal static string SubCategory_IFC = HiddenText.Of("SubCategory_IFC");
}
