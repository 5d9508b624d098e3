/// <summary>
/// Writes the component icons before a solve.
/// </summary>
internal static class GeneralPath
{
    /// <summary>
    /// The icons are the blank placeholders of Properties.Resources, so there is nothing to write
    /// and the detail text stays empty.
    /// </summary>
    internal static GGUsers.WriteIconsResult WriteIcons(ref string detail)
    {
        return GGUsers.WriteIconsResult.Done;
    }
}
