/*
 * Grasshopper component that builds a building-element-part type product for the current IFC
 * editor from a predefined type value, one representation map and text attributes. SolveInstance
 * first refuses to run under the IFC2x3 schema. It then reads the inputs by position and
 * constructs the type with the representation map attached. The entity ids gathered during
 * construction go to setData from the ggGuidComp base, and the wrapped type is set as the single
 * output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCBuildingElementPartType : ggGuidComp
  {
    public ggCreateIFCBuildingElementPartType()
      : base(IFCConsts.classNamePrefix + Key.tln("119,168,136,156,162,126,159,143,162,141,133,156,165,143,156,147,143,161,162,141,98,120,143,163,170,171,131,159,120,156,161,131,170,126,157,149,140,134,125"),
            Key.tln("107,165,162,153,161,141,74,125,170,161,151,141,156,163,162,159,149,143,162,143,159,163,162"),
            Key.tln("119,168,136,156,162,130,107,125,170,161,151,142,143,162,143,159,163,162"),
      PluginInfo.SUBCATEGORY_1,
            IconBasePath + Key.tln("84,88,97,49,71,74,74,57,46,37,37,43")) { }

    public override GH_Exposure Exposure { get { return GH_Exposure.senary; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // One persisted default value is appended to the type parameter, so input 0 has a value when
      // nothing is connected.
      ParamIfcBuildingElementPartType paramElement = new ParamIfcBuildingElementPartType();
      paramElement.PersistentData.Append(new GH_IFCBuildingElementPartType());
      // SolveInstance reads inputs purely by position: 0 predefined type, 1 representation map, 2
      // global id, 3 name, 4 to 6 description, tag and element type.
      int I0 = pManager.AddParameter(paramElement, Key.tln("49,72,81,71,77,98,108,120"), Key.tln("49,83,81"), Key.tln("119,168,136,156,162,130,133,156,165,143,156,147,143,161,162,141,98,120,143,163,170,171,131,159,120,156,161,130,170,125,157,149,143,162,143,159,163,162"), GH_ParamAccess.item);

      int I1 = pManager.AddGenericParameter(Key.tln("97,99,99,143,161,161,131,110,119,168,163,170"),
        Key.tln("81,151,156,156,146,161,156,156,153,101,131,159,120"),
        Key.tln("97,99,99,143,161,161,97,88,81,151,156,156,146,161,156,156,153"), GH_ParamAccess.item);

      int I2 = pManager.AddTextParameter(Key.tln("123,162,163,169,85,82,81,80,88,45"), Key.tln("123,161,99,144,131,144,148,156,49,116"), Key.tln("123,162,163,169,85,82,81,80"), GH_ParamAccess.item, "");

      // Input 3 gets no default and is not marked optional, so without a name SolveInstance
      // creates nothing.
      pManager.AddTextParameter(Key.tln("119,168,163,170,83,82,81,80,88,45,81,151,156,156,146,161,156,156,153"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,100,123"), Key.tln("119,168,163,170,83,82,81,80,88,45,81,151,156,156,146,161,156,156,153"), GH_ParamAccess.item);
      pManager.AddTextParameter(Key.tln("119,168,163,170,87,81,78,161,156,156,146,161,156,156,153"), Key.tln("49,83,81"), Key.tln("1,2345618515:11524698292"), GH_ParamAccess.item, "");

      pManager.AddTextParameter(Key.tln("49,85,103,118,108,120"), Key.tln("49,83,81"), Key.tln("49,85,103,118,108,120"), GH_ParamAccess.item, "");
      pManager.AddTextParameter(Key.tln("49,88,97,95"), Key.tln("49,83,81"), Key.tln("97,99,99,143,161,161,135,131,154,163,162,163,168,150"), GH_ParamAccess.item, "");

      // I2 equals 2, so this marks inputs 2, 4, 5 and 6 optional while 0, 1 and 3 stay required.
      // Reordering or adding inputs means updating these literal indices together with the GetData
      // indices.
      pManager[I2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter(Key.tln("119,168,136,156,162,126,159,143,162,141,133,156,165,143,156,147,143,161,162,141,71,151,156,156,146,161,156,156,153,101,131,159,120"),
      Key.tln("49,83,81"),
      Key.tln("119,168,136,156,162,126,159,143,162,141,64,109,81,151,156,156,146,161,156,156,153"),
      GH_ParamAccess.item);
    }

    #region IGH_Component Members

    /// <summary>
    /// An item is produced only when the schema check passes and the type, the representation map
    /// and the name are all read.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      // Under the IFC2x3 schema the part type is rejected with an error message and the solve ends
      // with no output.
      if (ggGlobal.CurrentIFCEditor.Schema == DALSALIO.IFC.Schema.IFC2x3)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Key.tln("98,120,143,163,170,171,131,159,120,156,161,130,170,125,157,149,143,162,143,159,163,162,115,153,162,156,146,157,120,130,141,156,130,166,156,120,42,81,161,156,156,146,161,156,156,153,101,131,159,120,130,149,165,159,87,153,162,70,144,151,153,157,99,130,159"));
        return;
      }

      // Starts from a fresh wrapper so guiType holds an object before GetData fills it.
      GH_IFCBuildingElementPartType guiType = new GH_IFCBuildingElementPartType();
      bool typeIsValid = DA.GetData(0, ref guiType);

      GH_IFCRepresentationMap guiIfcRepMap = null;
      if (typeIsValid && DA.GetData(1, ref guiIfcRepMap))
      {
        string globalId = "";
        string name = "";
        string description = "";
        string tag = "";
        string elementType = "";
        // The global id is optional; when it is not supplied it stays empty and getGuid receives
        // the empty string.
        DA.GetData(2, ref globalId);
        if (DA.GetData(3, ref name))
        {
          DA.GetData(4, ref description);
          DA.GetData(5, ref tag);
          DA.GetData(6, ref elementType);

          List<int> entityIds = new List<int>();

          // The as cast takes the IFC representation map out of its wrapper; it becomes the single
          // entry of RepresentationMaps below.
          DALSALIO.IFC.IfcRepresentationMap ifcRepMap = guiIfcRepMap.Value as DALSALIO.IFC.IfcRepresentationMap;

          // The constructor receives the editor, the name, the predefined type and the shared
          // entityIds list; the remaining properties are assigned by the object initializer right
          // after construction.
          DALSALIO.IFC.IfcTypeProduct ifcType = new DALSALIO.IFC.IfcBuildingElementPartType(ggGlobal.CurrentIFCEditor,
            name,
            guiType.Value,
            entityIds)
            {
              Guid = getGuid(globalId),
              Description = description,
              Tag = tag,
              ElementType = elementType,
              RepresentationMaps = new List<DALSALIO.IFC.IfcRepresentationMap>() { ifcRepMap },
            };

          // Reported only after construction, since the constructor fills entityIds.
          setData(entityIds);

          // The output wraps the entity as a generic type product, not as a part-specific wrapper.
          DA.SetData(0, new GH_IFCTypeProduct(ifcType));
        }
      }
    }

    public override Guid ComponentGuid
    {
      get
      {
        return new Guid(Key.tlnGuid("84,58,68,63,99,76,88,83,31,71,115,69,88,69,109,59,104,31,60,100,58,59,32,36,76,100,49,77,86,76,99,84,44,71,95,82,80,33,25,74,103,87"));
      }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return DALSALIO.Properties.Resources.ggCreateIFCBuildingElementPart;
      }
    }

    #endregion
  }

}
