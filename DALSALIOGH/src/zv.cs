/// <summary>
/// Base of the list parsers: gza separates the entries and gzd holds the characters trimmed from
/// them.
/// </summary>
internal partial class zv
{
    internal char gza;
    internal char[] gzd;

    /// <summary>
    /// The key of an entry; the base key is the whole entry.
    /// </summary>
    internal virtual string __n7097acaff887f30a1ada2cdc(string text)
    {
        return text;
    }

    /// <summary>
    /// Whether an entry is accepted; the base accepts every non-empty entry.
    /// </summary>
    internal virtual bool __nb50c70715eb4c08cb9cacfe3(string text)
    {
        return !string.IsNullOrEmpty(text);
    }
}
