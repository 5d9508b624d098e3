/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Gr
{
    internal static string amo = HiddenText.Of("amo");
}
