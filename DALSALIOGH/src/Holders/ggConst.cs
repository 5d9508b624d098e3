/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggConst
{
    internal static string STR_Quote = HiddenText.Of("STR_Quote");
}
