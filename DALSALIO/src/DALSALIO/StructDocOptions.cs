/*
 * Holds one document's option values as fields with defaults: drawing switches, label visibility,
 * tolerances, result scaling, meshing limits and resource-looked-up naming strings. The
 * parameterless constructor leaves every default in place, while the string constructor hands its
 * XML to the appSettings base. The fields are internal and mutable, so any code in the assembly
 * reads and sets them directly rather than through accessors.
 */
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input.Custom;

namespace DALSALIO
{
    internal class StructDocOptions : appSettings
    {
        /// <summary>
        /// iDocumentIFC stores this enum as a plain int, so casting between the two relies on this
        /// declaration order, and inserting a member would shift the values of those after it.
        /// </summary>
        internal enum EmbedIFC
        {
            NONE,
            ALL,
            COMPACT
        };

        #region OPTIONS
        //Universal
        internal bool optDrawNodes = true;
        internal bool optDrawCL = true;
        internal bool optDrawCLon3dLayer = false;

        #region PROPRIETARY on non-GGYMnetIO
        internal bool optDraw3D = true;
        internal bool optExtrudeArea = true;
        internal bool optExtrude2d = false;
        internal bool optDrawArea = true;
        internal bool optDrawLines = true;
        internal bool optDraw3DbyLayer = true;
        internal bool optDraw2DCL = true;
        /// <summary>
        /// Used alongside EmbedIFC, whose NONE, ALL and COMPACT map to 0, 1 and 2.
        /// </summary>
        internal int iDocumentIFC;
        internal bool exportSAT = false;
        internal bool optDrawGridLine = true;
        internal bool optMultipleModel = false;
        internal bool optDrawDummy = false;
        internal bool optDrawMeshElements = false;
        internal bool optSimpleProfiles = false;
        #endregion // Proprietary on non-GGYMnetIO

        internal bool bVisNodeLabels = false;
        internal bool bVisElemLabels = false;
        internal bool bVisCountourConn = false;
        internal bool bVisNameLabels = false;
        internal bool bVisElemOrients = false;
        /// <summary>
        /// The tolerances below are kept separate from the model tolerance held in StructModelBase.
        /// </summary>
        internal double dNodeTol = 0.001;
        internal double dLenTol = 0.5;
        internal double dAngAlignAccept = 0.5;
        internal double dAngAlignIgnoreThreshold = 25;
        internal double dResultsFloor = 0.1;
        internal double dResultsCeiling = 0.9;
        /// <summary>
        /// 10E-9 is 1e-8, not 1e-9.
        /// </summary>
        internal double dResultsScale = 10E-9;
        internal double dMinMeshEdgeLen = 2;
        internal double dMeshMaxRatio = 100;
        internal double dMaxMeshEdgeDist = 0.025;

        /// <summary>
        /// These strings are looked up when each instance is created, not once for the type, so
        /// every instance reads the resource table again.
        /// </summary>
        internal string mIFCSITE = ResourceStrings.LookupString(7204);
        internal string mIFCPROJECT = ResourceStrings.LookupString(7212);

        internal bool bResultsSigned = true;

        internal double pointTol = 0.001;
        internal bool bConnCurves = true;
        internal int iVer = 0;

        internal bool saveDataNotDrawn = true;
        internal bool optDeleteExisting = true;
        internal int defaultProperty = 1;
        internal int defaultGroup = 1;
        internal string dataNotDrawn = "";
        internal bool optDrawDummyNodes = true;
        internal bool optDrawUnused = true;
        internal bool optContourLayers = true;

        #region Location Size Panel Text
        /// <summary>
        /// Like the IFC names, this label comes from the resource table at construction time.
        /// </summary>
        internal string strColAxis = ResourceStrings.LookupString(6974);
        #endregion

        #endregion

        /// <summary>
        /// Field initializers run before any constructor body, including the base constructor
        /// reached from the string overload, so values that constructor writes replace these
        /// defaults rather than being overwritten by them.
        /// </summary>
        internal StructDocOptions() { }
        /// <summary>
        /// Loads saved values from XML through the base class, and the field defaults apply to
        /// anything left unset.
        /// </summary>
        internal StructDocOptions(string xmlString) : base(xmlString)
        {
        }
    }
}
