/*
 * Assembles a property set named "PipeSegmentCommon" from whichever of eight optional inputs are
 * supplied. Text and status inputs become labelled single values. Three bounded-value inputs are
 * renamed to Slope, Roughness and CrossSectionArea and added as they are. The three numbers become
 * positive length measures. Every constructor and setData share one id list. When no property
 * results, the output is left unset.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DALSALIO.IFC;
using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCPipeSegmentCommonPset : ggGHComp
  {
  public ggCreateIFCPipeSegmentCommonPset() : base("gg－Create IFC PipeSegmentCommonPset", "PipeSegmentPset", "Create IFC PipeSegmentCommonPset.", "JALVEDOR", "IFC")
  {
  }

    public override GH_Exposure Exposure
    {
      get
      {
        // Combining tertiary with the obscure flag places the component in the tertiary group
        // while keeping it less prominent in the toolbar.
        return GH_Exposure.tertiary | GH_Exposure.obscure;
      }
    }

  protected override void RegisterInputParams(
  GH_InputParamManager pManager)
  {
    pManager.AddTextParameter("Reference", "Reference", "Reference string.", GH_ParamAccess.item);
    ParamIfcStatus templete = new ParamIfcStatus();
    // The Status input starts with a default-constructed enum item as persistent data, so it holds
    // a value without a wire.
    templete.PersistentData.Append(new GH_IFCStatusEnum());
    pManager.AddParameter(templete, "Status", "Status", "Ifc Status Enum,NOTKNOWN = 0,PROPOSED = 1,APROVED = 2,EXPERIMENTAL = 3，TYPE = 4,NONOPTIONA = 5", GH_ParamAccess.item);
    pManager.AddGenericParameter("Slope", "Slope", "Slope of the pipe.", GH_ParamAccess.item);
    pManager.AddGenericParameter("Roughness", "Roughness", "Roughness of the inner wall.", GH_ParamAccess.item);
    pManager.AddGenericParameter("CrossSectionArea", "CrossSectionArea", "Cross-Section Area of the pipe.", GH_ParamAccess.item);
    pManager.AddNumberParameter("Length", "Length", "Length of the pipe.", GH_ParamAccess.item);
    pManager.AddNumberParameter("InnerDiameter", "InnerDiameter", "The inner diameter of the pipe.", GH_ParamAccess.item);
    pManager.AddNumberParameter("NominalDiameter", "NominalDiameter", "The nominal diameter of the pipe.", GH_ParamAccess.item);
    // All eight inputs are optional, so each GetData below may leave its variable null, and every
    // property is guarded by a null check.
    pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
  }

  protected override void RegisterOutputParams(
  GH_OutputParamManager pManager)
  {
    pManager.AddGenericParameter("[O]Property", "Property", "Ifc Material Layer.", GH_ParamAccess.item);
  }

  protected override void SolveInstance(
  IGH_DataAccess DA)
  {
    base.SolveInstance(DA);
    GH_String value1 = null;
    DA.GetData<GH_String>(0, ref value1);
    GH_IFCStatusEnum status = null;
    DA.GetData<GH_IFCStatusEnum>(1, ref status);
    var ghIfcPropertyBoundedValue1 = default(GH_IFCPropertyBoundedValue);
    DA.GetData<GH_IFCPropertyBoundedValue>(2, ref ghIfcPropertyBoundedValue1);
    var ghIfcPropertyBoundedValue2 = default(GH_IFCPropertyBoundedValue);
    DA.GetData<GH_IFCPropertyBoundedValue>(3, ref ghIfcPropertyBoundedValue2);
    var ghIfcPropertyBoundedValue3 = default(GH_IFCPropertyBoundedValue);
    DA.GetData<GH_IFCPropertyBoundedValue>(4, ref ghIfcPropertyBoundedValue3);
    GH_Number value2 = null;
    DA.GetData<GH_Number>(5, ref value2);
    GH_Number value3 = null;
    DA.GetData<GH_Number>(6, ref value3);
    GH_Number value4 = null;
    DA.GetData<GH_Number>(7, ref value4);
    var intList = new List<int>();
    var ifcPropertyList = new List<IfcProperty>();
    // Each property is created only when its input was supplied, so the set holds between zero and
    // eight entries.
    if (value1 != null)
      ifcPropertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Reference", "", (IfcValue) new IfcLabel(value1.Value), null, intList));
    // NOTKNOWN counts as absent. Any other status is stored as a label holding the enum member's
    // name, for example "PROPOSED".
    if (status != null && status.Value != IfcStatusEnum.NOTKNOWN)
      ifcPropertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Status", "", (IfcValue) new IfcLabel(status.Value.ToString()), null, intList));
    if (ghIfcPropertyBoundedValue1 != null)
    {
      // The incoming bounded value's Name is assigned on the object itself, replacing whatever
      // name it arrived with by the fixed property name.
      var ifcProperty = ghIfcPropertyBoundedValue1.Value as IfcPropertyBoundedValue;
      ifcProperty.Name = "Slope";
      ifcPropertyList.Add(ifcProperty);
    }
    if (ghIfcPropertyBoundedValue2 != null)
    {
      var ifcProperty = ghIfcPropertyBoundedValue2.Value as IfcPropertyBoundedValue;
      ifcProperty.Name = "Roughness";
      ifcPropertyList.Add(ifcProperty);
    }
    if (ghIfcPropertyBoundedValue3 != null)
    {
      var ifcProperty = ghIfcPropertyBoundedValue3.Value as IfcPropertyBoundedValue;
      ifcProperty.Name = "CrossSectionArea";
      ifcPropertyList.Add(ifcProperty);
    }
    // The numbers are wrapped as IfcPositiveLengthMeasure. Length, InnerDiameter and
    // NominalDiameter all use the same form.
    if (value2 != null)
      ifcPropertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Length", "", (IfcValue) new IfcPositiveLengthMeasure(value2.Value), null, intList));
    if (value3 != null)
      ifcPropertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "InnerDiameter", "", (IfcValue) new IfcPositiveLengthMeasure(value3.Value), null, intList));
    if (value4 != null)
      ifcPropertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "NominalDiameter", "", (IfcValue) new IfcPositiveLengthMeasure(value4.Value), null, intList));
    // With no inputs supplied the list is empty, so the method returns before building a set, and
    // neither setData nor the output is touched.
    if (ifcPropertyList.Count <= 0)
      return;
    // The fixed name "PipeSegmentCommon" and the shared intList go into the set's constructor. The
    // same list then reaches setData.
    var ifcPropertySet = new IfcPropertySet("PipeSegmentCommon", ifcPropertyList, intList);
    var ghIfcPropertySet = new GH_IFCPropertySet(ifcPropertySet);
    setData(intList);
    DA.SetData(0, ghIfcPropertySet);
  }

  public override Guid ComponentGuid
  {
    get
    {
      return new Guid("{7BBF3938-4E54-480C-B2EB-60221095EA5A}");
    }
  }

    protected override Bitmap Icon
    {
      get
      {
        return Properties.Resources.pipeseg;
      }
    }
}
}
