/*
 * Revolves a closed planar profile curve about an axis line by an angle, building an IFC revolved
 * area solid in GHConstants.ifcModel that is output as GH_IFCSolidModel. Inputs are read in order,
 * and any missing one ends the solve silently. The curve is then rejected with an error if it is
 * open or not planar within the active document's absolute tolerance. The curve and axis are
 * copied before being passed to IfcRevolvedAreaSolid, and the ids that constructor receives go to
 * setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Properties;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCRevolvedAreaSolid : ggGHComp
  {

    public ggCreateIFCRevolvedAreaSolid()
      : base(GGPlaceHolder.ggNamePrefix + "Rotate", "mRotate",
        "IFC General Revolved Area Solid Part Shape, e.g. mPipe",
        GGPlaceHolder.ggPackageName, GGPlaceHolder.ggCategoryGeometry) { }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.quarternary | GH_Exposure.obscure; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      int curveIter = pManager.AddCurveParameter("Section", "C", "Profile", GH_ParamAccess.item);
      pManager.AddLineParameter("Axis", "A", "Axis about which profile will rotate", GH_ParamAccess.item);
      // The default is Math.PI, and the value is passed to the solid as angleGoo.Value with no
      // conversion.
      pManager.AddNumberParameter("Angle", "A", "Angle of rotation", GH_ParamAccess.item, Math.PI);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("Solid", "S", "Revolved Area Solid", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      Curve cpar = null;
      if (DA.GetData(0, ref cpar))
      {
        GH_Line gaxis = null;
        if (DA.GetData(1, ref gaxis))
        {
          GH_Number angleGoo = null;
          if (DA.GetData(2, ref angleGoo))
          {
            List<int> entityIds = new List<int>();
            double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            if (!cpar.IsClosed)
            {
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input curve is not Closed");
              return;
            }
            Plane temp;
            // Only whether a plane is found matters here, since temp itself is not passed on; a
            // curve whose points stray more than tol from a common plane fails.
            if (!cpar.TryGetPlane(out temp, tol))
            {
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input curve is not Planar");
              return;
            }

            Curve newCPar = cpar.DuplicateCurve();
            // A new Line built from the endpoints gives the solid its own value rather than the
            // goo wrapper.
            Line newGaxis = new Line(gaxis.Value.From, gaxis.Value.To);

            var solid = new IfcRevolvedAreaSolid(GHConstants.ifcModel,
              newCPar, newGaxis, angleGoo.Value, entityIds);
            var ghSolid = new GH_IFCSolidModel(solid);
            DA.SetData(0, ghSolid);
            setData(entityIds);
          }
        }
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{54FBA8CA-01ED-4fe9-8C81-D498C6A131C7}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.prireVikRevolvedAreaSolid; }
    }
  }
}
