/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Ds
{
    internal static string ggFLOW = HiddenText.Of("ggFLOW");
    internal static string gej = HiddenText.Of("gej");
    internal static string gec = HiddenText.Of("gec");
    internal static string gdo = HiddenText.Of("gdo");
}
