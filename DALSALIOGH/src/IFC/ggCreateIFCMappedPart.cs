/*
 * Grasshopper component, hidden by default, that places an instance of an IfcTypeProduct at a
 * plane as a mapped-item element. SolveInstance runs the base step, then reads the host product,
 * the type product and the placement plane, and returns quietly if any of them is missing. Element
 * parameters are optional, and a missing guid is filled through getGuid. The type must be an
 * IfcTypeProduct with at least one representation map; otherwise an error is reported.
 * genMappedItemElement builds the element, the parameters are copied onto it, setData receives the
 * filled list, and the wrapped element is output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;

using DALSALIO;
using DALSALIO.IFC;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMappedPart : ggGuidComp
    {
        public ggCreateIFCMappedPart()
          : base("Create IFC/IfcMappedPart", "M.Ele", "Create IFCMappedItem element.", aba.hvy, "IFC")
        {
            Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "Geometry","Source geometry. Must lie in the '0,0,0' plane and be aligned with the 'XZ('YZ') world-plane." , GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC/IfcTypeProduct", "Ele", "IfcTypeProduct to instantiate", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Pl", "Pl", "Plane where to place the IfcTypeProduct", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC/ElementParams", "EleParam", "Base element parameters, used to construct IfcElement or IfcElementType", GH_ParamAccess.item);
            pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IFC/IfcMappedItem", "Element", "IFC/IfcMappedItem", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCProduct host = null;
            if (!DA.GetData<GH_IFCProduct>(0, ref host)) { return; }

            GH_IFCTypeProduct eT = null;
            if (!DA.GetData<GH_IFCTypeProduct>(1, ref eT)) { return; }

            GH_Plane pl = null;
            if (!DA.GetData<GH_Plane>(2, ref pl)) { return; }

            GH_IFCElemParams param = new GH_IFCElemParams();
            DA.GetData<GH_IFCElemParams>(3, ref param);
            // Covers both an unconnected input and parameters supplied with an empty guid. The
            // result of WithGuid replaces param.
            if (string.IsNullOrEmpty(param.Value.guid))
            {
                param = param.WithGuid(getGuid(""));
            }

            List<int> rel = new List<int>();
            // The placement plane is rebuilt from its origin and X and Y axes, which RhinoCommon
            // normalizes.
            Plane plane = new Plane(pl.Value.Origin, pl.Value.XAxis, pl.Value.YAxis);

            var iT = eT.Value as IfcTypeProduct;
            if (iT == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Not an IfcTypeProduct");
                return;
            }
            // A mapped instance needs at least one representation map to refer to. With none, no
            // element is generated.
            if (iT.RepresentationMaps.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No RepresentationMaps");
                return;
            }
            IfcElement ele = iT.genMappedItemElement(host.Value as IfcProduct, plane, rel);
            //apply ElementParameter
            ele.GlobalId = param.Value.guid;
            ele.Name = param.Value.name;
            ele.Description = param.Value.description;
            ele.ObjectType = param.Value.objectType;
            ele.Tag = param.Value.tag;

            var ghIfcEle = GH_IFCElement._create(ele);

            // setData runs after genMappedItemElement has had the rel list to fill.
            setData(rel);

            DA.SetData(0, ghIfcEle);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("6ef2a0cd-432c-482b-b684-5df34f83d1bd"); }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.qfq; }
        }
    }
}
