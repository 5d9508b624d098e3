/*
 * Grasshopper component that turns a centre-line curve and a reinforcing bar property into an IFC
 * reinforcing bar placed under a spatial structure element. SolveInstance needs the curve,
 * property and spatial inputs and returns without output if any of them is absent; the name is
 * optional. The bar is built from the property's profile, material, cross-sectional area, type and
 * surface, plus a copy of the curve. It is then given a GUID and name, added to the spatial goo
 * and output as an element.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using GH_IO;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.DALSALIORhino;
using DALSALIO.GH.Structure;
using DALSALIO.IFC;
    
    
namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCReinforcingBar : ggCreateIFCElementGeneric
    {
        
        public ggCreateIFCReinforcingBar() : 
                base((IfcCommon.NamePrefix + "Create IFC Rebar"), "Rebar", "Create IFC Reinforcing Bar", IfcCommon.Category, (IfcCommon.SubCategoryPrefix + "reinforcement")) {
        }
        
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.senary;
            }
        }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddCurveParameter("Curve", "C", "Bar centre-line", GH_ParamAccess.item);
            pManager.AddGenericParameter("Prop Rebar", "prReb", "Create IFC Reinforcing Bar Property", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "n", "", GH_ParamAccess.item);
            // Only Name is optional. It is registered before Spatial, so Spatial sits at index 3.
            pManager[2].Optional = true;
            pManager.AddGeometryParameter("Spatial", "SS", "IFC Spatial Structure", GH_ParamAccess.item);
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGeometryParameter("Geometry", "Geometry", "Geometry", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            Curve centreLine = null;
            if (!DA.GetData(0, ref centreLine)) {
                return;
            }
            GH_IFCReinforcingBarProperty barProperty = null;
            if (!DA.GetData(1, ref barProperty)) {
                return;
            }
            // An unwired Name leaves the text empty.
            string text = "";
            DA.GetData(2, ref text);
            GH_IFCSpatialStructureElement spatial = null;
            if (!DA.GetData(3, ref spatial)) {
                return;
            }
            // DuplicateCurve gives the bar its own curve, so changes to it cannot reach the input
            // curve, which Grasshopper may share with other components.
            Curve curve = centreLine.DuplicateCurve();
            List<int> list = new List<int>();
            // Property fields come from the wrapped IFCReinforcingBarProperty; its area is used as
            // given and is not recomputed from the curve.
            IFCReinforcingBarProperty value = barProperty.Value;
            IfcReinforcingBar reinforcingBar = new IfcReinforcingBar((IfcProduct)spatial.Value, value.profile, value.material, value.reinforcingBarCrossSectionalArea, curve, value.type, value.surface, list);
            reinforcingBar.Guid = getGuid("");
            reinforcingBar.Name = text;
            GH_IFCElement element = new GH_IFCElement(reinforcingBar);
            spatial.AddElement(element);
            // setData receives the list only after the constructor has filled it.
            setData(list);
            DA.SetData(0, element);
        }
        
        public override Guid ComponentGuid {
            get {
                return new Guid("16C4D542-7E92-498C-92AA-C72C5DB85F70");
            }
        }
        
        protected override System.Drawing.Bitmap Icon {
            get {
                return DALSALIO.Properties.Resources.qfm;
            }
        }
    }
}
