/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class prireVikCategory
{
    internal static string ggCategoryId = HiddenText.Of("ggCategoryId");
    internal static string SubCategoryName = HiddenText.Of("SubCategoryName");
    internal static string DisciplineName = HiddenText.Of("DisciplineName");
}
