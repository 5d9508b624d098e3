/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Strings
{
    internal static string GUID_PREFIX = HiddenText.Of("GUID_PREFIX");
    internal static string CATEGORY_NAME = HiddenText.Of("CATEGORY_NAME");
    internal static string SUBCATEGORY_NAME_GENERIC = HiddenText.Of("SUBCATEGORY_NAME_GENERIC");
    internal static string SUBCATEGORY_NAME_BUILTELEMENTS = HiddenText.Of("SUBCATEGORY_NAME_BUILTELEMENTS");
}
