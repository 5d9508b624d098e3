/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class MyPlugIn
{
    internal static string RevitName = HiddenText.Of("RevitName");
    internal static string RevitCategory = HiddenText.Of("RevitCategory");
    internal static string RevitSubCategory = HiddenText.Of("RevitSubCategory");
    internal static string StructureName = HiddenText.Of("StructureName");
    internal static string StructureCategory = HiddenText.Of("StructureCategory");
    internal static string StructureSubCategory = HiddenText.Of("StructureSubCategory");
}
