/*
 * Turns a closed section curve and a direction vector into an IFC extruded area solid in the
 * shared model GHConstants.ifcModel, and outputs it wrapped as GH_IFCSweptAreaSolid. The direction
 * is read before the curve, so a missing vector ends the solve with no message, while an invalid
 * or null curve is reported as an error. The curve is copied and handed, with the vector and the
 * active Rhino document's absolute tolerance, to IfcExtrudedAreaSolid.FromCurveAlongVector. The
 * ids list that call receives goes to setData only after a solid comes back.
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
  public class ggCreateIFCExtrudedAreaSS : ggGHComp
  {

    public ggCreateIFCExtrudedAreaSS() :
      base(GGPlaceHolder.ggNamePrefix + "Special", "mSolid",
        "IFC General Extruded Area Solid Part Shape",
        GGPlaceHolder.ggPackageName, GGPlaceHolder.ggCategoryGeometry) { }

    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps this component off the Grasshopper toolbar tabs.
      get { return GH_Exposure.hidden; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddGeometryParameter("Section", "C", "IFC Profile Definition", GH_ParamAccess.item);
      pManager.AddVectorParameter("Direction", "D", "Extrusion Direction", GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("Solid", "S", "Solid", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_Vector vecGoo = null;
      if (!DA.GetData(1, ref vecGoo))
        return;
      Vector3d vec = vecGoo.Value;
      GH_Curve curveGoo = null;
      if (DA.GetData(0, ref curveGoo))
      {
        List<int> entityIds = new List<int>();
        if (curveGoo != null && curveGoo.IsValid)
        {
          // The builder receives its own copy, not the curve held by the upstream component.
          var curve = curveGoo.Value.DuplicateCurve();
          // The tolerance comes from the active Rhino document, so the same inputs can give
          // different results under different document tolerances.
          var solid = IfcExtrudedAreaSolid.FromCurveAlongVector(GHConstants.ifcModel, curve, vec, "", entityIds, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
          // A null result is the only failure signal checked; nothing is output and setData is not
          // called.
          if (solid == null)
          {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Failed to create solid. Is the solid closed?");
            return;
          }
          var ghSolid = new GH_IFCSweptAreaSolid(solid);
          // entityIds is filled by the builder call, so it is only handed on after the solid
          // exists.
          setData(entityIds);
          DA.SetData(0, ghSolid);
        }
        else
        {
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No curve defined.");
        }
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{008D6AD4-C6E8-4a38-9BD6-995C5EB04153}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.prireVikSweptDisk; }
    }
  }
}
