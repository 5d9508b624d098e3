using System.Collections.Generic;

/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class acf
{
    private static readonly HashSet<int> pmpGuids = new HashSet<int> { 103453, 104280, 151603, 152086, 152189, 152446, 152491, 152776, 152953, 157787, 158140, 158238, 158309, 158377, 158424, 170200, 170669, 170940, 174116, 174385, 174518, 174720, 174982, 181396, 181613, 181971, 182210, 183787, 183837, 201751, 202018, 202311, 202604, 225743, 226319, 226813, 226952, 227160 };
    internal static string pmp(int id) { return pmpGuids.Contains(id) ? HiddenText.GuidOf("acf." + id) : HiddenText.Of(id); }
}
