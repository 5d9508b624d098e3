/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggUtil
{
    internal static string Category = HiddenText.Of("Category");
    internal static string TabName = HiddenText.Of("TabName");
    internal static string ggreg = HiddenText.Of("ggreg");
}
