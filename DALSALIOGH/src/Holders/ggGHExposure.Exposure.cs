using Grasshopper.Kernel;

/// <summary>
/// Hidden exposure values: placeholders showing the component in the primary group.
/// </summary>
internal partial class ggGHExposure
{
    internal static GH_Exposure mSweep = GH_Exposure.primary;
}
