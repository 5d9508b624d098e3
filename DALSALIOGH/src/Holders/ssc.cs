/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ssc
{
    internal static string gra = HiddenText.Of("gra");
    internal static string oh = HiddenText.Of("oh");
}
