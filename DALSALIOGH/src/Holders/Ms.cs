/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Ms
{
    internal static string hvz = HiddenText.Of("hvz");
    internal static string hwh = HiddenText.Of("hwh");
    internal static string hwg = HiddenText.Of("hwg");
    internal static string hwj = HiddenText.Of("hwj");
    internal static string hwk = HiddenText.Of("hwk");
    internal static string hwp = HiddenText.Of("hwp");
}
