/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class AppDetails
{
    internal static string PluginName = HiddenText.Of("PluginName");
    internal static string Category = HiddenText.Of("Category");
    internal static string SubCategoryPrefix = HiddenText.Of("SubCategoryPrefix");
}
