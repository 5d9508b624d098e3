namespace DALSALIO
{
    internal partial class ab
    {
        /// <summary>
        /// The host the components run in: Grasshopper without Revit.
        /// </summary>
        internal static string GHType { get { return GHType_GrasshopperNoRevit; } }
    }
}
