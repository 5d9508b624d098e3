/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Ns
{
    internal static string ibe = HiddenText.Of("ibe");
    internal static string hmc = HiddenText.Of("hmc");
    internal static string hnw = HiddenText.Of("hnw");
    internal static string hnu = HiddenText.Of("hnu");
    internal static string hqv = HiddenText.Of("hqv");
    internal static string hqt = HiddenText.Of("hqt");
    internal static string hwt = HiddenText.Of("hwt");
}
