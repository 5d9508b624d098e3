/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggHelper
{
    internal static string plugin_name = HiddenText.Of("plugin_name");
    internal static string subgroup4 = HiddenText.Of("subgroup4");
    internal static string obj_instance = HiddenText.Of("obj_instance");
    internal static string subgroup4_order1 = HiddenText.Of("subgroup4_order1");
    internal static string RuntimeMessageText = HiddenText.Of("RuntimeMessageText");
    internal static string Expectation = HiddenText.Of("Expectation");
    internal static string Or = HiddenText.Of("Or");
    internal static string ConnectCorrectly = HiddenText.Of("ConnectCorrectly");
}
