namespace DALSALIO.Localizations
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// </summary>
    internal partial class ggBeta3
    {
        internal static string hwp = HiddenText.Of("hwp");
        internal static string hvy = HiddenText.Of("hvy");
        internal static string hwr = HiddenText.Of("hwr");
        internal static System.Drawing.Bitmap hwb { get { return DALSALIO.Properties.Resources.qed; } }
        internal static System.Drawing.Bitmap hwc { get { return DALSALIO.Properties.Resources.qed; } }
    }
}
