/*
 * A hidden variant that revolves an existing IFC profile definition, positioned by a plane, about
 * an axis line by an angle. The result is an IfcRevolvedAreaSolid wrapped as GH_IFCSolidModel.
 * Inputs are read in order, and any missing one ends the solve silently. Both axis endpoints must
 * lie on the plane within the active document's absolute tolerance. The plane is then rebuilt from
 * its origin and its X and Y axes and passed with the profile, axis and angle to the constructor,
 * whose ids go to setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCRevolvedAreaSolidSS : ggGHComp
  {

    public ggCreateIFCRevolvedAreaSolidSS()
      : base(GGPlaceHolder.ggNamePrefix + "Rotate", "mRotate",
        "IFC General Revolved Area Solid Part Shape, e.g. mPipe",
        GGPlaceHolder.ggPackageName, GGPlaceHolder.ggCategoryGeometry) { }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      int gprofileIter = pManager.AddGeometryParameter("Profile", "C", "Profile", GH_ParamAccess.item);
      // Defaults to World XY, so the solve still proceeds when the plane input is left
      // unconnected.
      pManager.AddPlaneParameter("Plane", "B", "Plane", GH_ParamAccess.item, Rhino.Geometry.Plane.WorldXY);
      pManager.AddLineParameter("Axis", "A", "Axis", GH_ParamAccess.item);
      pManager.AddNumberParameter("Angle", "A", "Angle of rotation", GH_ParamAccess.item, Math.PI);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("Revolved Area Solid", "S", "Revolved Area Solid", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_IFCProfileDef gprofileGoo = null;

      if (DA.GetData(0, ref gprofileGoo))
      {
        // The initial GH_Plane is replaced by GetData whenever data is present.
        GH_Plane flatGoo = new GH_Plane();
        if (DA.GetData(1, ref flatGoo))
        {
          GH_Line gaxis = null;
          if (DA.GetData(2, ref gaxis))
          {
            GH_Number angleGoo = null;
            if (DA.GetData(3, ref angleGoo))
            {
              List<int> entityIds = new List<int>();
              double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
              // Each endpoint is projected onto the plane and rejected if it lies more than tol
              // away; for World XY with tol 0.001, an endpoint at (0,0,0.01) lies 0.01 away and
              // fails.
              Point3d profilePoint = flatGoo.Value.ClosestPoint(gaxis.Value.From);
              if (profilePoint.DistanceTo(gaxis.Value.From) > tol)
              {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input curve is not Co-Planar with 1st axis end point");
                return;
              }
              profilePoint = flatGoo.Value.ClosestPoint(gaxis.Value.To);
              if (profilePoint.DistanceTo(gaxis.Value.To) > tol)
              {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input curve is not Co-Planar with 1st axis end point");
                return;
              }

              Point3d origin = flatGoo.Value.Origin;
              Line newGaxis = new Line(gaxis.Value.From, gaxis.Value.To);
              Plane newFlat = new Plane(origin, flatGoo.Value.XAxis, flatGoo.Value.YAxis);

              // The cast throws if the profile goo's value is not an IfcProfileDef.
              var solid = new IfcRevolvedAreaSolid((IfcProfileDef)gprofileGoo.Value, newFlat,
                newGaxis, angleGoo.Value, entityIds);
              var ghSolid = new GH_IFCSolidModel(solid);
              DA.SetData(0, ghSolid);
              setData(entityIds);
            }
          }
        }
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{54FBA8CA-01ED-4fe9-8C81-FE10D7088885}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.prireVikRevolvedAreaSolid; }
    }
  }
}
