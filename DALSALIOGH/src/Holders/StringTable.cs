using System.Collections.Generic;

/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class StringTable
{
    private static readonly HashSet<int> GetGuids = new HashSet<int> { 184407, 184590, 184856, 185000, 185096, 185400, 185426, 185636, 185750, 186080, 186191, 187727, 191103, 191196 };
    internal static string Get(int id) { return GetGuids.Contains(id) ? HiddenText.GuidOf("StringTable." + id) : HiddenText.Of(id); }
}
