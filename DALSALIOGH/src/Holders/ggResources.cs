/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggResources
{
    internal static string ggNickname_Create = HiddenText.Of("ggNickname_Create");
    internal static string ggSubTabName_SVMM = HiddenText.Of("ggSubTabName_SVMM");
}
