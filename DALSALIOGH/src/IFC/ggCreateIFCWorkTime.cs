/*
 * Creates an IfcWorkTime in the shared model from a name, a data-origin index, an optional
 * recurrence pattern and optional start and finish times, and outputs it wrapped in
 * GH_IFCWorkTime. Like the time period component, it refuses IFC2x3 models with an error before
 * base.SolveInstance runs. SolveInstance reads the inputs by the positions RegisterInputParams
 * gives them and passes null or DateTime.MinValue for unwired optional ones. It hands the
 * collected entity ids to setData before setting the output.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
 public class ggCreateIFCWorkTime : ggGHComp
 {
  public ggCreateIFCWorkTime()
    : base(IGY.GGSetup.Global.NamePrefix + "CreateIFCWorkTime",
    "CreateWorkTime",
    "ggCreateIFCWorkTime",
    IGY.GGSetup.Global.Category,
    IGY.GGSetup.Global.SubCategoryPrefix + "IFC")
  { }
  public override GH_Exposure Exposure => GH_Exposure.tertiary;

  protected override void RegisterInputParams(GH_InputParamManager pManager)
  {
   // 0 name
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryNameInstance.Nickname,
     DALSALIO.Global.InputParams.entryNameInstance.Name,
     DALSALIO.Global.InputParams.entryNameInstance.Description,
     GH_ParamAccess.item, ""
     );
   // 1
   var rs = Enum.GetNames(typeof(IfcDataOriginEnum));
   var index = pManager.AddIntegerParameter(
     DALSALIO.Global.InputParams.entryType.Nickname,
     DALSALIO.Global.InputParams.entryType.Name,
     DALSALIO.Global.InputParams.entryType.Description + ggGHBasic.GetEnumDescription(rs), GH_ParamAccess.item, 1
    );
   {
    // Position 1 is hardcoded, so this cast holds only while the integer input stays second.
    Param_Integer p = (Param_Integer)pManager[1];
    ggGHBasic.SetEnumNamedValues(p, rs);
   }
   // 2
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryIFC4RecurrencePattern.Nickname,
     DALSALIO.Global.InputParams.entryIFC4RecurrencePattern.Name,
     DALSALIO.Global.InputParams.entryIFC4RecurrencePattern.Description, GH_ParamAccess.item
 );
   // 3 start
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entrysStart.Nickname,
     DALSALIO.Global.InputParams.entrysStart.Name,
     DALSALIO.Global.InputParams.entrysStart.Description, GH_ParamAccess.item
     );
   // 4 finish
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryfFinish.Nickname,
     DALSALIO.Global.InputParams.entryfFinish.Name,
     DALSALIO.Global.InputParams.entryfFinish.Description, GH_ParamAccess.item
     );

   // Inputs 0 and 1 are not marked optional, but they carry defaults of an empty name and origin
   // index 1, so they still supply values when left unwired.
   pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
  }

  protected override void RegisterOutputParams(GH_OutputParamManager pManager)
  {
   pManager.AddGenericParameter(
    DALSALIO.Global.OutputParams.entryIFCWorkTime.Nickname,
    DALSALIO.Global.OutputParams.entryIFCWorkTime.Name,
    DALSALIO.Global.OutputParams.entryIFCWorkTime.Description, GH_ParamAccess.item
   );
  }
  protected override void SolveInstance(IGH_DataAccess DA)
  {
   if (GHConstants.ifcModel.Schema == DALSALIO.IFC.Schema.IFC2x3)
   {
    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, DALSALIO.Global.Msg.entryTimePeriodIFC4);
    return;
   }

   base.SolveInstance(DA);

   GH_String xName = new GH_String("");
   DA.GetData(0, ref xName);
   IfcDataOriginEnum xData = IfcDataOriginEnum.NOTDEFINED;
   GH_Integer xEnumIndex = null;
   if (DA.GetData(1, ref xEnumIndex))
   {
    try
    {
     // The index is cast straight to the enum's underlying value. xData remains NOTDEFINED only
     // when GetData fails.
     xData = (IfcDataOriginEnum)xEnumIndex.Value;
    }
    catch (Exception)
    {

    }
   }
   GH_IFCRecurrencePattern entryIFC4RecurrencePattern = null; DA.GetData(2, ref entryIFC4RecurrencePattern);
   // An unwired start or finish keeps DateTime.MinValue. For example, a work time given only a
   // finish is built with a start of DateTime.MinValue.
   GH_Time xStart = new GH_Time(DateTime.MinValue); GH_Time xFinish = new GH_Time(DateTime.MinValue);
   DA.GetData(3, ref xStart); DA.GetData(4, ref xFinish);
   List<int> entityIds = new List<int>();
   // The fourth argument is always an empty string, and a missing recurrence pattern is passed as
   // null.
   var rValue = new IfcWorkTime(
    GHConstants.ifcModel, xName.Value,
    xData, "", entryIFC4RecurrencePattern == null ? null : entryIFC4RecurrencePattern.Value,
    xStart.Value, xFinish.Value, entityIds
    );

   setData(entityIds);
   DA.SetData(0, new GH_IFCWorkTime(rValue));
  }

  public override Guid ComponentGuid => new Guid("b479418e-42b9-494f-87d4-cafe70ad61ff");

  protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.qgm;
 }
}
