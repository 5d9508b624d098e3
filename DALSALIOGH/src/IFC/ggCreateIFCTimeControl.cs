/*
 * Three scheduling components. The first builds a full task time from fourteen optional inputs.
 * The second builds a task time from only its name, enums, schedule duration and critical flag.
 * The third packs two times into a StartFinish value, of the kind the first component reads
 * through its time-control inputs. Both task-time builders read the schema from the shared model
 * at solve time: the full builder emits a schedule time control under IFC2x3 and a task time
 * otherwise, while the duration builder refuses IFC2x3. Unset dates travel as DateTime.MinValue
 * and unset durations as null.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// There are no early returns, so with nothing connected the component still outputs an entity
    /// built entirely from defaults.
    /// </summary>
    public class ggCreateIFCTaskTime : ggGHComp
    {
        public ggCreateIFCTaskTime()
            : base("IFC: IfcTaskTime",
                "IfcTaskTime",
                "創成IfcTaskTime物件。",
                "DALSALIO", "IFC_時程")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Name defaults to an empty string, so GetData at input 0 succeeds even when the input
            // is unconnected.
            pManager.AddTextParameter("Name", "Name", "名稱。", GH_ParamAccess.item, "");
            // The enum names are read here, at registration, and passed to EnumNamesHint and
            // SetEnumNames, so the integer input and its description follow the enum's members.
            string[] enumNames = Enum.GetNames(typeof(IfcDataOriginEnum));
            pManager.AddIntegerParameter("DataOorigin", "DataOorigin",
                "MEASURED代表實際量測，PREDICTED代表模擬分析，UNSET未設定。" + ggGHBasic.EnumNamesHint(enumNames), GH_ParamAccess.item, 1);
            ggGHBasic.SetEnumNames(pManager.get_Param(1) as Param_Integer, enumNames);
            enumNames = Enum.GetNames(typeof(IfcTaskDurationEnum));
            pManager.AddIntegerParameter("TaskDurationEnum", "TaskDurationEnum",
                "WORKTIME工作時間, ELAPSEDTIME實際時長, NOTDEFINED未設定。" + ggGHBasic.EnumNamesHint(enumNames), GH_ParamAccess.item, 1);
            ggGHBasic.SetEnumNames(pManager.get_Param(2) as Param_Integer, enumNames);
            pManager.AddGenericParameter("ScheduleDuration", "ScheduleDuration",
                "IfcDuration:預定工期。", GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcTimeControl", "IfcTimeControl",
                "IfcTimeControl:預定開始完成時間。", GH_ParamAccess.item);
            pManager.AddGenericParameter("EarlyTimeControl", "EarlyTimeControl",
                "IfcTimeControl:最早開始完成時間。", GH_ParamAccess.item);
            pManager.AddGenericParameter("LateTimeControl", "LateTimeControl",
                "IfcTimeControl:最晚開始完成時間。", GH_ParamAccess.item);
            pManager.AddGenericParameter("FreeFloat", "FreeFloat",
                "IfcDuration:自由浮動。", GH_ParamAccess.item);
            pManager.AddGenericParameter("TotalFloat", "TotalFloat",
                "IfcDuration:總浮動。", GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsCritical", "IsCritical",
                "是否為要徑。", GH_ParamAccess.item, false);
            pManager.AddGenericParameter("ActualDuration", "ActualDuration",
                "IfcDuration:實際工期。", GH_ParamAccess.item);
            pManager.AddGenericParameter("ActualTimeControl", "ActualTimeControl",
                "IfcTimeControl:實際開始完成時間。", GH_ParamAccess.item);
            pManager.AddGenericParameter("RemainingTime", "RemainingTime",
                "IfcDuration:剩餘時間。", GH_ParamAccess.item);
            pManager.AddNumberParameter("CompletionPercentage", "CompletionPercentage",
                "進度。", GH_ParamAccess.item);
            // All inputs from 0 through 13 are optional, set by two chained assignments. An
            // unconnected input leaves the initial value prepared in SolveInstance in place.
            pManager.get_Param(0).Optional =
                pManager.get_Param(1).Optional = 
                pManager.get_Param(2).Optional = 
                pManager.get_Param(3).Optional = 
                pManager.get_Param(4).Optional = 
                pManager.get_Param(5).Optional = 
                pManager.get_Param(6).Optional = true;
            pManager.get_Param(7).Optional = 
                pManager.get_Param(8).Optional = 
                pManager.get_Param(9).Optional = 
                pManager.get_Param(10).Optional = 
                pManager.get_Param(11).Optional = 
                pManager.get_Param(12).Optional = 
                pManager.get_Param(13).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcTaskTime", "IfcTaskTime", "HintDataStructure", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_String gh_name = new GH_String("");
            // These starting enum values apply only when GetData at input 1 or 2 returns false,
            // because both inputs carry a default of 1.
            IfcDataOriginEnum IfcDataOriginEnumValue = IfcDataOriginEnum.NOTDEFINED;
            IfcTaskDurationEnum IfcTaskDurationEnumValue = IfcTaskDurationEnum.WORKTIME;
            GH_IFCDuration gh_ScheduleDuration = null;
            // Each time-control input starts as a pair of DateTime.MinValue values. An unconnected
            // one therefore passes MinValue as start and finish to the constructor rather than a
            // null wrapper.
            GH_StartFinish gh_ScheduleTimeControlStart = new GH_StartFinish(new StartFinish(DateTime.MinValue, DateTime.MinValue));
            GH_StartFinish gh_EarlyTimeControlStart = new GH_StartFinish(new StartFinish(DateTime.MinValue, DateTime.MinValue));
            GH_StartFinish gh_LateTimeControlStart = new GH_StartFinish(new StartFinish(DateTime.MinValue, DateTime.MinValue));
            // Durations and the critical flag start as null. The constructor calls below test each
            // one, passing null, or false for the flag, when it is missing.
            GH_IFCDuration gh_FreeFloat = null;
            GH_IFCDuration gh_TotalFloat = null;
            GH_Boolean gh_IsCritical = null;
            GH_IFCDuration gh_ActualDuration = null;
            GH_StartFinish gh_ActualTimeControlStart = new GH_StartFinish(new StartFinish(DateTime.MinValue, DateTime.MinValue));
            GH_IFCDuration gh_RemainingTime = null;
            GH_Number gh_CompletionPercentage = new GH_Number(0);
            // One integer wrapper is reused for both enum inputs. Each value is cast right after
            // its read, so the second read overwriting it loses nothing.
            GH_Integer ghInt = null;
            DA.GetData(0, ref gh_name);
            if (DA.GetData(1, ref ghInt))
            {
                try
                {
                    // The integer is cast straight to the enum. With the default of 1, the result
                    // is whichever member has the numeric value 1.
                    IfcDataOriginEnumValue = (IfcDataOriginEnum)ghInt.Value;
                }
                catch (Exception) { }
            }
            if (DA.GetData(2, ref ghInt))
            {
                try
                {
                    IfcTaskDurationEnumValue = (IfcTaskDurationEnum)ghInt.Value;
                }
                catch (Exception) { }
            }
            DA.GetData(3, ref gh_ScheduleDuration);
            DA.GetData(4, ref gh_ScheduleTimeControlStart);
            DA.GetData(5, ref gh_EarlyTimeControlStart);
            DA.GetData(6, ref gh_LateTimeControlStart);
            DA.GetData(7, ref gh_FreeFloat);
            DA.GetData(8, ref gh_TotalFloat);
            DA.GetData(9, ref gh_IsCritical);
            DA.GetData(10, ref gh_ActualDuration);
            DA.GetData(11, ref gh_ActualTimeControlStart);
            DA.GetData(12, ref gh_RemainingTime);
            DA.GetData(13, ref gh_CompletionPercentage);
            List<int> entityIds = new List<int>();
            // The schema version is read from the shared model at solve time, not at
            // registration. Switching the version changes the output type on the next solve
            // without rewiring.
            if (GHConstants.ifcModel.Schema == Schema.IFC2x3)
            {
                // This branch receives neither data origin nor duration type, so inputs 1 and 2
                // have no effect under IFC2x3. The remaining arguments follow the same order as in
                // the IFC4 branch.
                DALSALIO.IFC.IfcScheduleTimeControl timeControl = new DALSALIO.IFC.IfcScheduleTimeControl(
                    GHConstants.ifcModel,
                    gh_name.Value,
                    gh_ScheduleDuration == null ? null : gh_ScheduleDuration.Value,
                    gh_ScheduleTimeControlStart.Value.Start, gh_ScheduleTimeControlStart.Value.Finish,
                    gh_EarlyTimeControlStart.Value.Start, gh_EarlyTimeControlStart.Value.Finish,
                    gh_LateTimeControlStart.Value.Start, gh_LateTimeControlStart.Value.Finish,
                    gh_FreeFloat == null ? null : gh_FreeFloat.Value,
                    gh_TotalFloat == null ? null : gh_TotalFloat.Value,
                    gh_IsCritical == null ? false : gh_IsCritical.Value,
                    gh_ActualDuration == null ? null : gh_ActualDuration.Value,
                    gh_ActualTimeControlStart.Value.Start, gh_ActualTimeControlStart.Value.Finish,
                    gh_RemainingTime == null ? null : gh_RemainingTime.Value,
                    gh_CompletionPercentage.Value,
                    entityIds);
                // The output wrapper differs by schema: downstream components get a
                // GH_IFCScheduleTimeControl here and a GH_IFCTaskTime in the other branch.
                DA.SetData(0, new GH_IFCScheduleTimeControl(timeControl));
            }
            else
            {
                // The empty string between data origin and duration type is not fed by any input.
                DALSALIO.IFC.IfcTaskTime taskTime = new DALSALIO.IFC.IfcTaskTime(
                    GHConstants.ifcModel,
                    gh_name.Value,
                    IfcDataOriginEnumValue,
                    "",
                    IfcTaskDurationEnumValue,
                    gh_ScheduleDuration == null ? null : gh_ScheduleDuration.Value,
                    gh_ScheduleTimeControlStart.Value.Start, gh_ScheduleTimeControlStart.Value.Finish,
                    gh_EarlyTimeControlStart.Value.Start, gh_EarlyTimeControlStart.Value.Finish,
                    gh_LateTimeControlStart.Value.Start, gh_LateTimeControlStart.Value.Finish,
                    gh_FreeFloat == null ? null : gh_FreeFloat.Value,
                    gh_TotalFloat == null ? null : gh_TotalFloat.Value,
                    gh_IsCritical == null ? false : gh_IsCritical.Value,
                    gh_ActualDuration == null ? null : gh_ActualDuration.Value,
                    gh_ActualTimeControlStart.Value.Start, gh_ActualTimeControlStart.Value.Finish,
                    gh_RemainingTime == null ? null : gh_RemainingTime.Value,
                    gh_CompletionPercentage.Value,
                    entityIds);
                DA.SetData(0, new GH_IFCTaskTime(taskTime));
            }
            // In both branches, setData runs after the output is set, with the ids the chosen
            // constructor was given.
            setData(entityIds);
        }

        public override Guid ComponentGuid
             => new Guid("{bc8c6b27-745d-4159-9932-95d7e81c19b4}");

        protected override System.Drawing.Bitmap Icon =>
            Properties.Resources.qgm;
    }

    /// <summary>
    /// Builds a task time that carries only name, data origin, duration type, schedule duration and
    /// critical flag. Every date is DateTime.MinValue, every other duration is null and completion
    /// is 0.
    /// </summary>
    public class ggCreateIFCTaskTimeDuration : ggGHComp
    {
        public ggCreateIFCTaskTimeDuration()
            : base("IFC: IfcTaskTimeDuration",
                "IfcTaskTimeDuration",
                "創成IfcTaskTimeDuration物件。",
                "DALSALIO", "IFC_時程")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "名稱。", GH_ParamAccess.item, "");
            string[] enumNames = Enum.GetNames(typeof(IfcDataOriginEnum));
            pManager.AddIntegerParameter("DataOorigin", "DataOorigin",
                "MEASURED代表實際量測，PREDICTED代表模擬分析，UNSET未設定。" + ggGHBasic.EnumNamesHint(enumNames), GH_ParamAccess.item, 1);
            ggGHBasic.SetEnumNames(pManager.get_Param(1) as Param_Integer, enumNames);
            enumNames = Enum.GetNames(typeof(IfcTaskDurationEnum));
            pManager.AddIntegerParameter("TaskDurationEnum", "TaskDurationEnum",
                "WORKTIME工作時間, ELAPSEDTIME實際時長, NOTDEFINED未設定。" + ggGHBasic.EnumNamesHint(enumNames), GH_ParamAccess.item, 1);
            ggGHBasic.SetEnumNames(pManager.get_Param(2) as Param_Integer, enumNames);
            pManager.AddGenericParameter("ScheduleDuration", "ScheduleDuration",
                "IfcDuration:預定工期。", GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsCritical", "IsCritical",
                "是否為要徑。", GH_ParamAccess.item, false);
            pManager.get_Param(0).Optional =
                pManager.get_Param(1).Optional =
                pManager.get_Param(2).Optional =
                pManager.get_Param(3).Optional =
                pManager.get_Param(4).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcTaskTimeDuration", "IfcTaskTimeDuration", "HintDataStructure", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The check runs before base.SolveInstance and before any input is read, so under
            // IFC2x3 nothing is read and no output is set. Only IFC2x3 is rejected, and every
            // other schema value proceeds.
            if (GHConstants.ifcModel.Schema == Schema.IFC2x3)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Schema must be IFC4x3。");
                return;
            }
            base.SolveInstance(DA);
            GH_String gh_name = new GH_String("");
            IfcDataOriginEnum IfcDataOriginEnumValue = IfcDataOriginEnum.NOTDEFINED;
            // The fallback duration type here is NOTDEFINED, unlike WORKTIME in the full builder.
            // It applies only when GetData at input 2 fails, since that input defaults to 1.
            IfcTaskDurationEnum IfcTaskDurationEnumValue = IfcTaskDurationEnum.NOTDEFINED;
            GH_IFCDuration gh_ScheduleDuration = null;
            GH_Boolean gh_IsCritical = null;
            GH_Integer ghInt = null;
            DA.GetData(0, ref gh_name);
            if (DA.GetData(1, ref ghInt))
            {
                try
                {
                    IfcDataOriginEnumValue = (IfcDataOriginEnum)ghInt.Value;
                }
                catch (Exception) { }
            }
            if (DA.GetData(2, ref ghInt))
            {
                try
                {
                    IfcTaskDurationEnumValue = (IfcTaskDurationEnum)ghInt.Value;
                }
                catch (Exception) { }
            }
            DA.GetData(3, ref gh_ScheduleDuration);
            DA.GetData(4, ref gh_IsCritical);

            List<int> entityIds = new List<int>();
            // The argument positions match the IFC4 call in ggCreateIFCTaskTime, with the
            // scheduled, early, late and actual start and finish pairs all set to
            // DateTime.MinValue.
            DALSALIO.IFC.IfcTaskTime taskTime = new DALSALIO.IFC.IfcTaskTime(
                GHConstants.ifcModel,
                gh_name.Value,
                IfcDataOriginEnumValue,
                "",
                IfcTaskDurationEnumValue,
                gh_ScheduleDuration == null ? null : gh_ScheduleDuration.Value,
                DateTime.MinValue, DateTime.MinValue,
                DateTime.MinValue, DateTime.MinValue,
                DateTime.MinValue, DateTime.MinValue,
                null,
                null,
                gh_IsCritical == null ? false : gh_IsCritical.Value,
                null,
                DateTime.MinValue, DateTime.MinValue,
                null,
                0,
                entityIds);
            // setData gets the ids list the constructor was given, before the task time is sent
            // out.
            setData(entityIds);

            DA.SetData(0, new GH_IFCTaskTime(taskTime));
        }

        public override Guid ComponentGuid
             => new Guid("{5e723678-d0cb-46de-ae59-a0599a023257}");

        protected override System.Drawing.Bitmap Icon =>
            Properties.Resources.qgm;
    }


    /// <summary>
    /// Derives from GH_Component rather than ggGHComp and calls neither base.SolveInstance nor
    /// setData. It creates no model entity and only wraps two times.
    /// </summary>
    public class ggCreateIFCStartFinishTime : GH_Component
    {
        public ggCreateIFCStartFinishTime()
            : base("IFC: StartFinish",
                "StartFinish",
                "創成StartFinish物件。",
                "DALSALIO", "IFC_時程")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Start", "Start",
                "起始時間。", GH_ParamAccess.item);
            pManager.AddGenericParameter("Finish", "Finish",
                "完成時間。", GH_ParamAccess.item);
            pManager.get_Param(0).Optional =
                pManager.get_Param(1).Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("StartFinish", "StartFinish",
                "起始終止。", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Both times start at DateTime.MinValue, so an unconnected Start or Finish yields
            // MinValue in the pair. With only Start connected, the pair is (Start, MinValue).
            GH_Time gh_Start = new GH_Time(DateTime.MinValue), gh_Finish = new GH_Time(DateTime.MinValue);
            bool bStart = DA.GetData(0, ref gh_Start);
            DA.GetData(1, ref gh_Finish);
            // Every solve outputs a value, even with both inputs empty. That value is a
            // StartFinish of two MinValue times, the same default ggCreateIFCTaskTime uses for its
            // time-control inputs.
            DA.SetData(0, new GH_StartFinish(new StartFinish(gh_Start.Value, gh_Finish.Value)));
        }

        public override Guid ComponentGuid
             => new Guid("{745d30e4-640c-4a60-8ac4-164ab4051ef0}");

        protected override System.Drawing.Bitmap Icon =>
            Properties.Resources.qgm;
    }
}
