/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Cs
{
    internal static string tg = HiddenText.Of("tg");
    internal static string gwi = HiddenText.Of("gwi");
    internal static string ggio = HiddenText.Of("ggio");
    internal static string gwj = HiddenText.Of("gwj");
}
