/*
 * Grasshopper component that describes a precedence from a relating process, with an optional lag
 * time and a sequence type, and outputs it as GH_ProcessPrecedes. The related process is passed as
 * null, so only the relating side is filled. It refuses to run when the model schema is
 * IFC2X4_RC3. It neither calls setData nor the base SolveInstance, since it builds a
 * ProcessPrecedes value and collects no entity ids.
 */
using System;
using System.Drawing;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCProcessPrecedence : ggGHComp
    {
        public ggCreateIFCProcessPrecedence()
            : base(YSys.asName + YSys.asById(98801), YSys.asById(98694), YSys.asById(98718), YSys.cBuild, YSys.AUTHORSHIP + YSys.asById(113205))
        { }


        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            var gProcess = pManager.AddGenericParameter(YSys.asById(98744), YSys.asById(112340), YSys.asById(98744), GH_ParamAccess.item);
            var gLagTime = pManager.AddGenericParameter(YSys.asById(106464), YSys.asById(43973), YSys.asById(106464), GH_ParamAccess.item);

            var lSquence = Enum.GetNames(typeof(IfcSequenceEnum));
            // Defaults to FINISH_START; the tooltip and value list carry the IfcSequenceEnum
            // names.
            var iSequence = pManager.AddIntegerParameter(YSys.asById(98741), YSys.asById(62609), YSys.asById(98741) + ggGHBasic.TooltipNTypes(lSquence), GH_ParamAccess.item, (int)IfcSequenceEnum.FINISH_START);

            ggGHBasic.CSetTypes(pManager.Param(2) as Param_Integer, lSquence);

            pManager.Param(1).Optional = true;// lagtime optional

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(YSys.asById(98636), YSys.asById(112340), YSys.asById(98641), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {


            // The schema check runs first, so in an IFC2X4_RC3 model no input is read and only an
            // error message is shown.
            var ifcSchema = GHConstants.ifcModel.aSchema;
            if (ifcSchema == Schema.IFC2X4_RC3)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, YSys.asById(103244));
                return;
            }

            var gRelatingProcess = null as GH_IFCProcess;

            if (DA.GetData(0, ref gRelatingProcess))
            {
                var gLagTime = null as GH_IFCLagTime;
                // Used when input 2 yields no data.
                var nType = IfcSequenceEnum.FINISH_START;

                // gLagTime stays null if the optional lag input is empty, and TimeLag then becomes
                // null.
                DA.GetData(1, ref gLagTime);

                var gSequence = null as GH_Integer;
                if (DA.GetData(2, ref gSequence))
                {
                    try
                    {
                        nType = (IfcSequenceEnum)gSequence.Value;

                    }
                    catch (Exception Oex)
                    {
                    }
                }
                // The second constructor argument, the related process, is null; the lag time is
                // assigned through the object initializer after construction.
                DA.SetData(0, new GH_ProcessPrecedes(new ProcessPrecedes((IfcProcess)gRelatingProcess.Value, null, nType) { TimeLag = gLagTime == null?null:gLagTime.Value }));
            }


        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(YSys.asById(98660)); }
        }
    }
}
