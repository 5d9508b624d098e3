using Grasshopper.Kernel;

/// <summary>
/// Hidden exposure values: placeholders showing the component in the primary group.
/// </summary>
internal partial class ggExposure
{
    internal static GH_Exposure PresentationStyle = GH_Exposure.primary;
}
