using System.Collections.Generic;

namespace DALSALIO.Localizations
{
    /// <summary>
    /// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
    /// </summary>
    internal partial class ggAlpha3
    {
        private static readonly HashSet<int> pmpGuids = new HashSet<int> { 204814, 205095, 207200, 207879, 208148, 208561, 208619 };
        internal static string pmp(int id) { return pmpGuids.Contains(id) ? HiddenText.GuidOf("ggAlpha3." + id) : HiddenText.Of(id); }
    }
}
