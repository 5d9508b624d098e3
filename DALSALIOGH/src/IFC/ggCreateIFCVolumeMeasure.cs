/*
 * Wraps one non-negative number as an IfcVolumeMeasure inside GH_IFCMeasureValue for use as a
 * measure value. Negative input is refused with an error runtime message and no output.
 */
namespace DALSALIO.GH.IFC
{
    using System;
    using DALSALIO.IFC;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using Rhino.Geometry;

    public class  ggCreateIFCVolumeMeasure:GH_Component
    {     
        
        public ggCreateIFCVolumeMeasure()
          : base("IFC Volume", "IFCVolume", "Create IFC Volume Measure", "IFC", "Physical Quantity")
        {
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.quinary | GH_Exposure.obscure; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("数值", "数值", "创建体积量度", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("数值", "数值", "创建体积量度值", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Number value = null;
            // An empty input returns false here, so neither the check nor an output happens.
            if (DA.GetData(0, ref value))
			{
                // Zero passes this test, so 0 yields IfcVolumeMeasure(0). An input of -1 adds the
                // error 小于0 (less than 0) and returns before any output is set.
                if (value.Value < 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "小于0");
                    return;
                }
                IfcVolumeMeasure m = new IfcVolumeMeasure(value.Value);
                DA.SetData(0, new GH_IFCMeasureValue(m));
            }
        }

        public override Guid ComponentGuid { get { return new Guid("5d08bb6f-2f84-436e-84bd-06e951728ac1"); } }

        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.cwhd; } }
    }
}
