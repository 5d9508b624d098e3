/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Key
{
    internal static string tln(string id) { return HiddenText.Of(id); }
}
