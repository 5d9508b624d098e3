/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GG_ting
{
    internal static string NAME_PREFIX = HiddenText.Of("NAME_PREFIX");
    internal static string CATEGORY_NAME = HiddenText.Of("CATEGORY_NAME");
    internal static string SUBCATEGORY_NAME = HiddenText.Of("SUBCATEGORY_NAME");
}
