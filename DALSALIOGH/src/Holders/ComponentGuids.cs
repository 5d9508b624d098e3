/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ComponentGuids
{
    internal static string Pile = HiddenText.GuidOf("ComponentGuids.Pile");
    internal static string Slab = HiddenText.GuidOf("ComponentGuids.Slab");
    internal static string RoofSS = HiddenText.GuidOf("ComponentGuids.RoofSS");
    internal static string Plate = HiddenText.GuidOf("ComponentGuids.Plate");
    internal static string Roof = HiddenText.GuidOf("ComponentGuids.Roof");
    internal static string RoofSS2 = HiddenText.GuidOf("ComponentGuids.RoofSS2");
    internal static string Railing = HiddenText.GuidOf("ComponentGuids.Railing");
}
