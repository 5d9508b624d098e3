/*
 * Builds a window type product from an integer predefined-type index and one representation map,
 * and outputs it wrapped as a type product. The index is cast to IfcWindowTypeEnum, and the global
 * id is decoded from text; if that fails, it comes from the map's single representation item or
 * from getGuid. A name must be present before anything is built. The window type is created with
 * NOTDEFINED partitioning and a false flag, then gets its id, texts and the one map through its
 * initializer, and the entity id list passed to its constructor is handed to setData before the
 * output is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Parameters;


using Param_Integer = Grasshopper.Kernel.Parameters.Param_Integer;


namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Hidden component that builds a window type from a predefined type index and one representation
  /// map, using the same id fallback as the proxy type.
  /// </summary>
  public class ggCreateIFCWindowTypeRep : ggGuidComp
  {
    public ggCreateIFCWindowTypeRep()
      : base(IFCConsts.classNamePrefix + Key.tln("119,168,136,156,162,126,159,143,162,141,138,159,156,149,162,166,168,164,172,176,143,130,151,157,159,163,143,162,141,144,150,162,159,163,130,140,155,159"),
            Key.tln("119,143,165,147"),
            Key.tln("119,168,136,156,162,130,119,143,165,143,161,143,162,162,156,161,130,112,149,157,159,170,149,156,162"),
            PluginInfo.SUBCATEGORY_1,
            IconBasePath + Key.tln("84,88,97,49,71,74,74,57,46,37,37,43")) { }

    /// <summary>
    /// Hidden exposure keeps the component off the Grasshopper toolbar, while instances already
    /// placed in documents still load and solve.
    /// </summary>
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // Enum.GetNames returns the names ordered by their underlying values, and this one array
      // feeds both the description text and the coded values so the two lists agree.
      string[] names = Enum.GetNames(typeof(DALSALIO.IFC.IfcWindowTypeEnum));

      // The index maps to the IfcWindowTypeEnum names in order; the names are listed in the
      // description and offered as coded values.
      int I0 = pManager.AddIntegerParameter(Key.tln("49,72,81,71,77,98,108,120"), Key.tln("49,83,81"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,112,169,159,165,159") + ggGHBasic.convertListToText(names), GH_ParamAccess.item, 0);
      // AddIntegerParameter creates a Param_Integer, so this cast yields that parameter rather
      // than null.
      ggGHBasic.FromCodedValues(pManager[I0] as Param_Integer, names);

      // Input 1 is generic and required; whatever is connected is checked only by the cast to a
      // representation map further down.
      pManager.AddGenericParameter(Key.tln("97,99,99,143,161,161,131,110,119,168,163,170"),
        Key.tln("81,151,156,156,146,161,156,156,153,101,131,159,120"),
        Key.tln("97,99,99,143,161,161,97,88,81,151,156,156,146,161,156,156,153"), GH_ParamAccess.item);

      // The empty default means an unconnected id input reaches GuidEncoder.Decode as an empty
      // string.
      pManager.AddTextParameter(Key.tln("123,162,163,169,85,82,81,80,88,45"), Key.tln("123,161,99,144,131,144,148,156,49,116"), Key.tln("123,162,163,169,85,82,81,80"), GH_ParamAccess.item, "");

      // The name has no default and is not made optional, so it decides whether a window type is
      // built at all.
      pManager.AddTextParameter(Key.tln("119,168,163,170,83,82,81,80,88,45,81,151,156,156,146,161,156,156,153"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,100,123"), Key.tln("119,168,163,170,83,82,81,80,88,45,81,151,156,156,146,161,156,156,153"), GH_ParamAccess.item);
      pManager.AddTextParameter(Key.tln("119,168,163,170,87,81,78,161,156,156,146,161,156,156,153"), Key.tln("49,83,81"), Key.tln("1,2345618515:11524698292"), GH_ParamAccess.item, "");

      pManager.AddTextParameter(Key.tln("49,85,103,118,108,120"), Key.tln("49,83,81"), Key.tln("49,85,103,118,108,120"), GH_ParamAccess.item, "");
      pManager.AddTextParameter(Key.tln("49,88,97,95"), Key.tln("49,83,81"), Key.tln("97,99,99,143,161,161,135,131,154,163,162,163,168,150"), GH_ParamAccess.item, "");

      // Index 2 is the global id; together with 4 to 6 it is optional, and index 0 falls back to
      // 0.
      pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter(Key.tln("119,168,136,156,162,126,159,143,162,141,119,143,165,143,161,143,162,162,156,161,71,151,156,156,146,161,156,156,153,101,131,159,120"),
      Key.tln("49,83,81"),
      Key.tln("119,168,136,156,162,126,159,143,162,141,119,143,165,143,161,143,162,162,156,161,71,151,156,156,146,161,156,156,153,101,131,159,120"),
      GH_ParamAccess.item);
    }

    #region IGH_Component Members

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      DALSALIO.IFC.IfcWindowTypeEnum predefEl = default(DALSALIO.IFC.IfcWindowTypeEnum);

      int index = 0;
      // The return value is ignored: if nothing can be read, index keeps 0, which is also the
      // parameter's own default, so 0 is what gets cast.
      DA.GetData(0, ref index);
      try
      {
        // Casting an int to an enum does not throw, so an out-of-range index yields an unnamed
        // enum value instead of the default.
        predefEl = (DALSALIO.IFC.IfcWindowTypeEnum)index;
      }
      catch (Exception) { }

      GH_IFCRepresentationMap guiIfcRepMap = null;
      // Without a representation map the component sets no output and resolves no id.
      if (DA.GetData(1, ref guiIfcRepMap))
      {
        DALSALIO.IFC.IfcRepresentationMap ifcRepMap = guiIfcRepMap.Value as DALSALIO.IFC.IfcRepresentationMap;

        string globalId = "";
        DA.GetData(2, ref globalId);
        // The text is decoded as given; only a result of Guid.Empty sends the solve into the
        // fallbacks below.
        Guid ifcGuid = DALSALIO.IFC.GuidEncoder.Decode(globalId);
        // When no usable id is given, a single representation item with a Rhino object id supplies it;
        // otherwise getGuid makes one.
        if (ifcGuid == Guid.Empty)
        {
          List<DALSALIO.IFC.IfcRepresentationItem> ifcRepItems = ifcRepMap.MappedRepresentation.Items;

          // For example, a map holding one item whose RhinoObjectId is set gives the window type
          // that same id, so rebuilding from the same object keeps it; two items, or one with an
          // empty id, go to getGuid.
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
        // The id is already resolved here, so a missing name still runs the fallback above but
        // leaves the output unset.
        if (DA.GetData(3, ref name))
        {
          DA.GetData(4, ref description);
          DA.GetData(5, ref tag);
          DA.GetData(6, ref elementType);

          List<int> entityIds = new List<int>();

          // The constructor takes the name, predefined type, NOTDEFINED partitioning, a false flag
          // and the entity id list; the initializer then sets Guid and the text fields and gives
          // exactly one representation map.
          DALSALIO.IFC.IfcTypeProduct ifcType = new DALSALIO.IFC.IfcWindowType(ggGlobal.CurrentIFCEditor,
            name,
            predefEl,
            DALSALIO.IFC.IfcWindowTypePartitioningEnum.NOTDEFINED, false,
            entityIds)
            {
              Guid = ifcGuid,
              Description = description,
              Tag = tag,
              ElementType = elementType,
              RepresentationMaps = new List<DALSALIO.IFC.IfcRepresentationMap>() { ifcRepMap },
            };

          // Called only after construction, so it sees whatever entity ids were added to the list
          // while the window type was built.
          setData(entityIds);

          // Wrapped as GH_IFCTypeProduct, the same wrapper the other type components output.
          DA.SetData(0, new GH_IFCTypeProduct(ifcType));
        }
      }
    }

    /// <summary>
    /// Grasshopper matches saved instances to this class by this Guid, so changing it stops
    /// existing files from finding the component.
    /// </summary>
    public override Guid ComponentGuid
    {
      get
      {
        return new Guid(HiddenText.GuidOf("84,58,68,63,99,76,88,83,31,101,122,123,99,97,62,48,116,35,118,114,76,31,95,98,45,105,115,76,109,32,54,109,82,59"));
      }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        // Reuses the quantity component's icon resource.
        return DALSALIO.Properties.Resources.ggCreateIFCWindowTypeQuantities_Icon;
      }
    }

    #endregion

  }

}
