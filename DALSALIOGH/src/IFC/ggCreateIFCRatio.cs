/*
 * Wraps one number as an IfcRatio measure inside GH_IFCMeasureValue, the measure wrapper that the
 * single-value property component accepts on its value input. It derives directly from
 * GH_Component and applies no range check.
 */
namespace DALSALIO.GH.IFC
{
    using System;
    using DALSALIO.IFC;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using Rhino.Geometry;
    using Grasshopper;

    public class ggCreateIFCRatio:GH_Component
    {
        public ggCreateIFCRatio()
          : base("IFC Ratio", "IFCRatio", "Create IFC Ratio Measure", "IFC", "Physical Quantity")
        {
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.quinary | GH_Exposure.obscure; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("比值", "比值", "比值", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("比值", "比值", "比值", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Number value = null;
            if (DA.GetData(0, ref value))
            {
                // Any value, negative or zero included, is wrapped unchanged; 0.25, for example,
                // becomes IfcRatio(0.25). With no number supplied, the output stays empty.
                IfcRatio m = new IfcRatio(value.Value);
                DA.SetData(0, new GH_IFCMeasureValue(m));
            }
        }

        public override Guid ComponentGuid { get { return new Guid("74f52d68-a437-425d-88a7-aab259435701"); } }

        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.cwhd; } }
    }
}
