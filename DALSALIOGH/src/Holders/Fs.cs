/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Fs
{
    internal static string jgp = HiddenText.Of("jgp");
    internal static string jbi = HiddenText.Of("jbi");
    internal static string jka = HiddenText.Of("jka");
    internal static string jgh = HiddenText.Of("jgh");
    internal static string jau = HiddenText.Of("jau");
    internal static string jia = HiddenText.Of("jia");
    internal static string jdm = HiddenText.Of("jdm");
    internal static string jap = HiddenText.Of("jap");
    internal static string jag = HiddenText.Of("jag");
    internal static string jaq = HiddenText.Of("jaq");
    internal static string jbk = HiddenText.Of("jbk");
}
