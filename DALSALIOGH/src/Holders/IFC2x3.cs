/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class IFC2x3
{
    internal static class Keys
    {
        internal static string ifcPileType = HiddenText.Of("ifcPileType");
        internal static string ifcPlateType = HiddenText.Of("ifcPlateType");
        internal static string ifcRailingType = HiddenText.Of("ifcRailingType");
        internal static string ifcRoofType = HiddenText.Of("ifcRoofType");
        internal static string ifcSlabType = HiddenText.Of("ifcSlabType");
    }
}
