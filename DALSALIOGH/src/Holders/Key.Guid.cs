/// <summary>
/// The GUID form of a hidden string, for callers that need one (component ids).
/// </summary>
internal partial class Key
{
    internal static string tlnGuid(string id) { return HiddenText.GuidOf("Key." + id); }
}
