/*
 * Provides a hidden Grasshopper parameter for actuator type values, which the user edits through a
 * custom control in the parameter's right-click menu. Opening the menu seeds the control from the
 * current value and copies all persistent data into m_old_options. Escape or Cancel in the control
 * puts that copy back. Enter replaces the data with the single value read from the control. Either
 * key then recomputes the solution. Closing the drop-down empties the copy, and prompting for
 * several values is refused.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Grasshopper.GUI;
using Grasshopper.GUI.Base;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using DALSALIO.Forms;
using DALSALIO.IFC;

using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
  public class ParamIfcActuatorType : GH_PersistentParam<GH_IFCActuatorType>
  {
    #region members 
    /// <summary>
    /// Copy of the persistent data taken when the menu opens, so Escape can undo edits made while
    /// it is open; emptied again when the drop-down closes.
    /// </summary>
    protected List<GH_IFCActuatorType> m_old_options = new List<GH_IFCActuatorType>();
    #endregion members

    #region constructors 
    public ParamIfcActuatorType() : base(new GH_InstanceDescription("IfcActuatorType", "T", "IfcActuatorType", Strings.CATEGORY_NAME, Strings.SUBCATEGORY_NAME_GENERIC)) {}
    #endregion constructors 

    public override Guid ComponentGuid
    { get { return new Guid("bf00cafc-181c-480b-9b13-713a7ba253b8"); } }

    protected override System.Drawing.Bitmap Icon
    { get { return Resources.Param_Actuatorenum16; } }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override ToolStripMenuItem Menu_CustomSingleValueItem()
    {
      var menuItem = new ToolStripMenuItem("IfcActuatorType");
      var optionsDisplay = new IFCActuatorTypeUI();
      // The control is seeded from stored data only when exactly one value exists: one item whose
      // value casts to 3 gives AP_LDM(3), while zero or two items give AP_LDM(0).
      if (PersistentData.DataCount == 1) optionsDisplay.AP_LDM((int)PersistentData.get_FirstItem(true).Value);
      else optionsDisplay.AP_LDM(0);

      m_old_options = new List<GH_IFCActuatorType>();

      foreach (var activity in PersistentData)
        m_old_options.Add(activity);

      GH_DocumentObject.Menu_AppendCustomItem(menuItem.DropDown, optionsDisplay, Menu_LoftOptionsKeyDown, true, 150, true);
      menuItem.DropDownClosed += Menu_LoftOptionsClosed;
      return menuItem;
    }

    protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
    {
      m_old_options.Clear();
    }

    protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCActuatorType> values) { return GH_GetterResult.cancel; }
    protected override GH_GetterResult Prompt_Singular(ref GH_IFCActuatorType value)
    {
      value = new GH_IFCActuatorType();
      return GH_GetterResult.accept;
    }

    protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
    {
      Keys k = e.KeyCode;

      switch (k)
      {
        case Keys.Cancel:
        case Keys.Escape:
          // Clearing first makes the restored copy replace the current data instead of being added
          // after it.
          PersistentData.Clear();
          if (m_old_options != null) PersistentData.AppendRange(m_old_options);
          break;

        case Keys.Enter:
          PersistentData.Clear();
          IfcActuatorTypeEnum t = (IfcActuatorTypeEnum)(((IFCActuatorTypeUI)sender.Control).T_NRW());
          PersistentData.Append(new GH_IFCActuatorType(t));
          break;

        default:
          // Any other key returns here and skips ExpireSolution, so ordinary keystrokes in the
          // control trigger no recompute.
          return;
      }

      ExpireSolution(true);
    }
  }
}
