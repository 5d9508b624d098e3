/*
 * Grasshopper component that builds a standard IfcRailing. It takes a body-history product,
 * optional element attributes, a railing type, a side curve, an optional sweep direction, a
 * cardinal point and optional placement planes. Required inputs (0, 2, 3 and the defaulted
 * cardinal point) stop the solve when empty. Optional ones fall back to Vector3d.Unset, a default
 * cardinal point or a null plane list. The geomIDs list is passed to the IfcRailing constructor
 * and then to setData, and the element is wrapped as the single output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Represents grasshopper component ggCreateIFCRailingStandardCase
    /// </summary>
    public class ggCreateIFCRailingStandardCase : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public ggCreateIFCRailingStandardCase()
            : base("Create Standard Railing", "SRailing",
            "Create Standard IFC Railing Case Element",
            Constants.GGGH_MAINTAB, "Create IFC") { }

        /// <summary>
        /// Exposure Level
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        /// <summary>
        /// Register input params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input indices matter: SolveInstance reads 0 product, 1 attributes, 2 type, 3 curve,
            // 4 direction, 5 cardinal point and 6 planes.
            pManager.AddGeometryParameter("本体履歴", "GH", "本体履歴(optional)", GH_ParamAccess.item);
            pManager.AddGenericParameter("要素共通項目値", "式", "要素共通項目値(optional)", GH_ParamAccess.item);
            pManager.AddGenericParameter("手すりの型", "式", "手すりの型", GH_ParamAccess.item);
            pManager.AddCurveParameter("側面線形", "線", "手すりの線形(直線/ポリ線分/円弧/楕円弧配列)", GH_ParamAccess.item);
            pManager.AddVectorParameter("掃引方向", "V", "掃引方向", GH_ParamAccess.item);
            // 配置要素
            ParamIfcCardinalPointReference paramIfcCardinalPointReference = new ParamIfcCardinalPointReference();
            // Seeding persistent data with a default cardinal point means input 5 still yields a
            // value when nothing is wired to it.
            paramIfcCardinalPointReference.PersistentData.Append(new GH_IFCCardinalPointReference());
            pManager.AddParameter(paramIfcCardinalPointReference, "原点位置", "原点位置", "原点位置", GH_ParamAccess.item);
            pManager.AddPlaneParameter("座標系", "座標系", "座標系", GH_ParamAccess.list);
            // Inputs 1, 4 and 6 may be left empty. Input 5 needs no Optional flag because it
            // carries persistent default data.
            pManager[1].Optional = pManager[4].Optional = pManager[6].Optional = true;
        }

        /// <summary>
        /// Register output params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("本体", "GH", "本体", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA); // element generic
            GH_IFCProduct ghIFCProduct = null;
            if (!DA.GetData(0, ref ghIFCProduct)) return;
            // When input 1 has no data, this fresh attributes object is used with only its
            // GlobalId set from getGuid.
            GH_IFCElemParams ghIFCElemParams = new GH_IFCElemParams();
            // user defined elements
            if (!DA.GetData(1, ref ghIFCElemParams))
                ghIFCElemParams.Value.GlobalId = getGuid("");
            GH_IFCRailingType ghIFCRailingType = null;
            if (!DA.GetData(2, ref ghIFCRailingType)) return;
            GH_Curve ghCurve = null;
            if (!DA.GetData(3, ref ghCurve)) return;
            // The curve is duplicated so the IfcRailing receives its own copy rather than the
            // geometry owned by the upstream Grasshopper parameter.
            Curve curve = ghCurve.Value.DuplicateCurve();
            // When input 4 is empty, this Vector3d.Unset default is what reaches the IfcRailing
            // constructor.
            GH_Vector ghVector = new GH_Vector(Vector3d.Unset);
            // The result is ignored on purpose: a failed read leaves the default in place.
            if (DA.GetData(4, ref ghVector)) { }
            GH_IFCCardinalPointReference ghIFCCardinalPointReference = new GH_IFCCardinalPointReference();
            // A failed read likewise keeps the default-constructed cardinal point reference.
            if (DA.GetData(5, ref ghIFCCardinalPointReference)) { }
            List<int> geomIDs = new List<int>();
            List<GH_Plane> geomPlanes = new List<GH_Plane>();
            // Null means no placement planes were supplied. For example, three connected planes
            // give a list of three Plane values in input order.
            List<Plane> axis2placements = null;
            if (DA.GetDataList(6, geomPlanes))
            {
                axis2placements = new List<Plane>(geomPlanes.Count);
                for (int i = 0; i < geomPlanes.Count; i++)
                    axis2placements.Add(geomPlanes[i].Value);
            }
            // The model absolute tolerance of the active Rhino document is passed as the geometric
            // tolerance.
            IfcRailing ifcBuildingElement = new IfcRailing(ghIFCProduct.Value,
                ghIFCRailingType.Value,
                curve,
                ghVector.Value,
                ghIFCCardinalPointReference.Value,
                axis2placements,
                RhinoDoc.ActiveDoc.ModelAbsoluteTolerance,
                geomIDs)
            {
                GlobalId = ghIFCElemParams.Value.GlobalId,
                Name = ghIFCElemParams.Value.Name,
                Description = ghIFCElemParams.Value.Description,
                Tag = ghIFCElemParams.Value.Tag,
                ObjectType = ghIFCElemParams.Value.ObjectType
            };
            if (ifcBuildingElement == null) return;
            GH_IFCBuildingElement ghIFCBuildingElement = new GH_IFCBuildingElement(ifcBuildingElement);
            // setData receives geomIDs after the constructor has had the chance to fill it, and
            // only then is the output set.
            setData(geomIDs);
            DA.SetData(0, ghIFCBuildingElement);
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper matches saved definitions to this component through this fixed id.
            get { return new Guid("bf013c13-0db7-408c-9cf3-ddd4fd3c66f5"); }
        }

        /// <summary>
        /// Gets the icon
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.ggCreateIFCRailingStandardCase;
            }
        }
    }
}
