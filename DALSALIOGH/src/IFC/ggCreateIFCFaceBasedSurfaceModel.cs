/*
 * Grasshopper component that turns a mesh, brep or surface into an IfcFaceBasedSurfaceModel,
 * output wrapped as GH_IFCFaceBasedSurfaceModel. A mesh copy goes straight to the model
 * constructor. A brep, or a surface first converted to one, becomes a single IfcConnectedFaceSet
 * built with the merge distance, and the model wraps that set. Ids of created entities are
 * collected and handed to base.setData after the output is set.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCFaceBasedSurfaceModel : ggGHComp
    {
        public ggCreateIFCFaceBasedSurfaceModel() : base("PRIREVIK - Solid Model", "SolidModel",
                "Creates an IfcShapeModel from a Mesh or Brep.", prireVikData.prireVikSubGrp_03, prireVikData.prireVikGrpPrefix + "Shape Geometry")
        { }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            int iGeometry = pManager.AddGeometryParameter("Item", "Item", "Mesh, Brep or Surface to write. Meshes must be composed of triangles, that are either closed planar polygons, or triangulated polygons.", GH_ParamAccess.item);
            // Merge Distance is optional, and its default is 0.025 scaled by GGRhino.mScaleToCAD.
            // Only the brep and surface paths read it.
            pManager.AddNumberParameter("Merge Distance", "MergeDist", "Merging distance for creating ConnectedFaceSets from Breps and Surfaces.", GH_ParamAccess.item, 0.025 * DALSALIO.DALSALIORhino.GGRhino.mScaleToCAD);
            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcFBSM", "FBSM", "IfcShapeModel", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            IGH_GeometricGoo _Geometry = null;
            // Without an item, the solve ends with no output.
            if (!DA.GetData(0, ref _Geometry)) return;

            List<int> entityIds = new List<int>();

            GH_Mesh _GH_Mesh = _Geometry as GH_Mesh; // Convert to Goo
            if (_GH_Mesh != null) // Item is Mesh
            {
                // The mesh is copied before use, and the merge distance plays no part on this
                // path.
                Mesh msh = _GH_Mesh.Value.DuplicateMesh();
                IfcFaceBasedSurfaceModel _IFCFBSM0 = new IfcFaceBasedSurfaceModel(IfcDB.getInstance(), msh, entityIds);
                GH_IFCFaceBasedSurfaceModel GH_IFCFBSM = new GH_IFCFaceBasedSurfaceModel(_IFCFBSM0);
                DA.SetData(0, GH_IFCFBSM);
                base.setData(entityIds);    
                return;
            }
            GH_Brep _GH_Brep = _Geometry as GH_Brep; // Convert to Goo
            if (_GH_Brep != null) // Item is Brep
            {
                GH_Number _GH_Val = null;
                // When nothing is connected, the registered default is what this read yields.
                DA.GetData(1, ref _GH_Val);
                Brep brp = _GH_Brep.Value.DuplicateBrep();
                // computeCFS receives the copied brep and the merge distance, and the one face set
                // it returns becomes the model's only member.
                IfcConnectedFaceSet _IFCCFS = IfcConnectedFaceSet.computeCFS(IfcDB.getInstance(), brp, _GH_Val.Value, entityIds);
                IfcFaceBasedSurfaceModel _IFCFBSM0 = new IfcFaceBasedSurfaceModel(new List<IfcConnectedFaceSet>() { _IFCCFS }, entityIds);
                GH_IFCFaceBasedSurfaceModel GH_IFCFBSM = new GH_IFCFaceBasedSurfaceModel(_IFCFBSM0);
                DA.SetData(0, GH_IFCFBSM);
                base.setData(entityIds);    
                return;
            }
            // This is the last case: geometry of any other kind ends the solve with no output and
            // no message.
            GH_Surface _GH_Srf = _Geometry as GH_Surface; // Convert to Goo
            if (_GH_Srf != null) // Item is Surface converted to ConnectedFaceSet
            {
                GH_Number _GH_Val = null;
                DA.GetData(1, ref _GH_Val);
                // ToBrep gives a single-face brep, which then follows the same steps as the brep
                // path.
                Brep brp = _GH_Srf.Value.ToBrep();
                IfcConnectedFaceSet _IFCCFS = IfcConnectedFaceSet.computeCFS(IfcDB.getInstance(), brp, _GH_Val.Value, entityIds);
                IfcFaceBasedSurfaceModel _IFCFBSM0 = new IfcFaceBasedSurfaceModel(new List<IfcConnectedFaceSet>() { _IFCCFS }, entityIds);
                GH_IFCFaceBasedSurfaceModel GH_IFCFBSM = new GH_IFCFaceBasedSurfaceModel(_IFCFBSM0);
                DA.SetData(0, GH_IFCFBSM);
                base.setData(entityIds);    
                return;
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper saves and restores the component under this fixed identity, so changing
            // it breaks existing definitions.
            get { return new Guid("{2C9DBACA-DE58-4D2A-800B-E8C7A6EB43B4}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return (DALSALIO.Properties.Resources.workunit);
            }
        }
    }
}
