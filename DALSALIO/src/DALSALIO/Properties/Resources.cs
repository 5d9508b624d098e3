namespace DALSALIO.Properties
{
    /// <summary>
    /// The core's resources: the icon is made from a blank placeholder bitmap, the texts are
    /// placeholders made from their names.
    /// </summary>
    internal partial class Resources
    {
        internal static System.Drawing.Icon AppIcon { get { return System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon()); } }
        internal static string WarnBrepOp { get { return "«WarnBrepOp»"; } }
        internal static string WarnNoBrepOp { get { return "«WarnNoBrepOp»"; } }
        internal static string Warn3dmSolid { get { return "«Warn3dmSolid»"; } }
        internal static string WarnImport3dmSolid { get { return "«WarnImport3dmSolid»"; } }
        internal static string WarnExport { get { return "«WarnExport»"; } }
    }
}
