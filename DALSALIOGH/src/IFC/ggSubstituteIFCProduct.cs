/*
 * Attaches one representation item to an IFC product in place, choosing the product method by the
 * kind of item. A geometric item goes to SetRepresentationItem and a topological item goes to
 * SetTopologyItem. Anything else, including an empty second input, raises an error message. The
 * component has no outputs; its effect is the change to the product object passed in.
 */
using System;
using System.Xml.Serialization;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// ggSubstituteIFCProduct                                                                                     
    /// </summary>
    public class ggSubstituteIFCProduct : ggGHComp
    {
        public ggSubstituteIFCProduct() : base(ComponentDefaults.NamePrefix + "SubstituteProduct", "IfSubPro", "Set the IFC representation field in IFC product.", ComponentDefaults.Category, ComponentDefaults.SubCategory + StringData.ComponentFieldCurrentSuffix) { }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcProduct", "IfcPro", "GH IFC Product.", GH_ParamAccess.item);
            pManager.AddGeometryParameter("GeometryRepresentationItem", "GRItem", "GH IFC Geometry Representation Item.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            IGH_GeometricGoo entity_1 = null;
            if (!DA.GetData(0, ref entity_1)) return;

            IGH_GeometricGoo entity_2 = null;
            // The result of reading the item is ignored; when the input is empty, entity_2 stays
            // null, fails both casts below and ends at the final error.
            DA.GetData(1, ref entity_2);

            GH_IFCProduct product = entity_1 as GH_IFCProduct;

            if(product == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Please input a valid IFC product.");
                return ;
            }

            // The geometric cast is tried first and returns right after it succeeds, so a value
            // that would match both wrappers is treated as geometric.
            GH_IFCGeometricRepresentationItem grri = entity_2 as GH_IFCGeometricRepresentationItem;

            if(grri!= null)
            {
                (product.Value as IfcProduct).SetRepresentationItem(grri.Value as IfcGeometricRepresentationItem, false);
                return;
            }

            GH_IFCTopologicalRepresentationItem trti = entity_2 as GH_IFCTopologicalRepresentationItem;

            // Reached only when the item is neither geometric nor topological, so the product is
            // left unchanged.
            if (trti == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Please input a valid IFC geometry.");
                return;
            }

            (product.Value as IfcProduct).SetTopologyItem(trti.Value as IfcTopologicalRepresentationItem, false);

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("4b18ccf2-1c28-4f77-acfc-c4bf0a9a3142"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qdp;
            }
        }
    }
}
