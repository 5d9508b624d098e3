/*
 * Grasshopper component that builds a standard IfcRoof from a roof type and a boundary. The
 * boundary is either a Brep or a closed planar curve. The roof type is read first and must provide
 * a material layer set before the other inputs are gathered. These are a slope (default 0), an
 * outward-slope flag (default false), optional attributes, a required body-history product and
 * optional placement planes. The boundary is tried as a Brep first and then as a curve. Each
 * branch calls its own IfcRoof constructor and passes geomIDs to setData before setting the
 * output.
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
    /// Represents grasshopper component ggCreateIFCRoofStandardCase
    /// </summary>
    public class ggCreateIFCRoofStandardCase : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public ggCreateIFCRoofStandardCase()
            : base("Create Standard Roof", "SRoof",
          "Create Standard IFC Roof Case Element",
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
            // SolveInstance relies on these indices: 0 product, 1 attributes, 2 type, 3 slope, 4
            // outward flag, 5 boundary and 6 planes.
            pManager.AddGeometryParameter("本体履歴", "GH", "本体履歴(optional)", GH_ParamAccess.item);
            pManager.AddGenericParameter("要素共通項目値", "式", "要素共通項目値(optional)", GH_ParamAccess.item);
            pManager.AddGenericParameter("屋根の型", "式", "屋根の型", GH_ParamAccess.item);
            // Because of their default values, inputs 3 and 4 yield 0 and false when left
            // unconnected.
            pManager.AddNumberParameter("傾き", "傾き", "境界線より上に向けて屋根厚分の高さを持たせる立ち上げの傾き", GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter("外向きの傾き", "傾き", "外向きの傾き", GH_ParamAccess.item, false);
            pManager.AddGeometryParameter("境界線", "閉線", "屋根を作成するための境界線", GH_ParamAccess.item);
            // 配置要素
            pManager.AddPlaneParameter("座標系", "座標系", "座標系", GH_ParamAccess.list);
            // Only the attributes and the plane list are optional. The boundary at input 5 is a
            // generic geometry parameter whose type is sorted out in SolveInstance.
            pManager[1].Optional = pManager[6].Optional = true;
        }

        /// <summary>
        /// Register output params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("本体", "Brep", "本体", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA); // element generic
            GH_IFCRoofType ghIFCRoofType = null;
            // The roof type is read first because RequireMaterialLayerSet runs on it before any other input
            // is checked.
            if (!DA.GetData(2, ref ghIFCRoofType)) return;
            var ifcRoofType = (ghIFCRoofType.Value as IfcRoofType);
            // This runs before the product and boundary are checked, so it acts on the type even
            // when the solve later stops for a missing input.
            ifcRoofType.RequireMaterialLayerSet();
            double slope = 0;
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            // The return value is ignored: if no value arrives, slope stays 0 and the roof is
            // built with that slope.
            DA.GetData(3, ref slope);
            GH_IFCElemParams ghIFCElemParams = new GH_IFCElemParams();
            GH_Boolean ghBoolean = new GH_Boolean(false);
            // The outward flag keeps false if the read fails.
            DA.GetData(4, ref ghBoolean);
            // user defined elements
            if (!DA.GetData(1, ref ghIFCElemParams))
                ghIFCElemParams.Value.GlobalId = getGuid("");
            GH_IFCProduct ghIFCProduct = null;
            // The product is required. Without it the solve ends here, after the type has already
            // been prepared.
            if (!DA.GetData(0, ref ghIFCProduct)) return;
            List<int> geomIDs = new List<int>();
            IGH_GeometricGoo ghGeometricGoo = null;
            List<GH_Plane> geomPlanes = new List<GH_Plane>();
            List<Plane> axis2placements = null;
            // axis2placements stays null when input 6 has no planes. Otherwise, for example, two
            // planes become a two-item list in the same order.
            if (DA.GetDataList(6, geomPlanes))
            {
                axis2placements = new List<Plane>(geomPlanes.Count);
                for (int i = 0; i < geomPlanes.Count; i++)
                    axis2placements.Add(geomPlanes[i].Value);
            }
            // Input
            if (!DA.GetData(5, ref ghGeometricGoo)) return;
            Brep brep = null;
            // The Brep cast is tried first, so any geometry that converts to a Brep takes this
            // branch and never reaches the curve checks.
            if (ghGeometricGoo.CastTo<Brep>(out brep))
            {
                // The Brep is copied so the IfcRoof receives its own instance, not the upstream
                // parameter's geometry.
                brep = brep.DuplicateBrep();
                #region
                IfcRoof ifcRoof = new IfcRoof(ghIFCProduct.Value, 
                    ifcRoofType, 
                    brep, 
                    slope,
                    ghBoolean.Value,
                    axis2placements,
                    tolerance,
                    geomIDs)
                {
                    GlobalId = ghIFCElemParams.Value.GlobalId,
                    Name = ghIFCElemParams.Value.Name,
                    Description = ghIFCElemParams.Value.Description,
                    ObjectType = ghIFCElemParams.Value.ObjectType,
                    Tag = ghIFCElemParams.Value.Tag
                };
                if (ifcRoof != null)
                {
                    GH_IFCBuildingElement ghIFCBuildingElement = new GH_IFCBuildingElement(ifcRoof);
                    setData(geomIDs);
                    DA.SetData(0, ghIFCBuildingElement);
                }
                // Returning here keeps the curve branch from also running for the same boundary.
                return;
                #endregion
            }
            Curve curve = null;
            // If the boundary converts to neither a Brep nor a Curve, the method ends silently
            // with no output and no runtime message.
            if (ghGeometricGoo.CastTo<Curve>(out curve))
            {
                curve = curve.DuplicateCurve();
                #region
                // A curve boundary must be closed and planar within the model absolute tolerance.
                // Each failure reports its own error and stops the solve.
                if (!curve.IsClosed)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not closed");
                    return;
                }
                if (!curve.IsPlanar(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Curve is not planar");
                    return;
                }
                // creation
                IfcRoof ifcRoof = new IfcRoof(ghIFCProduct.Value, 
                    ifcRoofType, 
                    curve, 
                    slope,
                    ghBoolean.Value,
                    axis2placements,
                    RhinoDoc.ActiveDoc.ModelAbsoluteTolerance,
                    geomIDs)
                {
                    GlobalId = ghIFCElemParams.Value.GlobalId,
                    Name = ghIFCElemParams.Value.Name,
                    Description = ghIFCElemParams.Value.Description,
                    ObjectType = ghIFCElemParams.Value.ObjectType,
                    Tag = ghIFCElemParams.Value.Tag
                };
                // As in the Brep branch, setData gets the geomIDs list after the constructor call,
                // and then the wrapped roof is written to output 0.
                if (ifcRoof != null)
                {
                    GH_IFCBuildingElement ghIFCBuildingElement = new GH_IFCBuildingElement(ifcRoof);
                    setData(geomIDs);
                    DA.SetData(0, ghIFCBuildingElement);
                }
                #endregion
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper matches saved definitions to this component through this fixed id.
            get { return new Guid("2db7c122-6f52-4c7e-a563-c07f84527734"); }
        }

        /// <summary>
        /// Gets the icon
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.ggCreateIFCRoofStandardCase;
            }
        }
    }
}
