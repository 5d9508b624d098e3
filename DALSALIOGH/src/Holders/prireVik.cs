/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class prireVik
{
    internal static string PriorityLoad = HiddenText.Of("PriorityLoad");
    internal static string DisplayName = HiddenText.Of("DisplayName");
    internal static string ShortDisplayName = HiddenText.Of("ShortDisplayName");
    internal static string SubCategory = HiddenText.Of("SubCategory");
    internal static string categoryName = HiddenText.Of("categoryName");
    internal static string subCategoryName3DGeometry = HiddenText.Of("subCategoryName3DGeometry");
}
