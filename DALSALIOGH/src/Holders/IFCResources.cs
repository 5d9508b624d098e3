/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class IFCResources
{
    internal static string IFCCostValueName = HiddenText.Of("IFCCostValueName");
    internal static string IFCTabName = HiddenText.Of("IFCTabName");
    internal static string IFCSubTabName_ResourceCost = HiddenText.Of("IFCSubTabName_ResourceCost");
}
