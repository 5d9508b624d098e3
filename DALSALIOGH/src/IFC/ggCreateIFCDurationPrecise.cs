/*
 * Grasshopper component that builds an IfcDuration from six inputs, the first five integers and
 * the last a number, and outputs it as GH_IFCDuration. It extends the three-input duration
 * component by filling the last three constructor arguments, which that component leaves at zero.
 * As a plain GH_Component it records no entity ids and calls no base SolveInstance.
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
    public class ggCreateIFCDurationPrecise : GH_Component
    {
        public ggCreateIFCDurationPrecise()
            : base(YSys.asName + YSys.asById(99885), YSys.asById(99926), YSys.asById(99900), YSys.cBuild, YSys.AUTHORSHIP + YSys.asById(113205))
        { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // The first three inputs match the three-input duration component in ids and order, so
            // the two components line up argument for argument.
            var iDay = pManager.AddIntegerParameter(YSys.asById(106896), YSys.asById(24073), YSys.asById(106896), GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter(YSys.asById(99955), YSys.asById(24079), YSys.asById(99955), GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter(YSys.asById(106907), YSys.asById(9244), YSys.asById(106907), GH_ParamAccess.item, 0);

            pManager.AddIntegerParameter(YSys.asById(106881), YSys.asById(24066), YSys.asById(106881), GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter(YSys.asById(108476), YSys.asById(24079), YSys.asById(108476), GH_ParamAccess.item, 0);

            // The only number input. Its default of 0.0, together with the integer defaults of 0,
            // gives every input data when it is left unconnected.
            pManager.AddNumberParameter(YSys.asById(108378), YSys.asById(62609), YSys.asById(108378), GH_ParamAccess.item, 0.0);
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
            var secondsComponent = null as GH_Integer;
            var microSecondsComponent = null as GH_Integer;
            var nanoSecondsComponent = null as GH_Number;

            // Every one of the six inputs must yield data. Values go to IfcDuration in input order
            // 0 to 5; for example, inputs 10, 1, 0, 30, 0, 0.5 give IfcDuration(10, 1, 0, 30, 0,
            // 0.5).
            if (DA.GetData(5, ref nanoSecondsComponent) && DA.GetData(4, ref microSecondsComponent) && DA.GetData(3, ref secondsComponent) && DA.GetData(2, ref dayComponent) && DA.GetData(1, ref hourComponent) && DA.GetData(0, ref minComponent))
            {
                DA.SetData
                    (0,
                        new GH_IFCDuration(
                            new IfcDuration(minComponent.Value, hourComponent.Value, dayComponent.Value, secondsComponent.Value, microSecondsComponent.Value, nanoSecondsComponent.Value)
                        )
                    );
            }

        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(YSys.asById(98776)); }
        }
    }
}
