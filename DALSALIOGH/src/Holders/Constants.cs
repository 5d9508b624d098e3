namespace DALSALIO.GH
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// </summary>
    internal partial class Constants
    {
        internal static string DEFAULT = HiddenText.Of("DEFAULT");
        internal static string GGGH_MAINTAB = HiddenText.Of("GGGH_MAINTAB");
    }
}
