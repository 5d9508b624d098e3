/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GH_PRIREVIKResources
{
    internal static string GH_IFCConfigParams_Description = HiddenText.Of("GH_IFCConfigParams_Description");
    internal static string GH_IFCConfigParams_Name = HiddenText.Of("GH_IFCConfigParams_Name");
}
