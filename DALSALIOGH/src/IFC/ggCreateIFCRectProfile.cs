using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Component to create an IfcRectangleProfileDef profile (shape of a rectangular profile)
  /// </summary>
  public class ggCreateIFCRectProfile : ggGHComp
  {
    #region Properties and Fields
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      // The GUID identifies this component in saved definitions, so changing the pooled string
      // orphans existing copies.
      get { return new Guid(StringPool.Get(188354)); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return DALSALIO.Properties.Resources.qgo; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the ggCreateIFCRectProfile class.
    /// </summary>
    public ggCreateIFCRectProfile()
      : base(IfcGHInfo.NamePrefix + StringPool.Get(153135), StringPool.Get(104520), 
             StringPool.Get(187416), IfcGHInfo.Category, IfcGHInfo.SubcategoryPrefix + StringPool.Get(153428)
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
      // Input order fixes the indices read in SolveInstance: 0 name, 1 profile type, 2 position, 3
      // xDim, 4 yDim.
      int namex = pManager.AddTextParameter("Name", "N",
                "Alphanumeric identifier of this entity.\n"
              + "Data Type: string\n"
              + "Access: item access\n"
                , GH_ParamAccess.item);
      int isAreax = pManager.AddBooleanParameter("Profile type", "Ar"
                , "Is the profile the 'area' of a CrossSectionArea, or the profile of a 3D profile\n"
                + "area or curve (M2)\n"
                  + "Enumerat type Op: IfcProfileTypeEnum: AREA=0, CURVE=1\n"
                  , GH_ParamAccess.item, true);
      int positionx = pManager.AddGeometryParameter("Position", "Pl",
                "IfcAxis2Placement2d (optional since IFC2x2, if it does not exist a placement at the \n"
              + "world coordinate system is assumed).\n"
              + "Data Type: Plane or GH_IFCAxis2Placement3D\n"
              + "Access: item access\n", GH_ParamAccess.item);
      int xdimx = pManager.AddNumberParameter("xDim", "x",
                "Length along the x direction. \n"
              + "Data Type: double\n"
              + "Access: item access\n",
                GH_ParamAccess.item);
      int ydimx = pManager.AddNumberParameter("yDim", "y",
              "Length along the y direction. \n"
            + "Data Type: double\n"
            + "Access: item access\n",
              GH_ParamAccess.item);
      #endregion
      // Position and both dimensions are marked optional. xDim is still needed in SolveInstance,
      // or no profile is made.
      pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("Profile", "p",
                "IFC Profile Definition\n"
                , GH_ParamAccess.item);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
    /// to store data in output parameters.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      string name = "";
      // Here the name is required, and without it the solve stops before any other input is read.
      if (!DA.GetData(0, ref name))
        return;
      GH_Boolean isArea = new GH_Boolean(true);
      DA.GetData(1, ref isArea);
      GH_IFCAxis2Placement2D position = null;
      IfcAxis2Placement2D insertPointOffset = null;
      // The position arrives as a wrapped placement whose Value is cast directly to a 2D
      // placement.
      if (DA.GetData(2, ref position))
      {
        insertPointOffset = (IfcAxis2Placement2D)position.Value;
      }

      GH_Number xdim = null;
      // xDim missing means no profile is made.
      if (!DA.GetData(3, ref xdim))
        return;
      // yDim defaults to xDim, so an unconnected yDim yields a square. For example, xDim 200 alone
      // gives 200 × 200.
      GH_Number ydim = new GH_Number(xdim.Value);
      DA.GetData(4, ref ydim);
      List<int> entityIds = new List<int>();

      IfcRectangleProfileDef p = new IfcRectangleProfileDef(IfcGHInfo.Database, name, ydim.Value, xdim.Value,
              entityIds)
      {
        ProfileType = isArea.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE,
        Position = insertPointOffset
      };
      DA.SetData(0, new GH_IFCProfileDef(p));
      // IDs gathered during construction are handed on after the output is set.
      setData(entityIds);
    }
  }
}
