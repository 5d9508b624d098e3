/*
 * Holds document options as fields with defaults, in an appSettings subclass: drawing and label
 * switches, tolerances, result bounds, mesh limits, IFC site and project names, and default
 * property and group indices.
 */
namespace DALSALIO {
	internal class StructDocOptions : appSettings {
		internal bool optDrawNodes = true;
		internal bool optDrawCL = true;
		internal bool optDrawCLon3dLayer = false;
		internal bool optDraw3D = true;

		internal bool optExtrude2d = false;

		internal bool optExtrudeArea = true;
		internal bool optDrawArea = true;
		internal bool optDrawLines = true;
		internal bool optDraw3DbyLayer = true;
		internal bool optDraw2DCL = true;
		internal bool optDrawGridLine = true;


		internal int iDocumentIFC = 0;
		internal bool exportSAT;
		internal bool optMultipleModel = false;
		internal bool optDrawDummy;
		internal bool optDrawMeshElements = false;
		internal bool optSimpleProfiles = false;
		/// <summary>
		/// Three tolerances sit side by side: dNodeTol and pointTol both default to 1e-3, and
		/// dLenTol defaults to 0.5. Each is a separate field, so changing one leaves the others at
		/// their own defaults.
		/// </summary>
		internal double dNodeTol = 1e-3;
		internal double dLenTol = 0.5;

		internal double dAngAlignAccept = 0.5;
		internal double dAngAlignIgnoreThreshold = 25;
		internal double dResultsFloor = 0.1;
		/// <summary>
		/// With the defaults, the results floor of 0.1 stays below the ceiling of 0.9. Keep that
		/// order if either default changes.
		/// </summary>
		internal double dResultsCeiling = 0.9;
		internal double dResultsScale = 1e-8;

		internal double dMinMeshEdgeLen = 2.0;
		internal double dMeshMaxRatio = 100;
		internal double dMaxMeshEdgeDist = 0.025;

		internal string mIFCSITE = "Default Site";
		internal string mIFCPROJECT = "Default Project";
		internal bool bResultsSigned = true;

		internal enum EmbedIFC {
			NONE,
			ALL,
			COMPACT
		};
		internal bool bVisNodeLabels = false;
		internal bool bVisElemLabels = false;
		internal bool bVisCountourConn = false;
		internal bool bVisNameLabels = false;
		internal bool bVisElemOrients = false;

		internal double pointTol = 1e-3;
		internal bool bConnCurves = true;
		internal bool saveDataNotDrawn = true;

		internal bool optDeleteExisting = true;

		internal int defaultProperty = 1;
		internal int defaultGroup = 1;

		internal bool optDrawDummyNodes = true;
		internal bool optDrawUnused = true;
		internal bool optContourLayers = true;

		internal string dataNotDrawn = "";
		/// <summary>
		/// A single literal default; this class stores it as is and does not parse it.
		/// </summary>
		internal string strColAxis = "S_ZUpF_XRightR_ZLeftL_YDownD";

		internal int iVer;

		internal StructDocOptions() { }
		/// <summary>
		/// The XML text goes to the appSettings base constructor. C# runs the field initializers
		/// above before that call, so any value the base assigns replaces these defaults. The
		/// parameterless constructor keeps the defaults.
		/// </summary>
		internal StructDocOptions(string xmlString) : base(xmlString) { }
	};
}
