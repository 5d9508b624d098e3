/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class prireVikData
{
    internal static string prireVikSubGrp_03 = HiddenText.Of("prireVikSubGrp_03");
    internal static string prireVikGrpPrefix = HiddenText.Of("prireVikGrpPrefix");
}
