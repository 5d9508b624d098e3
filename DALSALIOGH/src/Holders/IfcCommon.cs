/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class IfcCommon
{
    internal static string NamePrefix = HiddenText.Of("NamePrefix");
    internal static string Category = HiddenText.Of("Category");
    internal static string SubCategoryPrefix = HiddenText.Of("SubCategoryPrefix");
}
