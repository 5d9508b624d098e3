/*
 * Creates an IfcTask in the shared model, attached either to a parent task or to a work control
 * given on input 0, and outputs it wrapped in GH_IFCTask. Input 8 is read as a schedule time
 * control when the model schema is IFC2x3 and as a task time otherwise, and the matching value
 * goes into the constructor. After construction the task gets its GUID and description, and each
 * item on the relation input becomes an IfcRelSequence leading into the new task. The task
 * constructor and every sequence constructor write into the same entityIds list, which setData
 * receives before the output is set.
 */
namespace DALSALIO.GH.IFC
{
 using System.Collections.Generic;
 using System;
 using Grasshopper.Kernel;
 using Grasshopper.Kernel.Types;
 using DALSALIO.IFC;

 public class ggCreateIFCTask : ggGuidComp
 {
  public ggCreateIFCTask() : base(
    IGY.GGSetup.Global.NamePrefix + "CreateIFCTask",
    "CreateTask",
    "ggCreateIFCTask",
    IGY.GGSetup.Global.Category,
    IGY.GGSetup.Global.SubCategoryPrefix + "IFC"
   )
  { }

  public override GH_Exposure Exposure => GH_Exposure.quarternary;


  protected override void RegisterInputParams(GH_InputParamManager pManager)
  {
   // 0 work control or parent task
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryWorkControl.Nickname,
     DALSALIO.Global.InputParams.entryWorkControl.Name,
     DALSALIO.Global.InputParams.entryWorkControl.Description, GH_ParamAccess.item
    );
   // 1 goid
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryGGUID.Nickname,
     DALSALIO.Global.InputParams.entryGGUID.Name,
     DALSALIO.Global.InputParams.entryGGUID.Description, GH_ParamAccess.item, ""
    );
   // 2 name
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryNameInstance.Nickname,
     DALSALIO.Global.InputParams.entryNameInstance.Name,
     DALSALIO.Global.InputParams.entryNameInstance.Description, GH_ParamAccess.item
    );
   // 3 description
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryDescription.Nickname,
     DALSALIO.Global.InputParams.entryDescription.Name,
     DALSALIO.Global.InputParams.entryDescription.Description, GH_ParamAccess.item, ""
    );
   // 4 task type
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryTaskType.Nickname,
     DALSALIO.Global.InputParams.entryTaskType.Name,
     DALSALIO.Global.InputParams.entryTaskType.Description, GH_ParamAccess.item
    );
   // 5 workMethod
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryProAttWorkMethod.Nickname,
     DALSALIO.Global.InputParams.entryProAttWorkMethod.Name,
     DALSALIO.Global.InputParams.entryProAttWorkMethod.Description, GH_ParamAccess.item, ""
    );
   // 6 IsMilestone
   pManager.AddBooleanParameter(
     DALSALIO.Global.InputParams.entryProMilestone.Nickname,
     DALSALIO.Global.InputParams.entryProMilestone.Name,
     DALSALIO.Global.InputParams.entryProMilestone.Description, GH_ParamAccess.item, false
    );
   // 7 priority
   pManager.AddIntegerParameter(
     DALSALIO.Global.InputParams.entryProPriority.Nickname,
     DALSALIO.Global.InputParams.entryProPriority.Name,
     DALSALIO.Global.InputParams.entryProPriority.Description, GH_ParamAccess.item, 0
    );
   // 8 TaskTime
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryProTaskTime.Nickname,
     DALSALIO.Global.InputParams.entryProTaskTime.Name,
     DALSALIO.Global.InputParams.entryProTaskTime.Description, GH_ParamAccess.item
    );
   // 9 relation
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryRelation.Nickname,
     DALSALIO.Global.InputParams.entryRelation.Name,
     DALSALIO.Global.InputParams.entryRelation.Description, GH_ParamAccess.list
    );
   // 10 Calendar
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryCalendar.Nickname,
     DALSALIO.Global.InputParams.entryCalendar.Name,
     DALSALIO.Global.InputParams.entryCalendar.Description, GH_ParamAccess.item
    );
   // Inputs 0 and 2 stay required, and SolveInstance returns with no output when the parent entity
   // or the name can't be read. The defaults of false and 0 on inputs 6 and 7 mean the
   // xProMstone.Value and xPriority.Value reads below get a value when nothing is wired in.
   pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = pManager[10].Optional = true;
  }

  protected override void RegisterOutputParams(GH_OutputParamManager pManager)
  {
   pManager.AddGenericParameter(
    DALSALIO.Global.OutputParams.entryIFCprocess.Nickname,
    DALSALIO.Global.OutputParams.entryIFCprocess.Name,
    DALSALIO.Global.OutputParams.entryIFCprocess.Description, GH_ParamAccess.item
   );

  }
  protected override void SolveInstance(IGH_DataAccess DA)
  {
   base.SolveInstance(DA);

   string name = "";
   string goid = "";
   string Description = "";
   string xWorkMethod = "";
   GH_IFCTaskType entryType = null;
   GH_Boolean xProMstone = null;
   GH_Integer xPriority = null;
   GH_IFCTaskTime TaskTime = null;
   List<IGH_Goo> iGH_Goos = new List<IGH_Goo>();
   DA.GetData(1, ref goid);
   if (!DA.GetData(2, ref name))
   {
    return;
   }
   DA.GetData(3, ref Description);
   DA.GetData(4, ref entryType);
   DA.GetData(5, ref xWorkMethod);
   DA.GetData(6, ref xProMstone);
   DA.GetData(7, ref xPriority);
   IfcScheduleTimeControl timeControl = null;
   GH_IFCScheduleTimeControl scheduleTimeControl = null;
   // Under IFC2x3, if input 8 can't be read as a GH_IFCScheduleTimeControl, control falls to the
   // else branch and reads it as a task time instead. The IFC2x3 constructors below use only
   // timeControl, which then stays null.
   if (GHConstants.ifcModel.Schema == DALSALIO.IFC.Schema.IFC2x3 && DA.GetData(8, ref scheduleTimeControl))
   {
    // The as cast leaves timeControl null when the wrapped value is some other type.
    timeControl = scheduleTimeControl.Value as IfcScheduleTimeControl;
   }
   else
   {
    DA.GetData(8, ref TaskTime);
   }
   List<int> entityIds = new List<int>();
   IfcTask rs_value = null;
   GH_IFCGEntity genricEntity = null;
   if (!DA.GetData(0, ref genricEntity))
   {
    return;
   }
   GH_IFCWorkCalendar xWorkCalendar = null; DA.GetData(10, ref xWorkCalendar);
   // With input 4 unwired, the task is built with a null task type.
   IfcTaskType taskType = entryType == null ? null : (IfcTaskType)entryType.Value;
   // A parent task is checked first, then a work control. Any other entity adds an error and
   // returns before any output is set. The four constructor calls differ only in the time
   // argument, which is chosen by schema, and in the parent they pass.
   GH_IFCTask _task = genricEntity as GH_IFCTask;
   if (_task != null)
   {
    if (GHConstants.ifcModel.Schema == DALSALIO.IFC.Schema.IFC2x3)
    {
     rs_value = new IfcTask(GHConstants.ifcModel, name, taskType, xWorkMethod, xProMstone.Value, xPriority.Value, timeControl, _task.Value as IfcTask, xWorkCalendar == null ? null : xWorkCalendar.Value, entityIds);
    }
    else
    {
     rs_value = new IfcTask(GHConstants.ifcModel, name, taskType, xWorkMethod, xProMstone.Value, xPriority.Value, TaskTime == null ? null : TaskTime.Value, _task.Value as IfcTask, xWorkCalendar == null ? null : xWorkCalendar.Value, entityIds);
    }
   }
   else if (genricEntity is GH_IFCWorkControl)
   {
    if (GHConstants.ifcModel.Schema == DALSALIO.IFC.Schema.IFC2x3)
    {
     rs_value = new IfcTask(GHConstants.ifcModel, name, taskType, xWorkMethod, xProMstone.Value, xPriority.Value, timeControl, genricEntity.Value as IfcWorkControl, xWorkCalendar == null ? null : xWorkCalendar.Value, entityIds);
    }
    else
    {
     rs_value = new IfcTask(GHConstants.ifcModel, name, taskType, xWorkMethod, xProMstone.Value, xPriority.Value, TaskTime == null ? null : TaskTime.Value, genricEntity.Value as IfcWorkControl, xWorkCalendar == null ? null : xWorkCalendar.Value, entityIds);
    }
   }
   else
   {
    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, DALSALIO.Global.Msg.entryWorkControlError);
    return;
   }
   // Input 1's text, which is empty by default, is passed to getGuid to set the task's Guid.
   rs_value.Guid = this.getGuid(goid);
   rs_value.Description = Description;
   // Each relation item makes one sequence with the new task as the related process. A plain
   // process gets FINISH_START with no time lag, while a GH_ProcessPrecedes supplies its own
   // relating process, lag and sequence type. Other items add an error, but the loop goes on and
   // the task is still output. For example, three items of process, precedes and number give two
   // sequences and one error.
   if (DA.GetDataList(9, iGH_Goos))
   {
    for (int i = 0; i < iGH_Goos.Count; i++)
    {
     {
      var tx = iGH_Goos[i] as GH_IFCProcess;
      if (tx != null)
      {
       // The new IfcRelSequence is not stored in a local; like the other constructors, it is given
       // entityIds for its ids.
       new IfcRelSequence(tx.Value, rs_value, null, IfcSequenceEnum.FINISH_START, "", entityIds);
      }
      else
      {
       var ty = iGH_Goos[i] as GH_ProcessPrecedes;
       if (ty != null)
       {
        new IfcRelSequence(ty.Value.relatingProcess, rs_value, ty.Value.TimeLag, ty.Value.sequenceType, "", entityIds);
       }
       else
       {
        this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, DALSALIO.Global.Msg.entryErrorInputRelation);
       }
      }

     }
    }
   }
   // Entity ids collected by the IFC constructors are handed to the component before the task is
   // output.
   this.setData(entityIds);
   DA.SetData(0, new GH_IFCTask(rs_value));
  }

  public override Guid ComponentGuid => new Guid("6ac15098-200c-4313-96a2-3336285e208e");
  protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.qfp;
 }
}
