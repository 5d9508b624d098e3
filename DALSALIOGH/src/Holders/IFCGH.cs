/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class IFCGH
{
    internal static string cat2_1 = HiddenText.Of("cat2_1");
    internal static string subcat2 = HiddenText.Of("subcat2");
    internal static string doc2_4 = HiddenText.Of("doc2_4");
    internal static string cat1_1 = HiddenText.Of("cat1_1");
    internal static string subcat1 = HiddenText.Of("subcat1");
    internal static string doc1_3 = HiddenText.Of("doc1_3");
}
