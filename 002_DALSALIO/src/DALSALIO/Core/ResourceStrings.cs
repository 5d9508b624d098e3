using System.Collections.Generic;

/// <summary>
/// The product's hidden strings. They are not decoded here: each id gives a placeholder made
/// from the id itself, e.g. «5752». Where the caller needs a GUID or a number, the placeholder
/// takes that form, made from the id.
/// </summary>
internal static partial class ResourceStrings
{
    // Ids whose callers parse the text as a GUID, or as an eight-digit number read as
    // year, month and day.
    static readonly HashSet<int> GuidForm = new HashSet<int> { 117981 };
    static readonly HashSet<int> DateNumberForm = new HashSet<int> { 120078 };

    internal static string LookupString(int id)
    {
        if (GuidForm.Contains(id)) return "00000000-0000-0000-0000-" + id.ToString("x12");
        if (DateNumberForm.Contains(id)) return (1000 + id % 9000).ToString("D4") + (1 + id % 12).ToString("D2") + (1 + id % 28).ToString("D2");
        return "«" + id + "»";
    }
    internal static string Get(int id) { return LookupString(id); }
}

