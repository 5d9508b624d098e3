/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ParamIFCComponent
{
    internal static string CategoryName = HiddenText.Of("CategoryName");
    internal static string ParamsSubCategoryName = HiddenText.Of("ParamsSubCategoryName");
    internal static string ComptsSubCategoryName = HiddenText.Of("ComptsSubCategoryName");
    internal static string SubCategoryName = HiddenText.Of("SubCategoryName");
}
