/*
 * Creates an IfcTaskType in the shared model from a predefined-type index and up to seven text
 * inputs, and outputs it wrapped in GH_IFCTaskType. SolveInstance casts the index to
 * IfcTaskTypeEnum and builds the type from the name. It then assigns the GUID, the description and
 * the remaining process-type fields as properties after construction.
 */
namespace DALSALIO.GH.IFC
{
 using System.Collections.Generic;
 using System;
 using Grasshopper.Kernel;
 using Grasshopper.Kernel.Parameters;
 using Grasshopper.Kernel.Types;
 using DALSALIO.IFC;

 public class ggCreateIFCTaskType : ggGuidComp
 {
  public ggCreateIFCTaskType() : base(
    IGY.GGSetup.Global.NamePrefix + "CreateIFCTaskType",
    "CreateTaskType",
    "ggCreateIFCTaskType",
    IGY.GGSetup.Global.Category,
    IGY.GGSetup.Global.SubCategoryPrefix + "IFC")
  { }
  public override GH_Exposure Exposure => GH_Exposure.quarternary;

  protected override void RegisterInputParams(GH_InputParamManager pManager)
  {
   var rs = Enum.GetNames(typeof(IfcTaskTypeEnum));
   // 0 predefined type
   var index = pManager.AddIntegerParameter(
     DALSALIO.Global.InputParams.entryType.Nickname,
     DALSALIO.Global.InputParams.entryType.Name,
     DALSALIO.Global.InputParams.entryType.Description + ggGHBasic.GetEnumDescription(rs),
     GH_ParamAccess.item, 13
    );
   {
    // Position 0 is hardcoded, so this cast depends on the integer input being registered first.
    Param_Integer p = (Param_Integer)pManager[0];
    ggGHBasic.SetEnumNamedValues(p, rs);
   }
   // 1 GUID
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryGGUID.Nickname,
     DALSALIO.Global.InputParams.entryGGUID.Name,
     DALSALIO.Global.InputParams.entryGGUID.Description, GH_ParamAccess.item, ""
    );
   // 2 instance name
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
   // 4 process type
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryModStyleNote.Nickname,
     DALSALIO.Global.InputParams.entryModStyleNote.Name,
     DALSALIO.Global.InputParams.entryModStyleNote.Description, GH_ParamAccess.item, ""
    );
   // 5
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryProAttPropPriority.Nickname,
     DALSALIO.Global.InputParams.entryProAttPropPriority.Name,
     DALSALIO.Global.InputParams.entryProAttPropPriority.Description, GH_ParamAccess.item, ""
    );
   // 6
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryProAttPropProbability.Nickname,
     DALSALIO.Global.InputParams.entryProAttPropProbability.Name,
     DALSALIO.Global.InputParams.entryProAttPropProbability.Description, GH_ParamAccess.item, ""
    );
   // 7
   pManager.AddTextParameter(
     DALSALIO.Global.InputParams.entryProAttPropTaskDuration.Nickname,
     DALSALIO.Global.InputParams.entryProAttPropTaskDuration.Name,
     DALSALIO.Global.InputParams.entryProAttPropTaskDuration.Description, GH_ParamAccess.item, ""
    );

   // Only input 0 is required. Inputs 1 and 3 to 7 have empty-string defaults, but the name on
   // input 2 has none, so an unwired name leaves name as the empty string SolveInstance starts it
   // with.
   pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;

  }

  protected override void RegisterOutputParams(GH_OutputParamManager pManager)
  {
   pManager.AddGenericParameter(
    DALSALIO.Global.OutputParams.entryTaskType.Nickname,
    DALSALIO.Global.OutputParams.entryTaskType.Name,
    DALSALIO.Global.OutputParams.entryTaskType.Description, GH_ParamAccess.item
  );
  }

  protected override void SolveInstance(IGH_DataAccess DA)
  {
   base.SolveInstance(DA);

   IfcTaskTypeEnum _type = IfcTaskTypeEnum.NOTDEFINED;
   // The local starts at 13, like the parameter default, but _type stays NOTDEFINED whenever
   // GetData fails. When GetData succeeds, the integer is cast straight to the enum's underlying
   // value.
   int index = 13;
   if (DA.GetData(0, ref index))
   {
    try
    {
     _type = (IfcTaskTypeEnum)index;
    }
    catch (Exception)
    {

    }
   }
   string goid = "";
   string name = "";
   string Description = "";
   string AttTEmperatura_N = "";
   string entryProAttPropPriority = "";
   string entryProAttPropProbability = "";
   string entryProAttPropTaskDuration = "";

   DA.GetData(1, ref goid);
   DA.GetData(2, ref name);
   DA.GetData(3, ref Description);
   DA.GetData(4, ref AttTEmperatura_N);
   DA.GetData(5, ref entryProAttPropPriority);
   DA.GetData(6, ref entryProAttPropProbability);
   DA.GetData(7, ref entryProAttPropTaskDuration);

   List<int> entityIds = new List<int>();
   // _DA_Change refers to the same IGH_DataAccess object as DA, so the output set through it is
   // this component's output 0.
   IGH_DataAccess _DA_Change; _DA_Change = DA;
   // The constructor gets only the model, name and type. Everything else is assigned afterwards,
   // so those assignments must follow it.
   var rValue = new IfcTaskType(GHConstants.ifcModel, name, _type, entityIds);
   // getGuid receives input 1's text, which is empty by default.
   rValue.Guid = getGuid(goid);
   rValue.Description = Description;
   // Input 5 fills Identification and input 6 fills LongDescription.
   ((IfcTypeProcess)rValue).Identifier = entryProAttPropPriority; rValue.LongDescription = entryProAttPropProbability;
   // Values are mapped by position. ProcessType takes input 4, registered with the
   // entryModStyleNote labels, and WorkMethod takes input 7, registered with the
   // entryProAttPropTaskDuration labels. Identifier in the previous statement is set through the
   // IfcTypeProcess view of the object.
   rValue.ProcessType = AttTEmperatura_N; rValue.WorkMethod = entryProAttPropTaskDuration;
   _DA_Change.SetData(0, new GH_IFCTaskType(rValue));
   // The type is output first and the entity ids are recorded after it.
   setData(entityIds);
  }

  public override Guid ComponentGuid => new Guid("ca9e64e4-38c8-4b51-b355-01267a1fda73");
  protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.qfp;
 }
}
