using System.Collections.Generic;

/// <summary>
/// The product's hidden strings. They are not decoded here: each id gives a placeholder made
/// from the id itself, e.g. «5752». Where the caller needs a GUID, a number, a single separator
/// character, an XML name, a format letter, a dialog filter or an e-mail address, the placeholder takes that form, made from the id.
/// </summary>
internal static partial class ResourceStrings
{
    // Ids whose callers parse the text as a GUID, or as an eight-digit number read as
    // year, month and day.
    static readonly HashSet<int> GuidForm = new HashSet<int> { 117981 };
    static readonly HashSet<int> DateNumberForm = new HashSet<int> { 120078 };
    // Ids split on or joined with as one separator character: a private-use character, so it
    // can't clash with digits or letters.
    static readonly HashSet<int> CharForm = new HashSet<int> { 5752, 6385, 7548, 7916, 24285, 29185, 111900, 111981, 119597, 120181, 120189 };
    // Ids used as XML element or attribute names: a valid XML name, e.g. _6224.
    static readonly HashSet<int> XmlNameForm = new HashSet<int> {
        6149, 6164, 6171, 6206, 6209, 6217, 6224, 6234, 6240, 6253, 6267, 6281, 6292, 6298, 6309, 6326, 6341, 6353, 6356, 6363,
        6369, 6375, 6382, 6387, 6534, 6538, 6551, 6924, 6940, 6944, 6946, 6972, 6974, 6989, 6994, 7007, 7010, 7018, 7027, 7035,
        7107, 7119, 7122, 26641, 27015, 27018, 27028, 27306, 27602, 29363, 29765, 29769, 29809, 29817, 29826, 29835, 29847 };
    // Ids used as a GUID format specifier: one of the letters Guid.ToString takes.
    static readonly HashSet<int> GuidFormatForm = new HashSet<int> { 6987 };
    // The XML declaration's version, encoding and standalone: values the XML format itself sets.
    static readonly Dictionary<int, string> XmlDeclarationForm = new Dictionary<int, string> { { 6623, "1.0" }, { 6595, "utf-8" }, { 6601, "yes" } };

    // Ids used as a file dialog's filter: the «id»|*.* form the dialog takes.
    static readonly HashSet<int> FilterForm = new HashSet<int> { 6415, 28490 };

    // Ids used as an e-mail address: an address made from the id, in a domain that never resolves.
    static readonly HashSet<int> MailForm = new HashSet<int> { 30364 };

    internal static string LookupString(int id)
    {
        string value;
        if (GuidForm.Contains(id)) return "00000000-0000-0000-0000-" + id.ToString("x12");
        if (DateNumberForm.Contains(id)) return (1000 + id % 9000).ToString("D4") + (1 + id % 12).ToString("D2") + (1 + id % 28).ToString("D2");
        if (CharForm.Contains(id)) return ((char)(0xE000 + id % 0x1900)).ToString();
        if (XmlNameForm.Contains(id)) return "_" + id;
        if (GuidFormatForm.Contains(id)) return "DNBPX".Substring(id % 5, 1);
        if (XmlDeclarationForm.TryGetValue(id, out value)) return value;
        if (MailForm.Contains(id)) return "_" + id + "@invalid";
        if (FilterForm.Contains(id)) return "«" + id + "»|*.*";
        return "«" + id + "»";
    }
    internal static string Get(int id) { return LookupString(id); }
}
