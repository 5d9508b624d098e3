using Grasshopper.Kernel;

/// <summary>
/// Hidden exposure values: placeholders showing the component in the primary group.
/// </summary>
internal partial class BlueToBrown_Module
{
    internal static class Info
    {
        internal static GH_Exposure GHExposureSrc = GH_Exposure.primary;
    }
}
