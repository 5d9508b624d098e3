/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class SubCategory
{
    internal static string CreateIfcObject = HiddenText.Of("CreateIfcObject");
}
