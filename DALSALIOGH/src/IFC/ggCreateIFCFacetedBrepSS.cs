/*
 * A hidden variant of the faceted B-rep component that accepts only a Brep. It converts a copy
 * into an IfcClosedShell in GHConstants.ifcModel with a fixed volume tolerance, then outputs
 * either an IfcFacetedBrepWithVoids or a plain IfcFacetedBrep. Unlike ggCreateIFCFacetedBrep, it
 * neither checks that the Brep is solid nor flips an inward-facing one. A missing or invalid Brep
 * ends the solve silently. The entityIds list filled during shell creation is reused by the chosen
 * wrapper and then passed to setData.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCFacetedBrepSS : ggGHComp
  {
    public ggCreateIFCFacetedBrepSS()
      : base(GGPlaceHolder.ggNamePrefix + "FacetedBrep", "mFShell",
        "IFC Faceted Closed BREP",
        GGPlaceHolder.ggPackageName, GGPlaceHolder.ggCategory) { }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      int iter = pManager.AddBrepParameter("Brep", "B", "Manifold Brep", GH_ParamAccess.item);
      pManager.AddGenericParameter("Include Voids", "V",
        "Optional list of include voids to add to the shell", GH_ParamAccess.list);
      // Only the voids are optional; without a Brep the solve returns before any IFC object is
      // created.
      pManager[1].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcFacetedBrep|IfcSolidModel", "FB|SM",
        "IfcFacetedBrep|IfcSolidModel", GH_ParamAccess.item);
    }

    static private IfcClosedShell ghToc(GH_IFCClosedShell a)
    {
      return a.Value as IfcClosedShell;
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_Brep brepGoo = null;
      if (!DA.GetData(0, ref brepGoo)) { return; }

      if (!brepGoo.IsValid)
      {
        return;
      }
      List<int> entityIds = new List<int>();

      Rhino.Geometry.Brep brep = brepGoo.Value.DuplicateBrep();
      // The tolerance is fixed at 0.025 times GGRhino.mScaleToCAD, the same value
      // ggCreateIFCFacetedBrep offers as its default.
      var exShell = IfcClosedShell.FromBrep(GHConstants.ifcModel, brep,
        0.025 * GGRhino.mScaleToCAD, entityIds);
      var voids = new List<GH_IFCClosedShell>();
      // False from GetDataList, as when no voids are connected, selects the plain faceted B-rep
      // below.
      if (DA.GetDataList<GH_IFCClosedShell>(1, voids))
      {
        var solid = new IfcFacetedBrepWithVoids(exShell, voids.ConvertAll(new Converter<GH_IFCClosedShell, IfcClosedShell>(ghToc)),
          entityIds);
        var ghSolid = new GH_IFCSolidModel(solid);
        DA.SetData(0, ghSolid);
      }
      else
      {
        // Both branches share exShell and entityIds, so only one of the two IFC objects is
        // ever built per solve.
        var shell = new IfcFacetedBrep(exShell, entityIds);
        var ghShell = new GH_IFCFacetedBrep(shell);
        DA.SetData(0, ghShell);
      }
      setData(entityIds);
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{508E42E1-0881-47c7-92A5-1BA665A10864}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.prireVikSweptPolygonalFaceSet; }
    }
  }
}
