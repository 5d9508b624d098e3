/*
 * Provides a Grasshopper parameter that stores one IfcDuctFittingTypeEnum value, plus a hidden
 * component that turns that value into an IfcDuctFittingType. The parameter's right-click menu
 * hosts a button panel. Building the menu copies the current persistent data into m_old_options.
 * Escape or Cancel puts that copy back, Enter replaces the data with the chosen button's enum, and
 * both then expire the solution. The component reads the enum, one representation map, an optional
 * material and text attributes, builds the type in GHConstants.ifcModel and outputs it wrapped as
 * a GH_IFCTypeProduct.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  public class ParamIfcDuctFittingType : GH_PersistentParam<GH_IFCDuctFittingType>
  {
    /// <summary>
    /// Copy of the persistent data taken each time the menu item is built, so Escape or Cancel can
    /// restore the values in place before editing began.
    /// </summary>
    protected List<GH_IFCDuctFittingType> m_old_options = new List<GH_IFCDuctFittingType>();
    public ParamIfcDuctFittingType() : base(new GH_InstanceDescription("Duct Fitting Type", "DuctFittingType", "Duct Fitting Type", "JALVEDOR", "IFC")) { }
    public override Guid ComponentGuid { get { return new Guid("{1F05A0C4-3B94-4AB9-8877-6D19C7A27B8F}"); } }
    protected override Bitmap Icon { get { return Properties.Resources.cntype1; } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override ToolStripMenuItem Menu_CustomSingleValueItem()
    {
      var item = new ToolStripMenuItem("Duct Fitting Type");
      //Get local access to the UI

      var ui = new Forms.IFCDuctFittingTypeUI();

      //Round up existing stuff properly.

      if (PersistentData.DataCount == 1)
        ui.SetActiveButton((int)PersistentData.get_FirstItem(true).Value);
      else
        ui.SetActiveButton(0);

      // The copy is rebuilt from scratch on every menu build. Just above, a single stored item
      // sets the active button by casting its enum to int, while zero or several items fall back
      // to button 0.
      m_old_options = new List<GH_IFCDuctFittingType>();
      foreach (GH_IFCDuctFittingType ifctype in PersistentData)
        m_old_options.Add(ifctype);

      //And last but not least, add the UI to our menu.
      GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, ui, Menu_LoftOptionsKeyDown, true, 150, true);

      // Closing the drop-down empties the copy, so it lives only while this menu is open.
      item.DropDownClosed += Menu_LoftOptionsClosed;

      return item;
    }
    protected void Menu_LoftOptionsClosed(Object sender, EventArgs e)
    {
      m_old_options.Clear();
    }

    /// <summary>
    /// The multi-value prompt is accepted with the list left as it was.
    /// </summary>
    protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCDuctFittingType> values)
    {
      return GH_GetterResult.accept;
    }

    /// <summary>
    /// The single-value prompt hands back a default-constructed wrapper rather than asking the
    /// user.
    /// </summary>
    protected override GH_GetterResult Prompt_Singular(ref GH_IFCDuctFittingType value)
    {
      value = new GH_IFCDuctFittingType();
      return GH_GetterResult.success;
    }

    /// <summary>
    /// Only Escape, Cancel and Enter change the data. Escape and Cancel clear it and re-append the
    /// copy, and Enter clears it and appends exactly one item.
    /// </summary>
    protected void Menu_LoftOptionsKeyDown(Grasshopper.GUI.GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case System.Windows.Forms.Keys.Cancel:
        case System.Windows.Forms.Keys.Escape:
          {
            PersistentData.Clear();
            if (m_old_options != null)
              PersistentData.AppendRange(m_old_options);
            break;
          }
        case System.Windows.Forms.Keys.Enter:
          {
            PersistentData.Clear();
            var ui = (Forms.IFCDuctFittingTypeUI)sender.Control;
            // The button index is cast straight to IfcDuctFittingTypeEnum, so button N maps to the
            // enum member whose numeric value is N, and the UI's button order must follow the
            // enum.
            PersistentData.Append(new GH_IFCDuctFittingType((IfcDuctFittingTypeEnum)ui.GetActiveButton()));
            break;
          }
        default:
          return;
      }

      // Reached only for the three handled keys. Other keys return earlier, so no recompute is
      // triggered.
      ExpireSolution(true);
    }

  }

  public class ggCreateIFCDuctFittingType : ggGuidComp
  {
  public ggCreateIFCDuctFittingType() : base("gg－Create IFC Duct Fitting Type", "DuctFittingType", "Create IFC Duct Fitting Type.", "JALVEDOR", "IFC")
  {
    Hidden = true;
  }
    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.tertiary;
      }
    }

  protected override void RegisterInputParams(
  GH_InputParamManager pManager)
  {
    ParamIfcDuctFittingType templete1 = new ParamIfcDuctFittingType();
    // Giving the enum input a default item means the component has a type value even with nothing
    // wired in.
    templete1.PersistentData.Append(new GH_IFCDuctFittingType());
    pManager.AddParameter(templete1, "[O]JointType", "JointType", "Ifc Duct Fitting Type Enum Type", GH_ParamAccess.item);
    pManager.AddGenericParameter("[I]RepMaps", "RepMaps", "発形MapsのListに入力可能発形", GH_ParamAccess.item);
    pManager.AddGenericParameter("[I]Material", "Material", "[I]Material", GH_ParamAccess.item);
    pManager.AddTextParameter("[I]GUID", "GUID", "Guid", GH_ParamAccess.item, "");
    pManager.AddTextParameter("[I]Name", "Name", "[I]Name", GH_ParamAccess.item);
    pManager.AddTextParameter("[I]Description", "Description", "Description", GH_ParamAccess.item, "");
    pManager.AddTextParameter("[I]Tag", "Tag", "[I]Tag", GH_ParamAccess.item, "");
    pManager.AddTextParameter("[I]ElementType", "ElementType", "ElementType", GH_ParamAccess.item, "");
    // Inputs 2, 3, 5, 6 and 7 are optional. JointType, RepMaps and Name (0, 1, 4) are required,
    // and SolveInstance stops without output if any of them is missing.
    pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional  = true;
  }

  protected override void RegisterOutputParams(
  GH_OutputParamManager pManager)
  {
    pManager.AddGenericParameter("[O]Product", "TypeProduct", "Duct Fitting Type", GH_ParamAccess.item);
  }

  protected override void SolveInstance(
  IGH_DataAccess DA)
  {
    base.SolveInstance(DA);
    GH_IFCDuctFittingType ghIfcDuctFittingType = new GH_IFCDuctFittingType();
    if (!DA.GetData<GH_IFCDuctFittingType>(0, ref ghIfcDuctFittingType))
      return;
    var ghIfcRepresentationMap = default(GH_IFCRepresentationMap);
    if (!DA.GetData<GH_IFCRepresentationMap>(1, ref ghIfcRepresentationMap))
      return;
    GH_IFCMaterial ghIfcMaterial = null;
    IfcMaterial material = null;
    // When no material is supplied, material stays null and MaterialSelect is set to null.
    if (DA.GetData(2, ref ghIfcMaterial))
      material = (IfcMaterial) ghIfcMaterial.Value;
    var str1 = "";
    var str2 = "";
    var str3 = "";
    var str4 = "";
    var str5 = "";
    // A missing GUID leaves the empty string, which is still passed to getGuid.
    DA.GetData(3, ref str1);
    if (!DA.GetData(4, ref str2))
      return;
    DA.GetData(5, ref str3);
    DA.GetData(6, ref str4);
    DA.GetData(7, ref str5);
    // The same intList is passed to the IfcDuctFittingType constructor and then to setData.
    var intList = new List<int>();
    var representationMaps = new List<IfcRepresentationMap>();
    // The single map from input 1 is wrapped in a one-element list, because RepresentationMaps
    // takes a list.
    representationMaps.Add((IfcRepresentationMap)ghIfcRepresentationMap.Value);

    var ifcTypeProduct = new IfcDuctFittingType(GHConstants.ifcModel, str2, (IfcDuctFittingTypeEnum)ghIfcDuctFittingType.Value, intList)
    {
      Guid = getGuid(str1),
      Description = str3,
      Tag = str4,
      ElementType = str5,
      MaterialSelect = material,
      RepresentationMaps = representationMaps
    };
    var ghIfcTypeProduct = new GH_IFCTypeProduct(ifcTypeProduct);
    setData(intList);
    DA.SetData(0, ghIfcTypeProduct);
  }

  public override Guid ComponentGuid
  {
    get
    {
      return new Guid("{A78F7901-7577-49F7-A41B-46936E0EE97D}");
    }
  }

    protected override Bitmap Icon
    {
      get
      {
        return Properties.Resources.elementtype1;
      }
    }
}
}
