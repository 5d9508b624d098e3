/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Global_Cs
{
    internal static string CategoryIfc = HiddenText.Of("CategoryIfc");
    internal static string SubCategory7 = HiddenText.Of("SubCategory7");
}
