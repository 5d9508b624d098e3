/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class aab
{
    internal static string hur = HiddenText.Of("hur") + "|*.*";
    internal static string hns = HiddenText.Of("hns");
    internal static string hnw = HiddenText.Of("hnw");
    internal static string hoc = HiddenText.Of("hoc");
    internal static string hes = HiddenText.Of("hes");
    internal static string hnm = HiddenText.Of("hnm");
    internal static string hmq = HiddenText.Of("hmq");
    internal static string hmu = HiddenText.Of("hmu");
    internal static string hnh = HiddenText.Of("hnh");
    internal static string hmw = HiddenText.Of("hmw");
    internal static string hmn = HiddenText.Of("hmn");
    internal static string hlx = HiddenText.Of("hlx");
    internal static string hmb = HiddenText.Of("hmb");
}
