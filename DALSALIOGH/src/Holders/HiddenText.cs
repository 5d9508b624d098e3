using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Placeholders for the plug-in's hidden strings: «id» made from the id or member name, or a GUID
/// made from it where a caller needs a GUID.
/// </summary>
internal static class HiddenText
{
    internal static string Of(object id)
    {
        return "\u00ab" + id + "\u00bb";
    }

    /// <summary>
    /// The same id always gives the same GUID, and different ids give different ones.
    /// </summary>
    internal static string GuidOf(string id)
    {
        using (MD5 md5 = MD5.Create())
            return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(id))).ToString();
    }
}
