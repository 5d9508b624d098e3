/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GGPlaceHolder
{
    internal static string ggNamePrefix = HiddenText.Of("ggNamePrefix");
    internal static string ggPackageName = HiddenText.Of("ggPackageName");
    internal static string ggCategoryGeometry = HiddenText.Of("ggCategoryGeometry");
    internal static string ggCategory = HiddenText.Of("ggCategory");
}
