using System;
using System.Windows.Forms;
using PrireVikM = DALSALIO.IFC.STPModelData;

using SDR1 = System.Drawing.Bitmap;

namespace DALSALIO.GH
{
    public class sdrGHBanner : Grasshopper.Kernel.GH_AssemblyInfo
    {
        public override System.Drawing.Bitmap Icon
        { get { return Properties.Resources.qed; } }
        public override string Description
        { get { return "establish explicit suppression routines for CHF204"; } }
        public override string AuthorContact
        { get { return ""; } }
        public override string AuthorName
        { get { return ""; } }
    }
}

/// <summary>
/// Shared static state: category names, icons, and the current IFC and Revit models that document
/// handlers replace per document.
/// </summary>
internal class GHConstants
{
    internal static string categoryIfc = "qhs of prireVik";
    internal static string categoryRhino = "qhx of Rhino";
    internal static SDR1 qefIcon = DALSALIO.Properties.Resources.qef;
    internal static SDR1 qduIcon = DALSALIO.Properties.Resources.qdu;
    internal static SDR1 qeaIcon = DALSALIO.Properties.Resources.qea;
    internal static SDR1 qdzIcon = DALSALIO.Properties.Resources.qdz;
    internal static SDR1 qeeIcon = DALSALIO.Properties.Resources.qee;
    internal static SDR1 qegIcon = DALSALIO.Properties.Resources.qeg;
    internal static SDR1 qehIcon = DALSALIO.Properties.Resources.qeh;
    internal static SDR1 qecIcon = DALSALIO.Properties.Resources.qec;
    internal static SDR1 qdtIcon = DALSALIO.Properties.Resources.qdt;
    internal static SDR1 qdvIcon = DALSALIO.Properties.Resources.qdv;
    internal static SDR1 qdwIcon = DALSALIO.Properties.Resources.qdw;
    internal static SDR1 qdsIcon = DALSALIO.Properties.Resources.qds;
    internal static SDR1 qgpIcon = DALSALIO.Properties.Resources.qgp;
    /// <summary>
    /// These initial models are used only until a document is added or its canvas is shown, when
    /// they are replaced.
    /// </summary>
    internal static PrireVikM ifcModel = new PrireVikM(true, DALSALIO.IFC.Schema.IFC2x3);
    internal static PrireVikM rvtModel = new PrireVikM(true, DALSALIO.IFC.Schema.IFC4A1);
    /// <summary>
    /// This path is shown in the load failure message from PriorityLoad.
    /// </summary>
    internal static string geometryPath = @"IFC/Geometry/";
    internal static string floorOrWall = "Floor_or_Wall";
    internal static string space = "Space";
    internal static string structuralMember = "Structural_Member";
}

internal class SpaceInfo
{
    internal static string spaceName = "Space";
    public static Guid spaceId = new Guid("00000000-0000-0000-0000-000000000000");
    internal static string spaceText1 = "qed";
    internal static string spaceText2 = "qed";
    internal static string spaceText3 = "";
    internal static string spaceText4 = "";
    internal static string spaceText5 = "qed";
    internal static string spaceText6 = "";
    /// <summary>
    /// Appending an empty string leaves the full name equal to spaceName.
    /// </summary>
    internal static string spaceFullName = spaceName + "";
}
