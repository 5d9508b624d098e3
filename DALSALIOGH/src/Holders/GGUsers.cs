/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GGUsers
{
    /// <summary>
    /// hfi is a GUID field: its value is the MD5-derived GUID of "GGUsers.hfi". hfn and the fields
    /// after it hold their bare names in guillemets, for example «hfn».
    /// </summary>
    internal static string hfi = HiddenText.GuidOf("GGUsers.hfi");
    internal static string hfn = HiddenText.Of("hfn");
    internal static string hfu = HiddenText.Of("hfu");
    internal static string hft = HiddenText.Of("hft");
    internal static string hfs = HiddenText.Of("hfs");
    internal static string hfq = HiddenText.Of("hfq");
    internal static string hfk = HiddenText.Of("hfk");
    internal static string hee = HiddenText.Of("hee");
    internal static string hfb = HiddenText.Of("hfb");
    internal static string hfm = HiddenText.Of("hfm");
    internal static string hfj = HiddenText.Of("hfj");
    internal static string hfl = HiddenText.Of("hfl");
    /// <summary>
    /// gum, hse and hsx are GUIDs built from "GGUsers.gum" and the like. Renaming a field without
    /// changing its id string leaves its value as it is, while changing the id string changes the
    /// value.
    /// </summary>
    internal static string gum = HiddenText.GuidOf("GGUsers.gum");
    internal static string hse = HiddenText.GuidOf("GGUsers.hse");
    internal static string hsx = HiddenText.GuidOf("GGUsers.hsx");
    internal static string hsv = HiddenText.Of("hsv");
    internal static string hsu = HiddenText.Of("hsu");
    internal static string hry = HiddenText.Of("hry");
    internal static string hnf = HiddenText.Of("hnf");
    internal static string hqg = HiddenText.Of("hqg");
    internal static string hrr = HiddenText.Of("hrr");
    internal static string hrt = HiddenText.Of("hrt");
    internal static string hoj = HiddenText.Of("hoj");
    internal static string hrs = HiddenText.Of("hrs");
    internal static string hrq = HiddenText.Of("hrq");
    /// <summary>
    /// huu is the last of the five GuidOf fields. The Of fields around it, through hmi, hold
    /// bracketed names, which are not GUID text and fail Guid.Parse.
    /// </summary>
    internal static string huu = HiddenText.GuidOf("GGUsers.huu");
    internal static string hoy = HiddenText.Of("hoy");
    internal static string hpa = HiddenText.Of("hpa");
    internal static string hpg = HiddenText.Of("hpg");
    internal static string hao = HiddenText.Of("hao");
    internal static string hmi = HiddenText.Of("hmi");
}
