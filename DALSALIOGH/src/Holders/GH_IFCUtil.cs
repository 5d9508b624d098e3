/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GH_IFCUtil
{
    internal static string PluginCategory = HiddenText.Of("PluginCategory");
    internal static string IFC2X3 = HiddenText.Of("IFC2X3");
    internal static string ElementDesign = HiddenText.Of("ElementDesign");
}
