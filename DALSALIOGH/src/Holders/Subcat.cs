/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Subcat
{
    internal static string IfcDistributionFlowElements = HiddenText.Of("IfcDistributionFlowElements");
}
