namespace DALSALIO.IFC
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// </summary>
    internal partial class aba
    {
        internal static string hwq = HiddenText.Of("hwq");
        internal static string hvz = HiddenText.Of("hvz");
        internal static string hws = HiddenText.Of("hws");
        internal static string hwp = HiddenText.Of("hwp");
        internal static string hvy = HiddenText.Of("hvy");
        internal static string hwr = HiddenText.Of("hwr");
        internal static string in_geometry = HiddenText.Of("in_geometry");
        internal static string in_plane = HiddenText.Of("in_plane");
    }
}
