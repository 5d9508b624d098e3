/*
 * Grasshopper component that builds an IfcTShapeProfileDef in the shared IfcGHInfo.Database from
 * twelve inputs. These are a name, four required dimensions, three radii and two slopes that
 * default to 0, an area/curve flag and an optional plane. SolveInstance reads the inputs by index
 * and turns the plane into a 2D placement. It then constructs the profile and sets its type,
 * placement, radii and slopes. It writes the profile as a GH_IFCProfileDef to the single output
 * and finally passes the collected entity ids to setData. Any exception in that sequence is caught
 * and reported as an error on the component.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Component to create an IfcTShapeProfileDef profile (shape of a T-profile)
  /// </summary>
  public class ggCreateIFCTProfileDef : ggGHComp
  {
    #region Properties and Fields
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid(StringPool.Get(187529)); }
    }

    public override GH_Exposure Exposure
    {
      // GH_Exposure.quinary places the component in the fifth group of its subcategory panel.
      get { return GH_Exposure.quinary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return DALSALIO.Properties.Resources.qem; }
    }
    #endregion


    #region Constructor
    /// <summary>
    /// Initializes a new instance of the ggCreateIFCTProfileDef class.
    /// </summary>
    public ggCreateIFCTProfileDef()
      : base(IfcGHInfo.NamePrefix + StringPool.Get(187744), StringPool.Get(105552), StringPool.Get(187772)
           , IfcGHInfo.Category, IfcGHInfo.SubcategoryPrefix + StringPool.Get(153428)
            )
    {
    }
    #endregion


    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      #region inParams
      // Input indices follow registration order: 0 name, 1 flange width, 2 overall width, 3
      // overall depth, 4 web thickness, 5 to 9 radii and slopes, 10 profile type, 11 position.
      // SolveInstance reads them by these numbers, so inserting a parameter shifts every later
      // index.
      int namex = pManager.AddTextParameter("Name", "N",
                "Alphanumeric identifier of this entity.\n"
              + "Data Type: string\n"
              + "Access: item access\n"
                , GH_ParamAccess.item);

      int flangeWidthx = pManager.AddNumberParameter("Flange width", "Fw",
              "Length, additional property of an IfcIShapeProfileDef entity\n"
            + "Data Type: double\n"
            + "Access: item access\n",
                GH_ParamAccess.item);
      int overallWidthx = pManager.AddNumberParameter("Overall width", "Ow",
            "Length, additional property of an IfcIShapeProfileDef entity\n"
          + "Data Type: double\n"
          + "Access: item access\n",
              GH_ParamAccess.item);

      pManager.AddNumberParameter("Overall depth", "Od",
              "Length, additional property of an IfcIShapeProfileDef entity\n"
            + "Data Type: double\n"
            + "Access: item access\n"
            );

      pManager.AddNumberParameter("Web thickness", "Wt",
              "Length, additional property of an IfcIShapeProfileDef entity\n"
            + "Data Type: double\n"
            + "Access: item access\n"
            );

      // The radii and slopes default to 0 both here and in the locals of SolveInstance, so an
      // empty input leaves them at 0.
      pManager.AddNumberParameter("Fillet radius", "Fr",
              "Length, additional property of an IfcIShapeProfileDef entity, optional, default 0\n"
            + "Data Type: double\n"
            + "Access: item access\n",
              GH_ParamAccess.item, 0);
      pManager.AddNumberParameter("Flange edge radius", "ER",
                  "Length, additional property of an IfcIShapeProfileDef entity, optional, default 0\n"
                + "Data Type: double\n"
                + "Access: item access\n",
                  GH_ParamAccess.item, 0);

      pManager.AddNumberParameter("Web edge radius", "WR",
                  "Length, additional property of an IfcIShapeProfileDef entity, optional, default 0\n"
                + "Data Type: double\n"
                + "Access: item access\n",
                  GH_ParamAccess.item, 0);

      pManager.AddNumberParameter("Web slope", "WS",
                  "Plane angle measure, slope of the inner face of the web, optional, default 0.\n"
                + "Data Type: double\n"
                + "Access: item access\n",
                  GH_ParamAccess.item, 0);

      pManager.AddNumberParameter("Flange slope", "FS",
                  "Plane angle measure. This could be construed as the slope of the inner \n"
                + "face of each flange; if the value is zero the flanges are rectangular.\n"
                + "Additional property of an IfcIShapeProfileDef entity, optional, default 0.\n"
                + "Data Type: double\n"
                + "Access: item access\n",
                  GH_ParamAccess.item, 0);

      pManager.AddBooleanParameter("Profile type", "Ar"
                , "Is the profile the 'area' of a CrossSectionArea, or the profile of a 3D profile\n"
                + "area or curve (M2)\n"
                  + "Enumerat type Op: IfcProfileTypeEnum: AREA=0, CURVE=1\n"
                  , GH_ParamAccess.item, true);

      // Only the plane's origin X, Y and its x-axis X, Y are read later. The Z components and the
      // y-axis are dropped.
      pManager.AddPlaneParameter("Position", "Pl",
                  "IfcAxis2Placement2d (optional since IFC2x2, if it does not exist a placement at the \n"
                + "world coordinate system is assumed).\n"
                + "Data Type: Plane\n"
                + "Access: item access\n");
      #endregion
      // Name, the radii and slopes, and the position may stay empty. Indices 1 to 4 must be supplied, or
      // SolveInstance returns without output.
      pManager[0].Optional = pManager[5].Optional = pManager[6].Optional
        = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = pManager[11].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("IFCProfileDef", "p",
                "IFC Profile Definition\n"
              + "Active String: Description that is only valid for external body representations.\n\n"
                , GH_ParamAccess.item);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
    /// to store data in output parameters.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // Everything, including base.SolveInstance, runs inside the try, so any exception becomes a
      // component error rather than leaving this method.
      try
      {
        base.SolveInstance(DA);
        string name = "";
        double flangeWidth = 0;
        double overallWidth = 0;
        double overallDepth = 0;
        double webThickness = 0;
        double filletRadius = 0;
        double flangeEdgeRadius = 0;
        double webEdgeRadius = 0;
        double webSlope = 0;
        double flangeSlope = 0;
        GH_Boolean isArea = new GH_Boolean(true);
        List<int> entityIds = new List<int>();

        // An unset name leaves the empty string in place, and that string is passed on unchanged
        // as the profile name.
        DA.GetData(0, ref name);
        // Flange width is checked first. With no value, the method returns before reading anything
        // else.
        if (!DA.GetData(1, ref flangeWidth)) return;
        // Index 10 has a registered default of true. If GetData yields nothing, the local true
        // remains, so the type resolves to AREA unless the input is set to false.
        DA.GetData(10, ref isArea);

        IfcAxis2Placement2D insertPointOffset = null;
        GH_Plane placementPlane = null;
        // The placement is built only when a plane is supplied. It is created before inputs 2 to 4
        // are checked, so it is made even on runs that then return without output.
        if (DA.GetData(11, ref placementPlane))
        {
          // For example, a plane with origin (5, 3, 2) and x-axis (0, 1, 0) gives Point2d(5, 3)
          // and Vector2d(0, 1). The Z value 2 is discarded.
          insertPointOffset = new IfcAxis2Placement2D(IfcGHInfo.Database
                             , new Rhino.Geometry.Point2d(placementPlane.Value.Origin.X, placementPlane.Value.Origin.Y)
                             , new Rhino.Geometry.Vector2d(placementPlane.Value.XAxis.X, placementPlane.Value.XAxis.Y)
                             , entityIds);
        }

        // The || chain short-circuits. If overall width is missing, depth and web thickness are
        // not read, and the method returns.
        if (!DA.GetData(2, ref overallWidth) || !DA.GetData(3, ref overallDepth) || !DA.GetData(4, ref webThickness))
          return;
        DA.GetData(5, ref filletRadius);
        DA.GetData(6, ref flangeEdgeRadius);
        DA.GetData(7, ref webEdgeRadius);
        DA.GetData(8, ref webSlope);
        DA.GetData(9, ref flangeSlope);

        // The constructor takes depth, flange width, web thickness and overall width, an order
        // that differs from the input order, so the arguments must stay matched by meaning. Type,
        // placement, radii and slopes are set afterwards through the initializer. A null Position
        // leaves the profile without a placement.
        IfcTShapeProfileDef p = new IfcTShapeProfileDef(IfcGHInfo.Database, name, overallDepth, flangeWidth,
                webThickness, overallWidth, entityIds)
        {
          ProfileType = (isArea.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE),
          Position = insertPointOffset,
          FilletRadius = filletRadius,
          FlangeEdgeRadius = flangeEdgeRadius,
          WebEdgeRadius = webEdgeRadius,
          WebSlope = webSlope,
          FlangeSlope = flangeSlope
        };
        // The output is written before setData, and both run only when construction did not throw.
        DA.SetData(0, new GH_IFCProfileDef(p));
        setData(entityIds);
      }
      catch (Exception ex)
      {
        // The error text joins "because ", the exception message and the stack trace without any
        // separator.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "because " + ex.Message + ex.StackTrace);
      }
    }
  }
}
