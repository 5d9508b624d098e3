/*
 * Grasshopper component that creates an IfcRelSequence between a relating and a related process,
 * with an optional lag time and a sequence type, and outputs it as GH_IFCEntity. Unlike the
 * precedence component it takes both processes and builds a relation in the model. For that reason
 * it gathers the entity ids the constructor creates and passes them to setData. Inputs are read by
 * position: 0 relating, 1 related, 2 lag time, 3 sequence type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCRelSequence : ggGHComp
    {

        public ggCreateIFCRelSequence()
          : base(YSys.asName + YSys.asById(98589), YSys.asById(98601), YSys.asById(98593), YSys.cBuild, YSys.AUTHORSHIP + YSys.asById(113205))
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

            // Both process inputs are required; only the lag time is optional.
            var gRelatingProcess = pManager.AddGenericParameter(YSys.asById(98744), YSys.asById(112340), YSys.asById(98506), GH_ParamAccess.item);
            var gRelatedProcess = pManager.AddGenericParameter(YSys.asById(98744), YSys.asById(62609), YSys.asById(98524), GH_ParamAccess.item);
            var gLagTime = pManager.AddGenericParameter(YSys.asById(106464), YSys.asById(43973), YSys.asById(106464), GH_ParamAccess.item);

            var lSquence = Enum.GetNames(typeof(IfcSequenceEnum));
            var iSequence = pManager.AddIntegerParameter(YSys.asById(98741), YSys.asById(62609), YSys.asById(98741) + ggGHBasic.TooltipNTypes(lSquence), GH_ParamAccess.item, (int)IfcSequenceEnum.FINISH_START);

            // Index 3 is the sequence parameter, the fourth registration; its default is
            // FINISH_START.
            ggGHBasic.CSetTypes(pManager.Param(3) as Param_Integer, lSquence);

            pManager.Param(2).Optional = true;// lagtime optional
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(YSys.asById(98535), YSys.asById(62609), YSys.asById(98544), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var gRelatedProcess = null as GH_IFCProcess;
            var gRelatingProcess = null as GH_IFCProcess;

            // Both processes are required; if either is missing the component produces no output
            // and records no entity ids.
            if (DA.GetData(0, ref gRelatingProcess) && DA.GetData(1, ref gRelatedProcess))
            {
                var gLagTime = null as GH_IFCLagTime;
                // Fallback used when input 3 yields no data.
                var nType = IfcSequenceEnum.FINISH_START;

                // Leaves gLagTime null when the optional lag time is absent, which passes null as
                // the lag to the relation.
                DA.GetData(2, ref gLagTime);

                var gSequence = null as GH_Integer;
                if (DA.GetData(3, ref gSequence))
                {
                    try
                    {
                        // The integer is cast straight to IfcSequenceEnum.
                        nType = (IfcSequenceEnum)gSequence.Value;

                    }
                    catch (Exception Oex)
                    {
                    }
                }
                var entityIds = new List<int>();
                // An empty string is passed in the position after the sequence type, and the
                // constructor fills entityIds.
                DA.SetData(0, new GH_IFCEntity(new IfcRelSequence(gRelatingProcess.Value, (IfcProcess)gRelatedProcess.Value, (gLagTime == null)? null:gLagTime.Value, nType, "", entityIds)));
                // Runs after construction so the entities added by the relation are included.
                setData(entityIds);
            }


        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(YSys.asById(98433)); }
        }
    }
}
