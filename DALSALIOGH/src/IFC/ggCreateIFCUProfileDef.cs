/*
 * Grasshopper component that builds an IfcUShapeProfileDef in the shared IfcGHInfo.Database from
 * ten inputs. These are a name, four required dimensions, a fillet radius, an edge radius and a
 * flange slope that default to 0, an area/curve flag and an optional plane. SolveInstance reads
 * the inputs by index, turns the plane into a 2D placement and passes all dimensions, radii and
 * the slope to the profile constructor. It then sets the type and placement, writes a
 * GH_IFCProfileDef to the single output and hands the collected entity ids to setData. Exceptions
 * are caught and shown as a component error.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Component to create an IfcUShapeProfileDef profile (shape of an U-profile)
  /// </summary>
  public class ggCreateIFCUProfileDef : ggGHComp
  {
    #region Properties and Fields
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid(StringPool.Get(187495)); }
    }

    public override GH_Exposure Exposure
    {
      // GH_Exposure.quinary places the component in the fifth group of its subcategory panel.
      get { return GH_Exposure.quinary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return DALSALIO.Properties.Resources.qej; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the ggCreateIFCUProfileDef class.
    /// </summary>
    public ggCreateIFCUProfileDef()
      : base(IfcGHInfo.NamePrefix + StringPool.Get(187554), StringPool.Get(187582),
          StringPool.Get(187574), IfcGHInfo.Category, IfcGHInfo.SubcategoryPrefix + StringPool.Get(153428)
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
      // overall depth, 4 web thickness, 5 fillet radius, 6 edge radius, 7 flange slope, 8 profile
      // type, 9 position. SolveInstance reads them by number, so adding a parameter shifts every
      // later index.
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

      // The radius and slope inputs default to 0, matching the zero-initialised locals in
      // SolveInstance.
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

      // Only the plane's origin X, Y and its x-axis X, Y are read later. Z and the y-axis are
      // dropped.
      pManager.AddPlaneParameter("Position", "Pl",
                  "IfcAxis2Placement2d (optional since IFC2x2, if it does not exist a placement at the \n"
                + "world coordinate system is assumed).\n"
                + "Data Type: Plane\n"
                + "Access: item access\n");
      #endregion
      // Name, radii, slope, profile type and position may stay empty. Indices 1 to 4 must be
      // supplied, or SolveInstance returns without output.
      pManager[0].Optional = pManager[5].Optional = pManager[6].Optional
        = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = true;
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
      // base.SolveInstance also runs inside the try, so any exception thrown by it or later
      // becomes a component error.
      try
      {
        base.SolveInstance(DA);
        string name = "";
        double flangeWidth = 0;
        double overallWidth = 0;
        double overallDepth = 0;
        double webThickness = 0;
        double filletRadius = 0;
        double edgeRadius = 0;
        double flangeSlope = 0;
        GH_Boolean isArea = new GH_Boolean(true);
        List<int> entityIds = new List<int>();

        DA.GetData(0, ref name);
        // Flange width is required and checked first. Without it, nothing else is read.
        if (!DA.GetData(1, ref flangeWidth)) return;
        // When index 8 has no data, the local true remains and the profile type is AREA.
        DA.GetData(8, ref isArea);

        IfcAxis2Placement2D insertPointOffset = null;
        GH_Plane placementPlane = null;
        // The placement is created only when a plane is supplied, and it is created before inputs
        // 2 to 4 are checked. Its entity id goes into the same entityIds list as the profile's.
        if (DA.GetData(9, ref placementPlane))
        {
          // For example, a plane with origin (2, 7, 4) and x-axis (1, 0, 0) becomes Point2d(2, 7)
          // and Vector2d(1, 0).
          insertPointOffset = new IfcAxis2Placement2D(IfcGHInfo.Database
                             , new Rhino.Geometry.Point2d(placementPlane.Value.Origin.X, placementPlane.Value.Origin.Y)
                             , new Rhino.Geometry.Vector2d(placementPlane.Value.XAxis.X, placementPlane.Value.XAxis.Y)
                             , entityIds);
        }

        // The || chain stops at the first missing value, so a missing overall width skips reading
        // depth and thickness.
        if (!DA.GetData(2, ref overallWidth) || !DA.GetData(3, ref overallDepth) || !DA.GetData(4, ref webThickness))
          return;
        DA.GetData(5, ref filletRadius);
        DA.GetData(6, ref edgeRadius);
        DA.GetData(7, ref flangeSlope);

        // Argument order is depth, flange width, web thickness, overall width, fillet radius, edge
        // radius, slope, which differs from the input order. Only type and placement go through
        // the initializer, and a null placement is passed through as is.
        IfcUShapeProfileDef p = new IfcUShapeProfileDef(IfcGHInfo.Database, name, overallDepth, flangeWidth,
                webThickness, overallWidth, filletRadius, edgeRadius, flangeSlope, entityIds)
        {
          ProfileType = (isArea.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE),
          Position = insertPointOffset
        };
        // Output and setData are reached only when construction did not throw.
        DA.SetData(0, new GH_IFCProfileDef(p));
        setData(entityIds);
      }
      catch (Exception ex)
      {
        // The message concatenates "because ", the exception message and the stack trace without
        // separators.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "because " + ex.Message + ex.StackTrace);
      }
    }
  }
}
