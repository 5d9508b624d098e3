/// <summary>
/// An entry of an IEntryCollection; no collection fills one yet.
/// </summary>
internal partial class Entry
{
}
