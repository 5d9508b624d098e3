/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Es
{
    internal static string hvk = HiddenText.Of("hvk");
    internal static string hwl = HiddenText.Of("hwl");
    internal static string jgi = HiddenText.Of("jgi");
    internal static string hci = HiddenText.Of("hci");
    internal static string hbf = HiddenText.Of("hbf");
}
