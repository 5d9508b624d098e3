/*
 * Creates an IfcTimePeriod in the shared model from a start and a finish time and outputs it
 * wrapped in GH_IFCTimePeriod, but only for models whose schema is not IFC2x3. SolveInstance reads
 * both times and builds the period with the entityIds list. It passes that list to setData and
 * then sets the output.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
 public class ggCreateIFCTimePeriod : ggGHComp
 {
  public ggCreateIFCTimePeriod()
    : base(IGY.GGSetup.Global.NamePrefix + "CreateIFCTimePeriod",
    "CreateTimePeriod",
    "ggCreateIFCTimePeriod",
    IGY.GGSetup.Global.Category,
    IGY.GGSetup.Global.SubCategoryPrefix + "IFC")
  { }

  public override GH_Exposure Exposure => GH_Exposure.tertiary;

  protected override void RegisterInputParams(GH_InputParamManager pManager)
  {
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entrysStart.Nickname,
     DALSALIO.Global.InputParams.entrysStart.Name,
     DALSALIO.Global.InputParams.entrysStart.Description, GH_ParamAccess.item
     );
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryfFinish.Nickname,
     DALSALIO.Global.InputParams.entryfFinish.Name,
     DALSALIO.Global.InputParams.entryfFinish.Description, GH_ParamAccess.item
     );
  }

  protected override void RegisterOutputParams(GH_OutputParamManager pManager)
  {
   pManager.AddGenericParameter(
    DALSALIO.Global.OutputParams.entryIFCTimePeriod.Nickname,
    DALSALIO.Global.OutputParams.entryIFCTimePeriod.Name,
    DALSALIO.Global.OutputParams.entryIFCTimePeriod.Description, GH_ParamAccess.item
   );
  }

  protected override void SolveInstance(IGH_DataAccess DA)
  {
   // The schema check runs before base.SolveInstance, so on IFC2x3 the base call is skipped as
   // well and the component ends with an error and no output.
   if (GHConstants.ifcModel.Schema == DALSALIO.IFC.Schema.IFC2x3)
   {
    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, DALSALIO.Global.Msg.entryTimePeriodIFC4);
    return;
   }


   base.SolveInstance(DA);

   // Both ends start at DateTime.MinValue, and that value is passed on for any time GetData fails
   // to read.
   GH_Time xStart = new GH_Time(DateTime.MinValue); GH_Time xFinish = new GH_Time(DateTime.MinValue);
   DA.GetData(0, ref xStart); DA.GetData(1, ref xFinish);
   List<int> entityIds = new List<int>();
   var rValue = new IfcTimePeriod(GHConstants.ifcModel, xStart.Value, xFinish.Value, entityIds);
   setData(entityIds);
   DA.SetData(0, new GH_IFCTimePeriod(rValue));
  }

  public override Guid ComponentGuid => new Guid("4c60bf09-9cf0-4c25-9abe-4acf60dee8fc");

  protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.qgm;
 }
}
