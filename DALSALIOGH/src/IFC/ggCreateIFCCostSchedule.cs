/*
 * Grasshopper component that creates an IFC cost schedule attached to a project entity and outputs
 * it as GH_IFCCostSchedule. RegisterInputParams declares nine inputs by position, and
 * SolveInstance reads them by the same indices, so reordering inputs means updating both. Nothing
 * is produced unless a name arrives on input 2 and input 0 holds a GH_IFCProject; otherwise it
 * returns early, with an error message in the non-project case. On success the IfcCostSchedule
 * constructor fills a list of entity ids in GHConstants.ifcModel, and the guid, name, description
 * and identifier are set. setData then records the ids before the output is written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using DALSALIO.IFC;
using DALSALIO.Properties;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCostSchedule : ggGuidComp
    {
        public ggCreateIFCCostSchedule()
            : base(YSys.asName + YSys.asById(98490), YSys.asById(98484), YSys.asById(98380), YSys.cBuild, YSys.AUTHORSHIP + YSys.asById(113205))
        { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quinary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var gContext = pManager.AddGenericParameter(YSys.asById(103118), YSys.asById(9246), YSys.asById(98411), GH_ParamAccess.item);
            var tId = pManager.AddTextParameter(YSys.asById(108831), YSys.asById(108821), YSys.asById(108843), GH_ParamAccess.item, "");
            var tName = pManager.AddTextParameter(YSys.asById(107970), YSys.asById(111097), YSys.asById(107973), GH_ParamAccess.item, "");
            var tDescription = pManager.AddTextParameter(YSys.asById(107984), YSys.asById(9244), YSys.asById(28935), GH_ParamAccess.item, "");
            var tUserDefinedScheduleType = pManager.AddTextParameter(YSys.asById(106205), YSys.asById(116145), YSys.asById(106205), GH_ParamAccess.item, "");


            // The schedule type integer is cast straight to IfcCostScheduleTypeEnum, so the
            // tooltip lists the enum names to help users pick a value; the default is ESTIMATE.
            var lScheduleType = Enum.GetNames(typeof(IfcCostScheduleTypeEnum));
            var iScheduleType = pManager.AddIntegerParameter(YSys.asById(32408), YSys.asById(29784), YSys.asById(32408) + ggGHBasic.TooltipNTypes(lScheduleType), GH_ParamAccess.item, (int)IfcCostScheduleTypeEnum.ESTIMATE);
            // Index 5 is the schedule type parameter just added, the sixth registration.
            ggGHBasic.CSetTypes(pManager.Param(5) as Param_Integer, lScheduleType);

            var gAuthorizedBy = pManager.AddGenericParameter(YSys.asById(106088), YSys.asById(9246), YSys.asById(106087), GH_ParamAccess.list);
            var tStatus = pManager.AddTextParameter(YSys.asById(103060), YSys.asById(62609), YSys.asById(103060), GH_ParamAccess.item, "");
            var gSubmittedOn = pManager.AddGenericParameter(YSys.asById(98330), YSys.asById(62609), YSys.asById(98330), GH_ParamAccess.item);

            // Inputs 0, 2 and 8 stay required; the rest may be left empty.
            pManager.Param(1).Optional =
            pManager.Param(3).Optional = pManager.Param(4).Optional = pManager.Param(5).Optional = pManager.Param(6).Optional = pManager.Param(7).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(YSys.asById(98326), YSys.asById(62609), YSys.asById(98342), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);


            var keyid = "";
            var valName = "";

            var valDescription = "";
            var valStatus = "";
            // DateTime.MinValue stands for no submission time when input 8 is empty.
            var valSubmittedOn = new GH_Time(DateTime.MinValue);
            // Stays 0 unless input 5 yields data; only scheduleType, which starts at ESTIMATE,
            // reaches the constructor.
            var nCostScheduleType = 0;
            var scheduleType = IfcCostScheduleTypeEnum.ESTIMATE;
            var valUserDefinedScheuleType = "";

            var gIFCProject = null as GH_IFCGEntity;

            // Read before the name check so the key is ready for getGuid; it stays empty if not
            // supplied.
            DA.GetData(1, ref keyid);
            if (DA.GetData(2, ref valName))
            {  //mandatory

                DA.GetData(3, ref valDescription);
                // The text from input 7 ends up in the schedule's Identifier property below.
                DA.GetData(7, ref valStatus);
                if (DA.GetData(5, ref nCostScheduleType))
                {
                    try
                    {
                        scheduleType = (IfcCostScheduleTypeEnum)nCostScheduleType;
                    }
                    catch (Exception Oex)
                    {
                    }
                }
                DA.GetData(4, ref valUserDefinedScheuleType);
                DA.GetData(8, ref valSubmittedOn);

                var entityIds = new List<int>();

                STPEntity entity = null;

                // The project is read only after the other inputs; with no project the component
                // returns without output and without recording ids.
                if (!DA.GetData(0, ref gIFCProject))
                    return;

                if (gIFCProject is GH_IFCProject)
                {
                    var costOrSchedule = gIFCProject as GH_IFCProject;
                    var schedule = new IfcCostSchedule(GHConstants.ifcModel, scheduleType, valUserDefinedScheuleType, valSubmittedOn.Value, (IfcProject)costOrSchedule.Value, entityIds);

                    // getGuid turns the optional key from input 1 into the entity's guid.
                    schedule.Guid = getGuid(keyid);
                    schedule.Name = valName;
                    schedule.Description = valDescription;
                    schedule.Identifier = valStatus;

                    entity = schedule;
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, YSys.asById(104727));
                    return;
                }

                // Reached only on the project branch, because the other branch returns, so setData
                // always sees the list the constructor filled.
                setData(entityIds);
                DA.SetData(0, new GH_IFCCostSchedule(entity as IfcCostSchedule));

            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(YSys.asById(98356)); }
        }
    }
}
