using Grasshopper.Kernel;

/// <summary>
/// Hidden exposure values: placeholders showing the component in the primary group.
/// </summary>
internal partial class ggConst
{
    internal static GH_Exposure ggExsv = GH_Exposure.primary;
}
