/*
 * Grasshopper component that builds a building-element-proxy type product for the current IFC
 * editor from a predefined type value, one representation map and text attributes. It uses the
 * same input layout and output as the part-type component but checks no schema. It resolves the
 * type's Guid itself: a decodable global id wins, otherwise the Rhino object id of a single-item
 * representation, otherwise a Guid from getGuid. The entity ids collected while constructing the
 * type go to setData before the output is set.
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
  public class ggCreateIFCBuildingElementProxyType : ggGuidComp
  {
    public ggCreateIFCBuildingElementProxyType()
      : base(IFCConsts.classNamePrefix + Key.tln("119,168,136,156,162,126,159,143,162,141,133,156,165,143,156,147,143,161,162,141,98,120,143,163,170,171,131,159,120,156,161,130,156,160,170,161,155,159,130,171,135,125"),
            Key.tln("107,165,162,153,161,141,74,125,170,161,151,141,156,163,162,159,149,143,162,143,159,163,162"),
            Key.tln("119,168,136,156,162,130,106,159,163,135,156,143,141,143,161,154,156,156,141,131,159,120,104,161,131,162,130,170,125,157,133,159,149,162,159,145,170,141,162,176,130,149,125,170,161,155,159,130,171,63,81"),
            PluginInfo.SUBCATEGORY_1,
            IconBasePath + Key.tln("84,88,97,49,71,74,74,57,46,37,37,43")) { }

    public override GH_Exposure Exposure { get { return GH_Exposure.senary; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      ParamIfcBuildingElementProxyType paramElement = new ParamIfcBuildingElementProxyType();
      // The appended persisted default gives input 0 a value when nothing is connected.
      paramElement.PersistentData.Append(new GH_IFCBuildingElementProxyType());
      // SolveInstance reads inputs by position: 0 predefined type, 1 representation map, 2 global
      // id, 3 name, 4 to 6 description, tag and element type.
      int I0 = pManager.AddParameter(paramElement, Key.tln("49,72,81,71,77,98,108,120"), Key.tln("49,83,81"), Key.tln("119,168,136,156,162,130,133,156,165,143,156,147,143,161,162,141,98,120,143,163,170,171,131,159,120,156,161,130,156,160,170,161,155,159,130,171,63,126,171,147,143"), GH_ParamAccess.item);

      int I1 = pManager.AddGenericParameter(Key.tln("97,99,99,143,161,161,131,110,119,168,163,170"),
        Key.tln("81,151,156,156,146,161,156,156,153,101,131,159,120"),
        Key.tln("97,99,99,143,161,161,97,88,81,151,156,156,146,161,156,156,153"), GH_ParamAccess.item);

      int I2 = pManager.AddTextParameter(Key.tln("123,162,163,169,85,82,81,80,88,45"), Key.tln("123,161,99,144,131,144,148,156,49,116"), Key.tln("123,162,163,169,85,82,81,80"), GH_ParamAccess.item, "");

      // The name input has no default and is not optional, so a missing name stops the solve
      // before any entity is created.
      pManager.AddTextParameter(Key.tln("119,168,163,170,83,82,81,80,88,45,81,151,156,156,146,161,156,156,153"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,100,123"), Key.tln("119,168,163,170,83,82,81,80,88,45,81,151,156,156,146,161,156,156,153"), GH_ParamAccess.item);
      pManager.AddTextParameter(Key.tln("119,168,163,170,87,81,78,161,156,156,146,161,156,156,153"), Key.tln("49,83,81"), Key.tln("1,2345618515:11524698292"), GH_ParamAccess.item, "");

      pManager.AddTextParameter(Key.tln("49,85,103,118,108,120"), Key.tln("49,83,81"), Key.tln("49,85,103,118,108,120"), GH_ParamAccess.item, "");
      pManager.AddTextParameter(Key.tln("49,88,97,95"), Key.tln("49,83,81"), Key.tln("97,99,99,143,161,161,135,131,154,163,162,163,168,150"), GH_ParamAccess.item, "");

      // With I2 equal to 2, inputs 2, 4, 5 and 6 become optional and 0, 1 and 3 stay required;
      // these literal indices must follow any change in input order.
      pManager[I2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter(Key.tln("119,168,136,156,162,126,159,143,162,141,111,143,162,159,155,159,130,170,49,71,151,156,156,146,161,156,156,153,101,131,159,120"),
      Key.tln("49,83,81"),
      Key.tln("119,168,136,156,162,126,159,143,162,141,111,143,162,159,155,159,130,170,49,71,151,156,156,146,161,156,156,153,101,131,159,120"),
      GH_ParamAccess.item);
    }

    #region IGH_Component Members

    /// <summary>
    /// Produces an item only when the type, the representation map and the name all arrive.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);


      GH_IFCBuildingElementProxyType guiType = new GH_IFCBuildingElementProxyType();
      bool typeIsValid = DA.GetData(0, ref guiType);

      GH_IFCRepresentationMap guiIfcRepMap = null;
      if (typeIsValid && DA.GetData(1, ref guiIfcRepMap))
      {
        // The representation map is unwrapped before the Guid is resolved because the fallback
        // below inspects its items.
        DALSALIO.IFC.IfcRepresentationMap ifcRepMap = guiIfcRepMap.Value as DALSALIO.IFC.IfcRepresentationMap;

        string globalId = "";
        DA.GetData(2, ref globalId);
        // The global id text is decoded with the IFC Guid encoder, and a result of Guid.Empty
        // switches to the fallback.
        Guid ifcGuid = DALSALIO.IFC.GuidEncoder.Decode(globalId);
        if (ifcGuid == Guid.Empty)
        {
          List<DALSALIO.IFC.IfcRepresentationItem> ifcRepItems = ifcRepMap.MappedRepresentation.Items;

          // Example: a map whose mapped representation holds exactly one item with a Rhino object
          // id gives the type that same Guid. With two items, or one item whose id is Guid.Empty,
          // the Guid comes from getGuid with an empty string.
          if (ifcRepItems.Count == 1 && ifcRepItems[0].RhinoObjectId != Guid.Empty)
          {
            ifcGuid = ifcRepItems[0].RhinoObjectId;
          }
          else
          {
            ifcGuid = getGuid("");
          }
        }

        string name = "";
        string description = "";
        string tag = "";
        string elementType = "";
        // The Guid is resolved before this name check, so it is computed even on solves where no
        // name arrives and nothing is output.
        if (DA.GetData(3, ref name))
        {
          DA.GetData(4, ref description);
          DA.GetData(5, ref tag);
          DA.GetData(6, ref elementType);

          List<int> entityIds = new List<int>();

          DALSALIO.IFC.IfcTypeProduct ifcType = new DALSALIO.IFC.IfcBuildingElementProxyType(ggGlobal.CurrentIFCEditor,
            name,
            guiType.Value,
            entityIds)
            {
              Guid = ifcGuid,
              Description = description,
              Tag = tag,
              ElementType = elementType,
              RepresentationMaps = new List<DALSALIO.IFC.IfcRepresentationMap>() { ifcRepMap },
            };

          // Called after the constructor so that entityIds holds the ids added during
          // construction.
          setData(entityIds);

          // The output wraps the entity as a generic type product.
          DA.SetData(0, new GH_IFCTypeProduct(ifcType));
        }
      }
    }

    public override Guid ComponentGuid
    {
      get
      {
        return new Guid(Key.tlnGuid("84,58,68,63,99,76,88,83,31,71,115,69,88,89,109,59,104,31,60,104,63,56,59,48,104,43,58,66,33,49,58,100,51,82,34,66,95,72,79,53,57,48,30,84,82,68"));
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
