using Grasshopper.Kernel;

/// <summary>
/// Hidden exposure values: placeholders showing the component in the primary group.
/// </summary>
internal partial class Exposures
{
    internal static GH_Exposure Element = GH_Exposure.primary;
}
