/*
 * Builds an IFC faceted B-rep in GHConstants.ifcModel from either a closed Brep or a closed mesh.
 * When the optional void input supplies closed shells, the result is an IfcFacetedBrepWithVoids
 * wrapped as GH_IFCSolidModel; otherwise it is a plain IfcFacetedBrep wrapped as
 * GH_IFCFacetedBrep. The Brep path first converts a copied, outward-facing Brep into an
 * IfcClosedShell using the volume tolerance. The mesh path passes the copied mesh straight to the
 * constructors and never reads the tolerance. In every successful branch the same entityIds list
 * goes to the builders and then to setData.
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
  public class ggCreateIFCFacetedBrep : ggGHComp
  {
    public ggCreateIFCFacetedBrep()
      : base(GGPlaceHolder.ggNamePrefix + "FacetedBrep", "mFShell",
        "IFC Faceted Closed BREP",
        GGPlaceHolder.ggPackageName, GGPlaceHolder.ggCategoryGeometry) {
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.tertiary | GH_Exposure.obscure; }
    }



    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      int iter = pManager.AddGeometryParameter("Brep", "B", "A manifold Brep", GH_ParamAccess.item);
      pManager.AddGenericParameter("Include Voids", "V",
        "Optional list of include voids to add to the shell", GH_ParamAccess.list);
      // The default is 0.025 times GGRhino.mScaleToCAD, and only the Brep path reads it.
      pManager.AddNumberParameter("Volume Tolerance", "T",
        "Volume Tolerance", GH_ParamAccess.item,0.025* GGRhino.mScaleToCAD);
      pManager[1].Optional = pManager[2].Optional= true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcFacetedBrep|IfcSolidModel", "FB|SM",
        "IfcFacetedBrep|IfcSolidModel", GH_ParamAccess.item);
    }

    /// <summary>
    /// Converter for List.ConvertAll; the as cast yields null rather than throwing for any void
    /// whose value is not an IfcClosedShell.
    /// </summary>
    static private IfcClosedShell ghToc(GH_IFCClosedShell a)
    {
      return a.Value as IfcClosedShell;
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      List<int> entityIds = new List<int>();
      IGH_GeometricGoo gooMesh = null;
      if (DA.GetData(0, ref gooMesh))
      {
        var ccbrepGoo = gooMesh as GH_Brep;
        if (ccbrepGoo != null)
        {
          if (!ccbrepGoo.Value.IsSolid)
          {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Brep input is not solid (closed)");
            return;
          }

          double epsilon = 0.0;
          // The return value is ignored; because input 2 has a default, epsilon normally receives
          // that value rather than staying 0.0.
          DA.GetData(2, ref epsilon);

          Rhino.Geometry.Brep brep = ccbrepGoo.Value.DuplicateBrep();
          // An inward-oriented solid is flipped on the copy, so the shell is built from
          // outward-facing faces while the upstream Brep is left as it was.
          if (brep.SolidOrientation == Rhino.Geometry.BrepSolidOrientation.Inward)
            brep.Flip();

          var exShell = IfcClosedShell.FromBrep(GHConstants.ifcModel, brep, epsilon, entityIds);
          var voids = new List<GH_IFCClosedShell>();
          // GetDataList returns false when the optional void input has no data, and that selects
          // the plain faceted B-rep branch.
          if (DA.GetDataList<GH_IFCClosedShell>(1, voids))
          {
            var solid = new IfcFacetedBrepWithVoids(exShell, voids.ConvertAll(new Converter<GH_IFCClosedShell, IfcClosedShell>(ghToc)),
             entityIds);
            var ghSolid = new GH_IFCSolidModel(solid);
            DA.SetData(0, ghSolid);
          }
          else
          {
            var facetedBrep = new IfcFacetedBrep(exShell, entityIds);
            var ghfacetedBrep = new GH_IFCFacetedBrep(facetedBrep);
            DA.SetData(0, ghfacetedBrep);
          }
          setData(entityIds);
        }
        else
        {
          // Input that is neither a GH_Brep nor a GH_Mesh matches no branch, so the output stays
          // empty and no message is raised.
          if (gooMesh is GH_Mesh)
          {
            var mesh = gooMesh as GH_Mesh;
            if (!mesh.Value.IsClosed)
            {
              AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Mesh input is not closed");
              return;
            }
            var meshc = mesh.Value.DuplicateMesh();
            var voids = new List<GH_IFCClosedShell>();
            if (DA.GetDataList<GH_IFCClosedShell>(1, voids))
            {
              List<IfcClosedShell> converted = new List<IfcClosedShell>();
              for (int i = 0; i < voids.Count; ++i)
              {
                // A direct cast is used here instead of ghToc, so a void value of another type
                // throws InvalidCastException instead of becoming null.
                converted.Add((IfcClosedShell)voids[i].Value);
              }
              var solid = new IfcFacetedBrepWithVoids(GHConstants.ifcModel, meshc, converted, entityIds);
              var ghSolid = new GH_IFCSolidModel(solid);
              DA.SetData(0, ghSolid);
            }
            else
            {
              var shell = new IfcFacetedBrep(GHConstants.ifcModel, meshc, entityIds);
              var ghShell = new GH_IFCFacetedBrep(shell);
              DA.SetData(0, ghShell);
            }
            setData(entityIds);
          }
        }
      }
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{1DD2E6C1-B771-415e-8B3C-76BF384A0A77}"); }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.prireVikSweptPolygonalFaceSet; }
    }
  }
}
