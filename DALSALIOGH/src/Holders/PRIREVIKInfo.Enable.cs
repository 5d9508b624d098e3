internal partial class PRIREVIKInfo
{
    /// <summary>
    /// Cleared by ggGHComp.enableSSI(false), which locks every ggGHComp on the canvas.
    /// </summary>
    internal static bool canUseEnable = true;
}
