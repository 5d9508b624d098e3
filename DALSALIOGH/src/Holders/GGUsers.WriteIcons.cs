internal partial class GGUsers
{
    /// <summary>
    /// Its single member Done is the value GeneralPath.WriteIcons always returns.
    /// </summary>
    internal enum WriteIconsResult
    {
        Done
    }
}
