/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggGlobals
{
    internal static string ComponentNamePrefix = HiddenText.Of("ComponentNamePrefix");
    internal static string Category = HiddenText.Of("Category");
    internal static string SubCategory = HiddenText.Of("SubCategory");
    internal static string prireVik_Prefix = HiddenText.Of("prireVik_Prefix");
    internal static string prireVik_Category = HiddenText.Of("prireVik_Category");
    internal static string prireVik_Ver = HiddenText.Of("prireVik_Ver");
    internal static string NamePrefix = HiddenText.Of("NamePrefix");
    internal static string SubCategoryPrefix = HiddenText.Of("SubCategoryPrefix");
}
