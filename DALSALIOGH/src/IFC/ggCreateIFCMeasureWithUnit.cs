/*
 * Grasshopper component that pairs an IFC value with a named unit to make an IfcMeasureWithUnit.
 * Both inputs must resolve. Without a value nothing further is read, and without a unit the method
 * returns, so in either case the output stays unset. The ID list handed to the new measure is
 * afterwards passed to setData on the base component.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMeasureWithUnit : ggGHComp
    {
        public ggCreateIFCMeasureWithUnit() : base(ggGHConst.ggTABNAME + "IFC", "IFC数值", "IFCMeasureWithUnit", ggGHConst.ggCATEGORY, ggGHConst.ggSUBCATEGORY + "\\IFC") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Value", "Value", "Value", GH_ParamAccess.item);
            pManager.AddGenericParameter("Unit", "Unit", "Unit", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFCMeasureWithUnit", "Unit", "IFC单元", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCDoubleSemantic v = null;
            if (DA.GetData(0, ref v))
            {
                GH_IFCNamedUnit u = null;
                if (!DA.GetData(1, ref u)) return;
                List<int> IDs = new List<int>();
                // GetData succeeds only when the generic inputs can become GH_IFCDoubleSemantic
                // and GH_IFCNamedUnit, whose wrapped IfcValue and IfcUnit go straight into the
                // measure.
                DA.SetData(0, new GH_IFCMeasureWithUnit(new IfcMeasureWithUnit(v.IfcValue,u.IfcUnit,IDs)));
                setData(IDs);
            }
        }
        public override Guid ComponentGuid { get { return new Guid("0f6df223-8e7a-4a48-a3cc-ec4d8f793440"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qgm; } }
    }
}
