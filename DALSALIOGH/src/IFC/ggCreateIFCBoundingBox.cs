/*
 * Reads a corner point and three sizes, rejects any size that is not positive, and builds an
 * IfcBoundingBox in the shared IFC file. The box is output as a geometric representation item, and
 * the entity ids gathered while building it are passed to the base component through setData.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Builds an IFC bounding box from a corner point and three extents.
	/// </summary>
	public class ggCreateIFCBoundingBox : ggGHComp
    {
        public ggCreateIFCBoundingBox()
            : base("BoundingBox Representation", "Bbox", "Make BoundingBox Representation", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.senary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The corner defaults to the world origin when nothing is connected.
            int x = pManager.AddPointParameter("Corner", "Corner", "Corner of Point", GH_ParamAccess.item, Point3d.Origin);
            // The three sizes have no default, so the box is built only once all of them are
            // connected.
            pManager.AddNumberParameter("XDim", "XDim", "X Dimension of Bounding Box", GH_ParamAccess.item);
            pManager.AddNumberParameter("YDim", "YDim", "Y Dimension of Bounding Box", GH_ParamAccess.item);
            pManager.AddNumberParameter("ZDim", "ZDim", "Z Dimension of Bounding Box", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("FacetedBrep", "IfcVec", "FacetedBrep", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_Point gh_pnt = new GH_Point();
            GH_Number xDim = null;
            GH_Number yDim = null;
            GH_Number zDim = null;
            // The && chain stops at the first input that is missing or at an invalid point; in
            // that case the output stays empty and no message is shown.
            if (DA.GetData(0, ref gh_pnt) && gh_pnt.IsValid && DA.GetData(1, ref xDim) && DA.GetData(2, ref yDim) && DA.GetData(3, ref zDim))
            {

                // Zero or negative extents are rejected, so every stored box has positive volume.
                if (xDim.Value <= 0 || yDim.Value <= 0 || zDim.Value <= 0)
                {
                    // For example, sizes 2, 3 and 0 end here, because the zero Z size fails the
                    // check above.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Size need to be greater than 0.");
                    return;
                }
                List<int> entityIds = new List<int>();
                Point3d value = gh_pnt.Value;
                IfcBoundingBox bbox = new IfcBoundingBox(IFCFile.File, value, xDim.Value, yDim.Value, zDim.Value, entityIds);
                // The output is named FacetedBrep, but it holds the bounding box wrapped as a
                // representation item.
                DA.SetData(0, new GH_IFCGeometricRepresentationItem(bbox));

                // The entity ids are recorded after the output is already set.
                setData(entityIds);
            }
        }

        public override Guid ComponentGuid => new Guid("7851feba-41b0-4877-866d-f6298ead5263");
      
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcbndbx;
    }
}
