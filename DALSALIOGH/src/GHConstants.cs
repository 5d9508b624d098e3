/*
 * Holds the plugin's static shared state for Grasshopper: the assembly banner, category names,
 * icon bitmaps, fixed text values and the two shared models. GHDocumentReceptor reassigns ifcModel
 * and rvtModel as documents are added or shown. The partial classes below give those two fields
 * other names through getters, so each alias reads the field at the moment of the call rather than
 * keeping a copy.
 */
using System;
using System.Windows.Forms;
using PrireVikM = DALSALIO.IFC.STPModelData;

namespace DALSALIO.GH
{
    /// <summary>
    /// Grasshopper reads this GH_AssemblyInfo subclass to describe the assembly; its icon is the
    /// same qed resource that PriorityLoad registers for both categories.
    /// </summary>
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
    /// <summary>
    /// These two strings are the keys under which PriorityLoad registers the category icon, short
    /// name and symbol letter, so changing one moves those settings to a different category.
    /// </summary>
    internal static string categoryIfc = "qhs of prireVik";
    internal static string categoryRhino = "qhx of Rhino";
    /// <summary>
    /// Each bitmap is loaded from resources once, when GHConstants is first used, and every reader
    /// of the field gets that same instance.
    /// </summary>
    internal static System.Drawing.Bitmap qefIcon = DALSALIO.Properties.Resources.qef;
    internal static System.Drawing.Bitmap qduIcon = DALSALIO.Properties.Resources.qdu;
    internal static System.Drawing.Bitmap qeaIcon = DALSALIO.Properties.Resources.qea;
    internal static System.Drawing.Bitmap qdzIcon = DALSALIO.Properties.Resources.qdz;
    internal static System.Drawing.Bitmap qeeIcon = DALSALIO.Properties.Resources.qee;
    internal static System.Drawing.Bitmap qegIcon = DALSALIO.Properties.Resources.qeg;
    internal static System.Drawing.Bitmap qehIcon = DALSALIO.Properties.Resources.qeh;
    internal static System.Drawing.Bitmap qecIcon = DALSALIO.Properties.Resources.qec;
    internal static System.Drawing.Bitmap qdtIcon = DALSALIO.Properties.Resources.qdt;
    internal static System.Drawing.Bitmap qdvIcon = DALSALIO.Properties.Resources.qdv;
    internal static System.Drawing.Bitmap qdwIcon = DALSALIO.Properties.Resources.qdw;
    internal static System.Drawing.Bitmap qdsIcon = DALSALIO.Properties.Resources.qds;
    internal static System.Drawing.Bitmap qgpIcon = DALSALIO.Properties.Resources.qgp;
    /// <summary>
    /// These initial models are used only until a document is added or its canvas is shown, when
    /// they are replaced.
    /// </summary>
    internal static PrireVikM ifcModel = new PrireVikM(true, DALSALIO.IFC.Schema.IFC2x3);
    /// <summary>
    /// rvtModel starts on IFC4A1 and ifcModel on IFC2x3; the document handlers later choose each
    /// schema from the matching bake API flag instead.
    /// </summary>
    internal static PrireVikM rvtModel = new PrireVikM(true, DALSALIO.IFC.Schema.IFC4A1);
    /// <summary>
    /// This path is shown in the load failure message from PriorityLoad.
    /// </summary>
    internal static string geometryPath = @"IFC/Geometry/";
    internal static string floorOrWall = "Floor_or_Wall";
    internal static string space = "Space";
    internal static string structuralMember = "Structural_Member";
}

/// <summary>
/// Static default values for a space; spaceFullName is computed once at type initialization and is
/// declared after spaceName because static fields initialize in textual order, so reassigning
/// spaceName later leaves spaceFullName unchanged.
/// </summary>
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

