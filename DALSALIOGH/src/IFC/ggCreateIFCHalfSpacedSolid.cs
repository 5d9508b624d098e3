/*
 * Creates an IFC half-space solid in GHConstants.ifcModel from a base plane and a boolean flag,
 * and outputs it wrapped as GH_IFCHalfSpacedSolid. Only the plane's origin and Z axis reach the
 * solid, so rotating the input plane about its own normal gives the same result. The entityIds
 * list passed to the constructor then goes to setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.DALSALIORhino;
using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCHalfSpacedSolid : ggGHComp
  {

    public ggCreateIFCHalfSpacedSolid() :
      base(GGPlaceHolder.ggNamePrefix + "Get Egretr", "mHSpace", "IFC Half-Space Solid, e.g. mWall",
        GGPlaceHolder.ggPackageName, GGPlaceHolder.ggCategoryGeometry) { }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.tertiary | GH_Exposure.obscure; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      int iter = pManager.AddPlaneParameter("Base Plane", "C", "Base Plane for created Solid", GH_ParamAccess.item);
      // Defaults to true, and the solve also treats a null value as true.
      pManager.AddBooleanParameter("Normals", "B", "Normals", GH_ParamAccess.item, true);
      pManager[1].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("Solid", "S", "The extended lamina", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_Plane flatGoo = null;
      if (DA.GetData<GH_Plane>(0, ref flatGoo))
      {
        // An invalid plane is reported as an error, while a missing plane ends the solve with no
        // message.
        if (flatGoo.Value.IsValid)
        {
          // o starts as the default point but is replaced by the plane origin before it is used.
          Point3d o = new Point3d();
          GH_Boolean agree = null;
          // The result is not checked; a missing value below falls back to the registered
          // default of true.
          DA.GetData<GH_Boolean>(1, ref agree);
          o = flatGoo.Value.Origin;
          List<int> entityIds = new List<int>();
          // Plane(origin, normal) derives fresh X and Y axes from the normal alone, so the input
          // plane's in-plane orientation is dropped.
          var hSpaceSolid = new IfcHalfSpaceSolid(GHConstants.ifcModel,
            new Plane(o, flatGoo.Value.ZAxis), agree == null || agree.Value, entityIds);
          GH_IFCHalfSpacedSolid ghHSpaceSolid = new GH_IFCHalfSpacedSolid(hSpaceSolid);
          DA.SetData(0, ghHSpaceSolid);
          setData(entityIds);
        }
        else
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input data is invalid");
        }
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{DA434D01-F90A-4c03-AB69-DC879A2E6E7A}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.prireVikHalfSpaceSolid; }
    }
  }
}
