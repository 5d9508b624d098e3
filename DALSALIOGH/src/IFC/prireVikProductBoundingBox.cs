/*
 * Turns an IFC product into a Grasshopper box output by asking the product for its bounding box.
 * SolveInstance reads one wrapped product, casts its Value to IfcProduct and wraps the returned
 * BoundingBox in a GH_Box.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class prireVikProductBoundingBox : ggGHComp
    {
        public prireVikProductBoundingBox()
          : base("IFC_Product_BoundingBox", "IfcProduct_BBox", "gg_IFC_Product_BoundingBox", ResourceString.CategoryName_IFC, ResourceString.SubCategory_IFC)
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The input is a geometry parameter; the value must read as GH_IFCProduct for
            // SolveInstance to produce a box.
            pManager.AddGeometryParameter("IfcProduct", "P", "IfcProduct", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddBoxParameter("BoundingBox", "BB", "Worldwise bounding box ~ OOBB(?) ~ Renderable", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCProduct ghIFCProduct = null;
            if (DA.GetData(0, ref ghIFCProduct))
            {
                // GetBoundingBox(true) supplies the box. GH_Box turns this axis-aligned
                // BoundingBox into a box on the world XY plane.
                BoundingBox bbox = ((IfcProduct)ghIFCProduct.Value).GetBoundingBox(true);
                DA.SetData(0, new GH_Box(bbox));
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("7E12D1F2-96D1-4076-AEDF-4CA947D23957"); }
        }
        protected override System.Drawing.Bitmap Icon { get { return Resources.IFCProductBoundingBox; } }
    }
}
