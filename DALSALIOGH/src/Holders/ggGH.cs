/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggGH
{
    internal static string mComponentPrefix = HiddenText.Of("mComponentPrefix");
    internal static string mCategoryName = HiddenText.Of("mCategoryName");
    internal static string mSubCategoryPrefix = HiddenText.Of("mSubCategoryPrefix");
}
