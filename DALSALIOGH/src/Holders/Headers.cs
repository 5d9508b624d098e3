namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// </summary>
    internal static partial class Headers
    {
        internal static string CATEGORY_HEADER = HiddenText.Of("CATEGORY_HEADER");
        internal static string SUBCATEGORY_HEADER = HiddenText.Of("SUBCATEGORY_HEADER");
    }
}
