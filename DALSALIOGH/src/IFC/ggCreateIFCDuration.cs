/*
 * Grasshopper component that combines three integer inputs into an IfcDuration and outputs it as
 * GH_IFCDuration. It derives from GH_Component directly, so unlike the ggGHComp components it
 * calls no base SolveInstance and records no entity ids.
 */
using System;
using System.Drawing;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCDuration : GH_Component
    {
        public ggCreateIFCDuration()
            : base(YSys.asName + YSys.asById(4771), YSys.asById(99926), YSys.asById(99951), YSys.cBuild, YSys.AUTHORSHIP + YSys.asById(113205))
        { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // All three inputs default to 0, so an unconnected input still supplies data.
            var iDay = pManager.AddIntegerParameter(YSys.asById(106896), YSys.asById(24073), YSys.asById(106896), GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter(YSys.asById(99955), YSys.asById(24079), YSys.asById(99955), GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter(YSys.asById(106907), YSys.asById(9244), YSys.asById(106907), GH_ParamAccess.item, 0);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(YSys.asById(102779), YSys.asById(9244), YSys.asById(102779), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var dayComponent = null as GH_Integer;
            var hourComponent = null as GH_Integer;
            var minComponent = null as GH_Integer;

            // All three inputs must yield data. Their values go to IfcDuration in input order 0,
            // 1, 2, followed by three zeros; for inputs 0=30, 1=2, 2=1 the call is IfcDuration(30,
            // 2, 1, 0, 0, 0).
            if (DA.GetData(2, ref dayComponent) && DA.GetData(1, ref hourComponent) && DA.GetData(0, ref minComponent))
            {
                DA.SetData(0, new GH_IFCDuration(new IfcDuration(minComponent.Value, hourComponent.Value, dayComponent.Value, 0, 0, 0)));
            }

        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(YSys.asById(99956)); }
        }
    }
}
