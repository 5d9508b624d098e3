namespace DALSALIO
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// </summary>
    internal partial class ab
    {
        internal static string GHType_GrasshopperNoRevit = HiddenText.Of("GHType_GrasshopperNoRevit");
    }
}
