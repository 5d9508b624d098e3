/*
 * Supports IfcDuctSegmentType with two classes: a Grasshopper component that builds the type and a
 * persistent parameter for picking its enum value. The component mirrors the pipe segment type
 * component: it needs the type enum, a material and a name, wraps a lone IfcMaterialProfile in a
 * new profile set or takes an existing IfcMaterialProfileSet, creates the type in the active
 * database and outputs it as GH_IFCDuctSegmentType. The parameter stores GH_IFCDuctSegmentTypeEnum
 * values and offers a custom menu widget. Building the menu snapshots the current values into
 * m_old_options, Escape restores that snapshot, Enter replaces the values with the widget's
 * choice, and closing the drop-down clears the snapshot.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCDuctSegmentType : ggGuidComp
  {
    public ggCreateIFCDuctSegmentType() : base(ggGlobals.NamePrefix + "IFCDuctSegmentType", "ductType", "Create IfcDuctSegmentType", ggGlobals.Category, ggGlobals.SubCategoryPrefix + "IFC") { }
	public override Grasshopper.Kernel.GH_Exposure Exposure { get { return Grasshopper.Kernel.GH_Exposure.tertiary; } }

    protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
    {
      var type_param = new ParamIfcDuctSegmentType();
      // The Type input uses the ParamIfcDuctSegmentType defined below, seeded with a default enum
      // value so input 0 is never empty.
      type_param.PersistentData.Append(new GH_IFCDuctSegmentTypeEnum());
      pManager.AddParameter(type_param, "Type", "Type", "Type of IfcDuctSegmentType", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddGenericParameter("Material", "Material", "Material as created by gh_AddMaterialLayer component", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddTextParameter("guid", "guid", "guid as created by ggGuid", Grasshopper.Kernel.GH_ParamAccess.item, "");
      pManager.AddTextParameter("Name", "Name", "Name of wall", Grasshopper.Kernel.GH_ParamAccess.item);
      pManager.AddTextParameter("Description", "Description", "Description of wall", Grasshopper.Kernel.GH_ParamAccess.item, "");
      pManager.AddTextParameter("Tag", "Tag", "Tag of wall", Grasshopper.Kernel.GH_ParamAccess.item, "");
      pManager.AddTextParameter("ElementType", "ElementType", "Element type of IfcDuctSegmentType", Grasshopper.Kernel.GH_ParamAccess.item, "");

      // Name (input 3) stays required along with Type and Material.
      pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
    }

    protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("IfcDuctSegmentType", "IfcDuctSegmentType", "IfcDuctSegmentType as created by component", Grasshopper.Kernel.GH_ParamAccess.item);
    }

    protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      GH_IFCDuctSegmentTypeEnum type = new GH_IFCDuctSegmentTypeEnum();

      if (DA.GetData(0, ref type))
      {
        Grasshopper.Kernel.Types.IGH_Goo material = null;
        if (DA.GetData(1, ref material))
        {
          string guid = "";
          string name = "";
          string description = "";
          string tag = "";
          string elementtype = "";

          DA.GetData(2, ref guid);
          if (DA.GetData(3, ref name))
          {
            DA.GetData(4, ref description);
            DA.GetData(5, ref tag);
            DA.GetData(6, ref elementtype);

            List<int> idstouse = new List<int>();

            DALSALIO.IFC.IfcMaterialProfileSet materialSet = null;
            GH_IFCMaterialProfile profile = material as GH_IFCMaterialProfile;
            // A lone profile that already belongs to a set is accepted only when the database
            // release is IFC2x3; under any other release the solve ends with an error and no
            // output.
            if(profile != null)
            {
              DALSALIO.IFC.IfcMaterialProfile materialProfile = profile.Value as DALSALIO.IFC.IfcMaterialProfile;
              if (materialProfile.ProfileSet != null && ggGlobals.ActiveDatabase.Release != DALSALIO.IFC.Schema.IFC2x3)
              {
                AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "IfcMaterial provided is already associated with a product so a Duplicated IFc Material was inserted.");
                return;
              }
              // The wrapping set takes the type's name and description and shares the id list with
              // the type constructor.
              materialSet = new DALSALIO.IFC.IfcMaterialProfileSet(name, materialProfile, idstouse) { Description = description };
            }
            else
            {
              var profileSet = material as GH_IFCMaterialProfileSet;
              if(profileSet == null)
              {
                // Anything other than a profile or a profile set, such as plain geometry, stops
                // the solve with an error.
                AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, "Material provided is not an IFC Material");
                return;
              }
              materialSet = profileSet.Value as DALSALIO.IFC.IfcMaterialProfileSet;
            }

            // The type is made in the active database, then its Guid (from getGuid on input 2's
            // text), description, tag, element type and material set are assigned before output.
            IfcDuctSegmentType ductType = new IfcDuctSegmentType(ggGlobals.ActiveDatabase, name, type.Value, idstouse);
            ductType.Guid = getGuid(guid);
            ductType.Description = description;
            ductType.Tag = tag;
            ductType.ElementType = elementtype;
            ductType.MaterialSelect = materialSet;
            setData(idstouse);
            DA.SetData(0, new GH_IFCDuctSegmentType(ductType));
          }

        }
      }
    }
    /// <summary>
    /// Grasshopper matches saved definitions to this component by this Guid.
    /// </summary>
    public override System.Guid ComponentGuid { get { return new System.Guid("A10B9CBB-00E7-4951-94A5-B5F27CD96959"); } }

    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qfm; } }
  }

  public class ParamIfcDuctSegmentType : Grasshopper.Kernel.GH_PersistentParam<GH_IFCDuctSegmentTypeEnum>
  {
    /// <summary>
    /// Snapshot of the persistent values taken when the custom menu item is built, so Escape can
    /// undo a change made in the widget.
    /// </summary>
    protected List<GH_IFCDuctSegmentTypeEnum> m_old_options = new List<GH_IFCDuctSegmentTypeEnum>();
    public ParamIfcDuctSegmentType() : base(new Grasshopper.Kernel.GH_InstanceDescription("IfcDuctSegmentType", "Type", "IfcDuctSegmentType", ggGlobals.Category, ggGlobals.SubCategoryPrefix)) {  }
    public override System.Guid ComponentGuid { get { return new Guid("7A67E1B8-E5FF-435E-A061-319F26F05425"); } }

    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qet; } }

	/// <summary>
	/// Hidden exposure keeps the parameter off the toolbar; here it serves as the Type input of the
	/// component above.
	/// </summary>
	public override Grasshopper.Kernel.GH_Exposure Exposure { get { return Grasshopper.Kernel.GH_Exposure.hidden; } }

    protected override System.Windows.Forms.ToolStripMenuItem Menu_CustomSingleValueItem()
    {
      System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem("IfcDuctSegmentType");
      var widget = new Forms.IFCDuctSegmentTypeUI();

      // The widget shows the stored value only when there is exactly one; with none or several it
      // starts at 0. The enum is cast to int for the widget.
      if (PersistentData.DataCount == 1)
         widget.SetValue((int)PersistentData.get_FirstItem(true).Value);
      else
          widget.SetValue(0);

      m_old_options = new List<GH_IFCDuctSegmentTypeEnum>();
      // Every current value is copied into the snapshot before the widget can change anything.
      foreach (GH_IFCDuctSegmentTypeEnum loftType in PersistentData) m_old_options.Add(loftType);
      Menu_AppendCustomItem(item.DropDown, widget, Menu_LoftOptionsKeyDown, true, 150, true);

      // Closing the drop-down empties the snapshot; the next menu build takes a fresh one.
      item.DropDownClosed += Menu_LoftOptionsClosed;
      return item;
    }

    protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
    {
      m_old_options.Clear();
    }

    /// <summary>
    /// Plural prompting is refused.
    /// </summary>
    protected override Grasshopper.Kernel.GH_GetterResult Prompt_Plural(ref List<GH_IFCDuctSegmentTypeEnum> values) { return Grasshopper.Kernel.GH_GetterResult.cancel; }
    /// <summary>
    /// Single prompting does not ask the user; it returns a new default enum value and reports
    /// success.
    /// </summary>
    protected override Grasshopper.Kernel.GH_GetterResult Prompt_Singular(ref GH_IFCDuctSegmentTypeEnum value) { value = new GH_IFCDuctSegmentTypeEnum(); return Grasshopper.Kernel.GH_GetterResult.success; }

    protected void Menu_LoftOptionsKeyDown(Grasshopper.GUI.GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
    {
      var key = e.KeyCode;
      // Both Cancel and Escape count as an escape press.
      var escape_press = key == System.Windows.Forms.Keys.Cancel || key == System.Windows.Forms.Keys.Escape;

      if (escape_press)
      {
        // Escape puts back the values from the snapshot taken when the menu was built, then falls
        // through to the ExpireSolution call at the end.
        PersistentData.Clear();
        if (m_old_options != null)
          PersistentData.AppendRange(m_old_options);
      }
      else if (key == System.Windows.Forms.Keys.Enter)
      {
        PersistentData.Clear();
        // Enter keeps exactly one value: the widget's int cast back to IfcDuctSegmentTypeEnum; the
        // solution is then expired so the change is recomputed.
        PersistentData.Append(new GH_IFCDuctSegmentTypeEnum((DALSALIO.IFC.IfcDuctSegmentTypeEnum)((Forms.IFCDuctSegmentTypeUI)sender.Control).GetValue()));
        ExpireSolution(true);
        return;
      }
      else
      {
        // Any other key changes nothing and does not expire the solution.
        return;
      }
      // Reached only after Escape, so the solution recomputes with the restored values.
      ExpireSolution(true);
    }
  }
}
