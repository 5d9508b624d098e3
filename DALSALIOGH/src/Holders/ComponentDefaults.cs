/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ComponentDefaults
{
    internal static string ComponentNamePrefix = HiddenText.Of("ComponentNamePrefix");
    internal static string ComponentCategory = HiddenText.Of("ComponentCategory");
    internal static string SubCategoryPrefix = HiddenText.Of("SubCategoryPrefix");
    internal static string NamePrefix = HiddenText.Of("NamePrefix");
    internal static string Category = HiddenText.Of("Category");
    internal static string SubCategory = HiddenText.Of("SubCategory");
    internal static System.Drawing.Bitmap LoadIcon { get { return DALSALIO.Properties.Resources.qed; } }
}
