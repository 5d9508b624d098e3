/// <summary>
/// Base of the list parsers: separator separates the entries and trimmedChars holds the characters trimmed from
/// them.
/// </summary>
internal partial class ListParser
{
    internal char separator;
    internal char[] trimmedChars;

    /// <summary>
    /// The key of an entry; the base key is the whole entry.
    /// </summary>
    internal virtual string EntryKey(string text)
    {
        return text;
    }

    /// <summary>
    /// Whether an entry is accepted; the base accepts every non-empty entry.
    /// </summary>
    internal virtual bool IsAccepted(string text)
    {
        return !string.IsNullOrEmpty(text);
    }
}