#region other names of the shared models
/// <summary>
/// Other names of the two shared models above: plain aliases of GHConstants.ifcModel (rvtModel for
/// the Revit components), so each document keeps one model of each.
/// </summary>
internal partial class ComponentDefaults
{
    /// <summary>
    /// ModelToBuildWith returns rvtModel, unlike the other two members of this class.
    /// </summary>
    internal static PrireVikM ModelToBuildWith { get { return GHConstants.rvtModel; } }
    internal static PrireVikM ActiveModel { get { return GHConstants.ifcModel; } }
    internal static PrireVikM Model { get { return GHConstants.ifcModel; } }
}
internal partial class ComponentSettings
{
    internal static PrireVikM ActiveModel { get { return GHConstants.ifcModel; } }
}
internal partial class GGConst
{
    internal static PrireVikM IfcModel { get { return GHConstants.ifcModel; } }
}
internal partial class ggGH
{
    internal static PrireVikM mDatabase { get { return GHConstants.ifcModel; } }
}
internal partial class ggGlobal
{
    internal static PrireVikM CurrentIFCEditor { get { return GHConstants.ifcModel; } }
}
internal partial class ggGlobals
{
    /// <summary>
    /// CurrentModel follows rvtModel while ActiveDatabase follows ifcModel.
    /// </summary>
    internal static PrireVikM CurrentModel { get { return GHConstants.rvtModel; } }
    internal static PrireVikM ActiveDatabase { get { return GHConstants.ifcModel; } }
}
internal partial class ggHouseInfo
{
    internal static PrireVikM Model { get { return GHConstants.ifcModel; } }
}
internal partial class ggLibIFC
{
    /// <summary>
    /// Like the other rvtModel aliases, this can read null if a document handler fails while
    /// creating a Revit model, since the handlers clear rvtModel before assigning it.
    /// </summary>
    internal static PrireVikM Cons_RevitDoc { get { return GHConstants.rvtModel; } }
}
internal partial class ggRevit
{
    internal static PrireVikM activeModel { get { return GHConstants.rvtModel; } }
}
internal partial class IfcCommon
{
    internal static PrireVikM Database { get { return GHConstants.ifcModel; } }
}
internal partial class IFCCore
{
    internal static PrireVikM Instance { get { return GHConstants.ifcModel; } }
}
internal partial class IfcDB
{
    /// <summary>
    /// Although it is a method, it also returns the live field on each call.
    /// </summary>
    internal static PrireVikM getInstance() { return GHConstants.ifcModel; }
}
internal partial class IFCFile
{
    internal static PrireVikM File { get { return GHConstants.ifcModel; } }
}
internal partial class IfcGHInfo
{
    internal static PrireVikM Database { get { return GHConstants.ifcModel; } }
}
internal partial class IFCSettings
{
    internal static PrireVikM Database { get { return GHConstants.ifcModel; } }
}
internal partial class IFCSingleFile
{
    internal static PrireVikM GetInstance() { return GHConstants.ifcModel; }
}
internal partial class Methods
{
    internal static PrireVikM CURRENT_STP_DATA { get { return GHConstants.ifcModel; } }
}
internal partial class ModelBuilder
{
    internal static PrireVikM ifcModel { get { return GHConstants.ifcModel; } }
}
internal partial class ModelFactory
{
    internal static PrireVikM Instance { get { return GHConstants.ifcModel; } }
}
internal partial class MyPlugIn
{
    /// <summary>
    /// STPRevit follows rvtModel and STP follows ifcModel, matching the handlers' split between the
    /// two models.
    /// </summary>
    internal static PrireVikM STPRevit { get { return GHConstants.rvtModel; } }
    internal static PrireVikM STP { get { return GHConstants.ifcModel; } }
}
internal partial class ParamIFCComponent
{
    internal static PrireVikM ModelSettings { get { return GHConstants.ifcModel; } }
}
internal partial class pman
{
    internal static PrireVikM Model { get { return GHConstants.ifcModel; } }
}
internal partial class prireVik
{
    internal static PrireVikM activeModel { get { return GHConstants.ifcModel; } }
}
internal partial class StepFileBits
{
    /// <summary>
    /// Reads Schema from whichever ifcModel is current at each access, so after a canvas switch it
    /// reports that document's schema, which was fixed as IFC4A1 or IFC2x3 when its entry was
    /// created.
    /// </summary>
    internal static DALSALIO.IFC.Schema IfcSchemaVersion { get { return GHConstants.ifcModel.Schema; } }
}
internal partial class Tab
{
    internal static PrireVikM Database { get { return GHConstants.ifcModel; } }
}
#endregion
