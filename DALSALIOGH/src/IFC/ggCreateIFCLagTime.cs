/*
 * Builds an IfcLagTime entity in the shared model from four Grasshopper inputs and outputs it
 * wrapped in GH_IFCLagTime. RegisterInputParams lays out the inputs in a fixed order: name, data
 * origin index, lag value and duration type index. SolveInstance reads them back by the same
 * positions, so the two methods must change together. The two enum inputs are integers that
 * SolveInstance casts to IfcDataOriginEnum and IfcTaskDurationEnum. The entityIds list given to
 * the IfcLagTime constructor is passed to setData before the result is output.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
 public class ggCreateIFCLagTime : ggGHComp
 {
  public ggCreateIFCLagTime()
    : base(IGY.GGSetup.Global.NamePrefix + "CreateIFCLagTime",
    "CreateLagTime",
    "ggCreateIFCLagTime",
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
    // The parameter is fetched by its fixed position 1 rather than through index, so this cast
    // holds only while the integer input stays second. The enum names are then handed to
    // SetEnumNamedValues for that parameter.
    Param_Integer p = (Param_Integer)pManager[1];
    ggGHBasic.SetEnumNamedValues(p, rs);
   }
   // 2 lag value
   pManager.AddGenericParameter(
     DALSALIO.Global.InputParams.entryTimeValue.Nickname,
     DALSALIO.Global.InputParams.entryTimeValue.Name,
     DALSALIO.Global.InputParams.entryTimeValue.Description, GH_ParamAccess.item
 );
   // 3 
   rs = Enum.GetNames(typeof(IfcTaskDurationEnum));
   index = pManager.AddIntegerParameter(
     DALSALIO.Global.InputParams.entryPreDefinedType.Nickname,
     DALSALIO.Global.InputParams.entryPreDefinedType.Name,
     DALSALIO.Global.InputParams.entryPreDefinedType.Description + ggGHBasic.GetEnumDescription(rs),
     GH_ParamAccess.item, 0
    );
   {
    Param_Integer p = (Param_Integer)pManager[3];
    ggGHBasic.SetEnumNamedValues(p, rs);
   }
   // Only the name is optional, and it also has an empty default; the other three inputs stay
   // required.
   pManager[0].Optional = true;
  }

  protected override void RegisterOutputParams(GH_OutputParamManager pManager)
  {
   pManager.AddGenericParameter(
    DALSALIO.Global.OutputParams.entryIFCLagTime.Nickname,
    DALSALIO.Global.OutputParams.entryIFCLagTime.Name,
    DALSALIO.Global.OutputParams.entryIFCLagTime.Description, GH_ParamAccess.item
   );

  }

  protected override void SolveInstance(IGH_DataAccess DA)
  {
   base.SolveInstance(DA);

   GH_String xName = new GH_String("");
   DA.GetData(0, ref xName);
   IfcDataOriginEnum xData = IfcDataOriginEnum.NOTDEFINED;
   GH_Integer xEnumIndex = null;
   if (DA.GetData(1, ref xEnumIndex))
   {
    try
    {
     // The integer is cast straight to the enum's underlying value. The parameter default of 1 is
     // what arrives here when nothing is wired in.
     xData = (IfcDataOriginEnum)xEnumIndex.Value;
    }
    catch (Exception)
    {

    }
   }
   GH_IFCDuration xDuration = null; DA.GetData(2, ref xDuration);
   IfcTaskDurationEnum xTaskEnum = IfcTaskDurationEnum.NOTDEFINED;
   if (DA.GetData(3, ref xEnumIndex))
   {
    try
    {
     xTaskEnum = (IfcTaskDurationEnum)xEnumIndex.Value;
    }
    catch (Exception)
    {

    }
   }
   List<int> entityIds = new List<int>();
   var rValue = new IfcLagTime(GHConstants.ifcModel, xName.Value, xData, "", xDuration.Value, xTaskEnum, entityIds);
   setData(entityIds);
   DA.SetData(0, new GH_IFCLagTime(rValue));
  }
  public override Guid ComponentGuid => new Guid("ded70f29-42c8-4f07-8040-bfb3dda64c50");
  protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.qgm;
 }
}
