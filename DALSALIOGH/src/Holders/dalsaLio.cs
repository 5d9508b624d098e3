/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class dalsaLio
{
    internal static string component_category = HiddenText.Of("component_category");
}
