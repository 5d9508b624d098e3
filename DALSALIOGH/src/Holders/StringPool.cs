using System.Collections.Generic;

/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class StringPool
{
    private static readonly HashSet<int> GetGuids = new HashSet<int> { 187495, 187529, 188192, 188338, 188354 };
    internal static string Get(int id) { return GetGuids.Contains(id) ? HiddenText.GuidOf("StringPool." + id) : HiddenText.Of(id); }
}
