using System.Collections.Generic;

/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class YSys
{
    internal static string asName = HiddenText.Of("asName");
    private static readonly HashSet<int> asByIdGuids = new HashSet<int> { 100029, 100182, 98356, 98433, 98660, 98776, 99956 };
    internal static string asById(int id) { return asByIdGuids.Contains(id) ? HiddenText.GuidOf("YSys." + id) : HiddenText.Of(id); }
    internal static string cBuild = HiddenText.Of("cBuild");
    internal static string AUTHORSHIP = HiddenText.Of("AUTHORSHIP");
}
