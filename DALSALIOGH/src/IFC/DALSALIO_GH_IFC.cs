/*
 * Defines four Grasshopper components that build IFC scheduling entities inside the model held by
 * DocumentModelEntries.CurrentIfc: a work calendar, a work plan, a work schedule and a recurrence
 * pattern. Each component registers its inputs by position and reads them in SolveInstance. It
 * stops without output when a required input is missing. Otherwise it passes the values, the
 * current ModelData and a fresh entityIds list to the matching DALSALIO.IFC constructor. The first
 * three then set Guid, Name, Description and ApplicableOccurrence on the new entity, and all four
 * hand entityIds to setData and put a GH_ wrapper of the entity on output 0.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Component that creates an IfcWorkCalendar owned by an IfcProject from lists of working and
    /// exception times and a calendar type.
    /// </summary>
    public class ggCreateIFCWorkCalendar : ggGuidComp
    {
        public ggCreateIFCWorkCalendar() : base(dalsaLioLoadingExtensionInfo.strHeaderIFC + "CreateIfcWorkCalendar", "Work Calendar", "Creates a Work Calendar", dalsaLioLoadingExtensionInfo.lccIFC, "02 SemanticCore") { }

        /// <summary>
        /// Places the component in the quarternary ribbon group, which it shares with the work plan
        /// and work schedule; the recurrence pattern uses tertiary.
        /// </summary>
        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return Grasshopper.Kernel.GH_Exposure.quarternary; }
        }

        /// <summary>
        /// Registers eight inputs. SolveInstance reads them by these positions, so inserting or
        /// reordering one means updating every index used there and in the FormatInputAsList and
        /// Optional lines below.
        /// </summary>
        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcProject", "Project", "IfcProject this is a part of.", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddTextParameter("IfcGUID", "GUID", "IfcGloballyUniqueId\r\nIf left blank, will be automatically created", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "Name", "Name of this object", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "Description", "Description of this object", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("ApplicableOccurrence", "AppOccurrence", "ApplicableOccurrence", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddGenericParameter("IfcWorkTimes", "WorkingTimes", "Working Times", Grasshopper.Kernel.GH_ParamAccess.list);
            pManager.AddGenericParameter("IfcWorkTimes", "ExceptionTimes", "Exception Times", Grasshopper.Kernel.GH_ParamAccess.list);
            // The enum member names are appended to the type description and used to turn input 7
            // into a pick list; the default is NOTDEFINED cast to its integer.
            var types = Enum.GetNames(typeof(DALSALIO.IFC.IfcWorkCalendarTypeEnum));
            pManager.AddIntegerParameter("WorkCalendarType", "Type", "WorkCalendarType" + ggGHBasic.ConvertArrayToString(types), Grasshopper.Kernel.GH_ParamAccess.item, (int)DALSALIO.IFC.IfcWorkCalendarTypeEnum.NOTDEFINED);
            // Relies on index 7 being the integer input registered on the previous line.
            ggGHBasic.FormatInputAsList(pManager[7] as Grasshopper.Kernel.Parameters.Param_Integer, types);
            // GUID, Description, ApplicableOccurrence and both time lists may be left unconnected;
            // Project, Name and Type are not flagged optional.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcWorkCalendar", "IfcWorkCalendar", "Modified or unaltered IfcWorkCalendar object", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            // The schema check runs before base.SolveInstance, so in an IFC2X3 model the base step
            // never runs and only the error message appears.
            DALSALIO.IFC.Schema iFCSchema = DocumentModelEntries.CurrentIfc.ModelData.MainSchema;
            if (iFCSchema == DALSALIO.IFC.Schema.IFC2X3)
            {
                AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "Currently not implemented in IFC2X3");
                return;
            }
            base.SolveInstance(DA);

            string inputGUID = "";
            string inputName = "";
            string inputDescription = "";
            string inputApplicableOccurrence = "";
            List<GH_IFCWorkTime> inputIfcWorkingTimes = new List<GH_IFCWorkTime>();
            List<GH_IFCWorkTime> inputIfcExceptionTimes = new List<GH_IFCWorkTime>();
            // The type starts as NOTDEFINED and is replaced only when input 7 yields an integer.
            int inputWorkCalendarTypeInt = -1; DALSALIO.IFC.IfcWorkCalendarTypeEnum workCalendarType = DALSALIO.IFC.IfcWorkCalendarTypeEnum.NOTDEFINED;

            // The GUID stays an empty string when not supplied; getGuid receives that value later.
            DA.GetData(1, ref inputGUID);

            // Without a Name value the method returns before any entity is created, so nothing is
            // output.
            if (!DA.GetData(2, ref inputName)) { return; }
            DA.GetData(3, ref inputDescription);
            DA.GetData(4, ref inputApplicableOccurrence);
            DA.GetDataList(5, inputIfcWorkingTimes);
            DA.GetDataList(6, inputIfcExceptionTimes);

            if (DA.GetData(7, ref inputWorkCalendarTypeInt))
            {
                try
                {
                    // A C# cast from int to an enum keeps whatever integer it is given, so a
                    // number with no named member reaches the constructor unchanged.
                    workCalendarType = (DALSALIO.IFC.IfcWorkCalendarTypeEnum)inputWorkCalendarTypeInt;
                }
                catch (Exception) { }
            }

            // Starts empty on every solve, so ids from an earlier solve are not carried into
            // setData.
            List<int> entityIds = new List<int>();
            GH_IFCProject inputProject = null;
            // The project is read after all other inputs; if it is missing the method returns with
            // no output even though the other values were read.
            if (!DA.GetData(0, ref inputProject)) { return; }

            // Both time lists are unwrapped by casting each wrapper's Value to IfcWorkTime; empty
            // inputs give empty lists.
            DALSALIO.IFC.IfcWorkCalendar outputInstance =
                    new DALSALIO.IFC.IfcWorkCalendar(
                        DocumentModelEntries.CurrentIfc.ModelData,
                        inputIfcWorkingTimes.ConvertAll(i => (DALSALIO.IFC.IfcWorkTime)i.Value),
                        inputIfcExceptionTimes.ConvertAll(i => (DALSALIO.IFC.IfcWorkTime)i.Value),
                        workCalendarType,
                        (DALSALIO.IFC.IfcProject)inputProject.Value,
                        entityIds);
            // These four properties are set after construction rather than passed to the
            // constructor; the result of getGuid for the possibly empty GUID input is what gets
            // stored.
            outputInstance.Guid = getGuid(inputGUID);
            outputInstance.Name = inputName;
            outputInstance.Description = inputDescription;
            outputInstance.ApplicableOccurrence = inputApplicableOccurrence;

            // Must run after the constructor has filled entityIds, otherwise no created entities
            // are recorded.
            setData(entityIds);
            DA.SetData(0, new GH_IFCWorkCalendar(outputInstance));

        }
        /// <summary>
        /// Fixed component id; Grasshopper uses it to match saved definitions to this class, so it
        /// must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("8a01fc9c-3af2-4114-bb6b-a72a7edd25b4"); }
        }

        /// <summary>
        /// All four components in this file return the same icon resource.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.IFCWorkCalenderByType; }
        }
    }

    /// <summary>
    /// Component that creates an IfcWorkPlan owned by an IfcProject from a person list, an
    /// occurrence text, two optional durations, a required completion date, an optional schedule
    /// date and a plan type.
    /// </summary>
    public class ggCreateIFCWorkPlan : ggGuidComp
    {
        public ggCreateIFCWorkPlan() : base(dalsaLioLoadingExtensionInfo.strHeaderIFC + "CreateIfcWorkPlan", "Work Plan", "Creates a Work Plan", dalsaLioLoadingExtensionInfo.lccIFC, "02 SemanticCore") { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return Grasshopper.Kernel.GH_Exposure.quarternary; }
        }

        /// <summary>
        /// Registers twelve inputs with the type pick list at index 11; the optional set skips 0,
        /// 2, 9 and 11, so Project, Name, Complete Date and Type are not flagged optional.
        /// </summary>
        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {

            pManager.AddGenericParameter("IfcProject", "Project", "IfcProject this is a part of.", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddTextParameter("IfcGUID", "GUID", "IfcGloballyUniqueId\r\nIf left blank, will be automatically created", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "Name", "Name of this object", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "Description", "Description of this object", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("ApplicableOccurrence", "AppOccurrence", "ApplicableOccurrence", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddGenericParameter("IfcGeographicElements", "Elements", "List of Elements to add to the Work Plan", Grasshopper.Kernel.GH_ParamAccess.list);
            pManager.AddTextParameter("IfcApplicableOccurrence", "Occurrence", "Applicable Occurrence of the Work Plan", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddGenericParameter("IfcDuration", "Total Float", "Total Float of the Work Plan", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcDuration", "Bonus or Penalty Rate", "Bonus or Penalty Rate of the Work Plan", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcDateTime", "Complete Date", "Completed Date of the Work Plan", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcDateTime", "Schedule Date", "Date of Schedule for the Work Plan", Grasshopper.Kernel.GH_ParamAccess.item);
            var types = Enum.GetNames(typeof(DALSALIO.IFC.IfcWorkPlanTypeEnum));
            pManager.AddIntegerParameter("WorkPlanType", "Type", "WorkPlanType" + ggGHBasic.ConvertArrayToString(types), Grasshopper.Kernel.GH_ParamAccess.item, (int)DALSALIO.IFC.IfcWorkPlanTypeEnum.PLANNED);
            ggGHBasic.FormatInputAsList(pManager[11] as Grasshopper.Kernel.Parameters.Param_Integer, types);

            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[10].Optional = true;
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcWorkPlan", "IfcWorkPlan", "Modified or unaltered IfcWorkPlan object", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            // Unlike the calendar and recurrence pattern, no IFC2X3 schema check is made before
            // base.SolveInstance.
            base.SolveInstance(DA);

            string inputGUID = "";
            string inputName = "";
            string inputDescription = "";
            string inputApplicableOccurrence = "";
            // The Elements input is collected as GH_IFCPerson wrappers and later unwrapped as
            // IfcPerson values.
            List<GH_IFCPerson> inputElements = new List<GH_IFCPerson>();
            // Holds input 6, the Occurrence text, which the constructor receives right after the
            // person list.
            string inputApplicableDate = "";
            // Both durations stay null when their optional inputs are empty and are passed on as
            // null.
            GH_IFCDuration inputTotalFloat = null;
            GH_IFCDuration inputLag = null;
            GH_Time inputCompleteDate = null;
            // The schedule date starts at DateTime.MinValue, which is what the constructor
            // receives when input 10 gives no value.
            GH_Time inputScheduleDate = new GH_Time(DateTime.MinValue);

            int inputWorkPlanTypeInt = -1; DALSALIO.IFC.IfcWorkPlanTypeEnum workPlanType = DALSALIO.IFC.IfcWorkPlanTypeEnum.PLANNED;

            DA.GetData(1, ref inputGUID);

            if (!DA.GetData(2, ref inputName)) { return; }
            DA.GetData(3, ref inputDescription);
            DA.GetData(4, ref inputApplicableOccurrence);
            DA.GetDataList(5, inputElements);
            DA.GetData(6, ref inputApplicableDate);
            DA.GetData(7, ref inputTotalFloat);
            DA.GetData(8, ref inputLag);
            // Complete Date is required: without it the method returns, so inputCompleteDate is
            // never dereferenced while null.
            if (!DA.GetData(9, ref inputCompleteDate)) { return; }
            DA.GetData(10, ref inputScheduleDate);
            // The type defaults to PLANNED; an integer from input 11 is cast as is, as in the
            // calendar.
            if (DA.GetData(11, ref inputWorkPlanTypeInt))
            {
                try
                {
                    workPlanType = (DALSALIO.IFC.IfcWorkPlanTypeEnum)inputWorkPlanTypeInt;
                }
                catch (Exception) { }
            }

            List<int> entityIds = new List<int>();
            GH_IFCProject inputProject = null;
            // The project is read last, after all early returns on other inputs.
            if (!DA.GetData(0, ref inputProject)) { return; }

            // The constructor receives ModelData, the persons, the Occurrence text, the nullable
            // durations, both dates, the type and the project, and fills entityIds.
            DALSALIO.IFC.IfcWorkPlan outputInstance =
                    new DALSALIO.IFC.IfcWorkPlan(
                        DocumentModelEntries.CurrentIfc.ModelData,
                        inputElements.ConvertAll(i => (DALSALIO.IFC.IfcPerson)i.Value),
                        inputApplicableDate,
                        inputTotalFloat == null ? null : inputTotalFloat.Value,
                        inputLag == null ? null : inputLag.Value,
                        inputCompleteDate.Value,
                        inputScheduleDate.Value,
                        workPlanType,
                        (DALSALIO.IFC.IfcProject)inputProject.Value,
                        entityIds);
            outputInstance.Guid = getGuid(inputGUID);
            outputInstance.Name = inputName;
            outputInstance.Description = inputDescription;
            outputInstance.ApplicableOccurrence = inputApplicableOccurrence;

            // Records the ids the constructor added to entityIds, in the same way as the calendar
            // component.
            setData(entityIds);
            // The wrapper is output only when Name, Complete Date and Project were all present.
            DA.SetData(0, new GH_IFCWorkPlan(outputInstance));
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("c22ab0df-0492-4118-b8e5-fc663b19edc7"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.IFCWorkCalenderByType; }
        }
    }

    /// <summary>
    /// Component that creates an IfcWorkSchedule whose parent may be an IfcProject, an existing
    /// work schedule or a work plan; its other inputs match the work plan component.
    /// </summary>
    public class ggCreateIFCWorkSchedule : ggGuidComp
    {
        public ggCreateIFCWorkSchedule() : base(dalsaLioLoadingExtensionInfo.strHeaderIFC + "CreateIfcWorkSchedule", "Work Schedule", "Creates a Work Schedule", dalsaLioLoadingExtensionInfo.lccIFC, "02 SemanticCore") { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return Grasshopper.Kernel.GH_Exposure.quarternary; }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {

            // Input 0 accepts any generic value; SolveInstance decides by wrapper type which
            // constructor to call.
            pManager.AddGenericParameter("IfcRoot/GH_IFCWorkSchedule", "Parent", "IfcProject/IfcActor/IfcGroup this is a part of.", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddTextParameter("IfcGUID", "GUID", "IfcGloballyUniqueId\r\nIf left blank, will be automatically created", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "Name", "Name of this object", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "Description", "Description of this object", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddTextParameter("ApplicableOccurrence", "AppOccurrence", "ApplicableOccurrence", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddGenericParameter("IfcGeographicElements", "Elements", "List of Elements to add to the Work Schedule", Grasshopper.Kernel.GH_ParamAccess.list);
            pManager.AddTextParameter("IfcApplicableOccurrence", "Occurrence", "Applicable Occurrence of the Work Schedule", Grasshopper.Kernel.GH_ParamAccess.item, "");
            pManager.AddGenericParameter("IfcDuration", "Total Float", "Total Float of the Work Schedule", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcDuration", "Bonus or Penalty Rate", "Bonus or Penalty Rate of the Work Schedule", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcDateTime", "Complete Date", "Completed Date of the Work Schedule", Grasshopper.Kernel.GH_ParamAccess.item);
            pManager.AddGenericParameter("IfcDateTime", "Schedule Date", "Date of Schedule for the Work Schedule", Grasshopper.Kernel.GH_ParamAccess.item);
            var types = Enum.GetNames(typeof(DALSALIO.IFC.IfcWorkScheduleTypeEnum));
            pManager.AddIntegerParameter("WorkScheduleType", "Type", "WorkScheduleType" + ggGHBasic.ConvertArrayToString(types), Grasshopper.Kernel.GH_ParamAccess.item, (int)DALSALIO.IFC.IfcWorkScheduleTypeEnum.PLANNED);
            ggGHBasic.FormatInputAsList(pManager[11] as Grasshopper.Kernel.Parameters.Param_Integer, types);

            // Same optional set as the work plan, so Parent, Name, Complete Date and Type are the
            // inputs not flagged optional.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[10].Optional = true;
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcWorkSchedule", "IfcWorkSchedule", "Modified or unaltered IfcWorkSchedule object", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            // As with the work plan, there is no IFC2X3 check here.
            base.SolveInstance(DA);

            string inputGUID = "";
            string inputName = "";
            string inputDescription = "";
            string inputApplicableOccurrence = "";
            List<GH_IFCPerson> inputElements = new List<GH_IFCPerson>();
            string inputApplicableDate = "";
            GH_IFCDuration inputTotalFloat = null;
            GH_IFCDuration inputLag = null;
            GH_Time inputCompleteDate = null;
            GH_Time inputScheduleDate = new GH_Time(DateTime.MinValue);

            int inputWorkScheduleTypeInt = -1; DALSALIO.IFC.IfcWorkScheduleTypeEnum workScheduleType = DALSALIO.IFC.IfcWorkScheduleTypeEnum.PLANNED;

            DA.GetData(1, ref inputGUID);

            if (!DA.GetData(2, ref inputName)) { return; }
            DA.GetData(3, ref inputDescription);
            DA.GetData(4, ref inputApplicableOccurrence);
            DA.GetDataList(5, inputElements);
            DA.GetData(6, ref inputApplicableDate);
            DA.GetData(7, ref inputTotalFloat);
            DA.GetData(8, ref inputLag);
            // Complete Date is required here as well; its absence ends the method before any
            // parent is read.
            if (!(DA.GetData(9, ref inputCompleteDate))) { return; }
            DA.GetData(10, ref inputScheduleDate);
            if (DA.GetData(11, ref inputWorkScheduleTypeInt))
            {
                try
                {
                    workScheduleType = (DALSALIO.IFC.IfcWorkScheduleTypeEnum)inputWorkScheduleTypeInt;
                }
                catch (Exception) { }
            }

            List<int> entityIds = new List<int>();

            DALSALIO.IFC.IfcWorkSchedule outputInstance = null;
            // Read as the base wrapper type GH_IFCGEntity so that any of the three parent wrappers
            // can arrive through one input.
            GH_IFCGEntity inputParent = null;
            if (!DA.GetData(0, ref inputParent)) { return; }

            // Each as-cast gives null unless the wrapper is of that type; the checks below try
            // project, then schedule, then plan, and the first match wins.
            GH_IFCProject parentProject = inputParent as GH_IFCProject;
            GH_IFCWorkSchedule parentSchedule = inputParent as GH_IFCWorkSchedule;
            GH_IFCWorkPlan parentPlan = inputParent as GH_IFCWorkPlan;
            if (parentProject != null)
            {
                // The three constructor calls differ only in the parent argument, whose static
                // type selects the constructor overload.
                outputInstance = new DALSALIO.IFC.IfcWorkSchedule(
                        DocumentModelEntries.CurrentIfc.ModelData,
                        inputElements.ConvertAll(i => (DALSALIO.IFC.IfcPerson)i.Value),
                        inputApplicableDate,
                        inputTotalFloat == null ? null : inputTotalFloat.Value,
                        inputLag == null ? null : inputLag.Value,
                        inputCompleteDate.Value,
                        inputScheduleDate.Value,
                        workScheduleType,
                        (DALSALIO.IFC.IfcProject)parentProject.Value,
                        entityIds);
            }
            else if (parentSchedule != null)
            {
                outputInstance = new DALSALIO.IFC.IfcWorkSchedule(
                        DocumentModelEntries.CurrentIfc.ModelData,
                        inputElements.ConvertAll(i => (DALSALIO.IFC.IfcPerson)i.Value),
                        inputApplicableDate,
                        inputTotalFloat == null ? null : inputTotalFloat.Value,
                        inputLag == null ? null : inputLag.Value,
                        inputCompleteDate.Value,
                        inputScheduleDate.Value,
                        workScheduleType,
                        (DALSALIO.IFC.IfcWorkSchedule)parentSchedule.Value,
                        entityIds);
            }
            else if (parentPlan != null)
            {
                outputInstance = new DALSALIO.IFC.IfcWorkSchedule(
                        DocumentModelEntries.CurrentIfc.ModelData,
                        inputElements.ConvertAll(i => (DALSALIO.IFC.IfcPerson)i.Value),
                        inputApplicableDate,
                        inputTotalFloat == null ? null : inputTotalFloat.Value,
                        inputLag == null ? null : inputLag.Value,
                        inputCompleteDate.Value,
                        inputScheduleDate.Value,
                        workScheduleType,
                        (DALSALIO.IFC.IfcWorkPlan)parentPlan.Value,
                        entityIds);
            }
            else
            {
                // Any other wrapper type raises an error and returns before outputInstance, still
                // null, is used.
                AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "Not an IfcProject or an IfcWorkSchedule or IfcWorkPlan");
                return;
            }
            // Reached only when one of the three branches built an entity.
            outputInstance.Guid = getGuid(inputGUID);
            outputInstance.Name = inputName;
            outputInstance.Description = inputDescription;
            outputInstance.ApplicableOccurrence = inputApplicableOccurrence;
            setData(entityIds);
            DA.SetData(0, new GH_IFCWorkSchedule(outputInstance));
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("5b9a9d11-da5a-423d-84fa-e58286a380d2"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.IFCWorkCalenderByType; }
        }
    }

    /// <summary>
    /// Component that creates an IfcRecurrencePattern from a recurrence type, three integer lists,
    /// three integers and a list of time periods. It derives from ggGHComp, has no GUID, Name or
    /// Description inputs and sets no properties after construction.
    /// </summary>
    public class ggCreateIFCRecurrencePattern : ggGHComp
    {
        public ggCreateIFCRecurrencePattern() : base(dalsaLioLoadingExtensionInfo.strHeaderIFC + "CreateIFCRecurrencePattern", "Recurrence Pattern", "Creates an Recurrence Pattern", dalsaLioLoadingExtensionInfo.lccIFC, "02 SemanticCore") { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            // Tertiary ribbon group, one group ahead of the three work components.
            get { return Grasshopper.Kernel.GH_Exposure.tertiary; }
        }

        protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
        {
            // Type is the first input here, so pManager[0] on the next line is the integer
            // parameter just added.
            var types = Enum.GetNames(typeof(DALSALIO.IFC.IfcRecurrenceTypeEnum));
            pManager.AddIntegerParameter("IfcRecurrenceType", "Recurrence Type", "IfcRecurrenceType" + ggGHBasic.ConvertArrayToString(types), Grasshopper.Kernel.GH_ParamAccess.item, (int)DALSALIO.IFC.IfcRecurrenceTypeEnum.WEEKLY);
            ggGHBasic.FormatInputAsList(pManager[0] as Grasshopper.Kernel.Parameters.Param_Integer, types);
            pManager.AddIntegerParameter("DayComponents", "Days increment", "Days that repeats on the interval", Grasshopper.Kernel.GH_ParamAccess.list);
            pManager.AddIntegerParameter("WeekdayComponents", "Weeks", "Weeks that repeats on the interval", Grasshopper.Kernel.GH_ParamAccess.list);
            pManager.AddIntegerParameter("MonthComponents", "Month Increments", "Month increments that repeats on the interval", Grasshopper.Kernel.GH_ParamAccess.list);
            pManager.AddIntegerParameter("Position", "Position", "Position", Grasshopper.Kernel.GH_ParamAccess.item, 0);
            pManager.AddIntegerParameter("Interval", "Interval", "Interval", Grasshopper.Kernel.GH_ParamAccess.item, 1);
            pManager.AddIntegerParameter("Occurrences", "Occurrences", "Occurrences", Grasshopper.Kernel.GH_ParamAccess.item, 1);
            pManager.AddGenericParameter("TimePeriods", "TimePeriods", "TimePeriods", Grasshopper.Kernel.GH_ParamAccess.list);
            // The three integer lists and TimePeriods may be empty; Position, Interval and
            // Occurrences carry defaults of 0, 1 and 1.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[7].Optional = true;
        }

        protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcRecurrencePattern", "RecurrencePattern", "RecurrencePattern", Grasshopper.Kernel.GH_ParamAccess.item);
        }

        protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
        {
            // Same IFC2X3 guard as the calendar, placed before base.SolveInstance.
            DALSALIO.IFC.Schema iFCSchema = DocumentModelEntries.CurrentIfc.ModelData.MainSchema;
            if (iFCSchema == DALSALIO.IFC.Schema.IFC2X3)
            {
                AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "Currently not implemented in IFC2X3");
                return;
            }
            base.SolveInstance(DA);

            // Input 0 is read as a GH_Integer wrapper; inputRecurrenceType stays 1 if it yields
            // nothing.
            Grasshopper.Kernel.Types.GH_Integer type_Integer = null;
            int inputRecurrenceType = 1;
            if (DA.GetData(0, ref type_Integer))
            {
                try { inputRecurrenceType = type_Integer.Value; } catch (Exception) { }
            }

            List<int> inputInterval = new List<int>();
            List<int> inputOccurrences = new List<int>();
            List<int> inputDayComponents = new List<int>();
            // Values are taken by position: input 1 (DayComponents) fills inputInterval, input 2
            // (WeekdayComponents) fills inputOccurrences and input 3 (MonthComponents) fills
            // inputDayComponents, and the constructor receives these lists in that order.
            DA.GetDataList(1, inputInterval);
            DA.GetDataList(2, inputOccurrences);
            DA.GetDataList(3, inputDayComponents);

            int inputWeekdayComponents = 0;
            int inputInterval_Position = 1;
            int inputOccurrences_Position = 1;
            List<GH_IFCTimePeriod> inputIfcTimePeriods = new List<GH_IFCTimePeriod>();
            // Input 4 (Position, default 0) goes into inputWeekdayComponents and is the only input
            // whose absence ends the method. Input 5 (Interval) fills inputInterval_Position and
            // input 6 (Occurrences) fills inputOccurrences_Position, each starting at 1.
            if (!DA.GetData(4, ref inputWeekdayComponents)) { return; }
            DA.GetData(5, ref inputInterval_Position);
            DA.GetData(6, ref inputOccurrences_Position);
            DA.GetDataList(7, inputIfcTimePeriods);

            List<int> entityIds = new List<int>();

            // The integer is cast to IfcRecurrenceTypeEnum as is, and each time period wrapper is
            // unwrapped to IfcTimePeriod.
            DALSALIO.IFC.IfcRecurrencePattern io = 
                new DALSALIO.IFC.IfcRecurrencePattern(
                    DocumentModelEntries.CurrentIfc.ModelData, 
                    (DALSALIO.IFC.IfcRecurrenceTypeEnum)inputRecurrenceType, 
                    inputInterval, 
                    inputOccurrences, 
                    inputDayComponents, 
                    inputWeekdayComponents, 
                    inputInterval_Position, 
                    inputOccurrences_Position,
                    inputIfcTimePeriods.ConvertAll(item => (DALSALIO.IFC.IfcTimePeriod)item.Value),
                    entityIds);
            // Records the constructor's ids as the other components do; the pattern is output
            // without any Guid or Name being set.
            setData(entityIds);

            DA.SetData(0, new GH_IFCRecurrencePattern(io));
        }
        public override Guid ComponentGuid
        {
            // Guid parses this braced form the same way as the plain form used by the other
            // components.
            get { return new Guid("{B7A6C2F8-213F-4CEF-BE99-101948345900}"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resources.IFCWorkCalenderByType; }
        }
    }
}
