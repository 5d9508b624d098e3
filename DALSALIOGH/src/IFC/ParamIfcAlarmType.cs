/*
 * Provides a hidden Grasshopper parameter for alarm type values, edited through a custom control
 * embedded in its right-click menu. When the menu is built, the control is seeded from the stored
 * value and every stored item is copied into m_old_options. Escape or Cancel restores that copy,
 * Enter stores one value taken from the control, and both then expire the solution. Closing the
 * drop-down clears the copy, and the plural prompt always cancels.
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
  public class ParamIfcAlarmType : GH_PersistentParam<GH_IFCAlarmType>
  {
    #region members 
    /// <summary>
    /// Undo copy of the persistent data, filled when the menu is built and cleared when the
    /// drop-down closes.
    /// </summary>
    protected List<GH_IFCAlarmType> m_old_options = new List<GH_IFCAlarmType>();
    #endregion members

    #region constructors 
    public ParamIfcAlarmType() : base(new GH_InstanceDescription("IfcAlarmType", "T", "IfcAlarmType", Strings.CATEGORY_NAME, Strings.SUBCATEGORY_NAME_GENERIC)) {}
    #endregion constructors 

    public override Guid ComponentGuid
    { get { return new Guid("bf52ba3b-2a1b-412f-bbd2-f695a9840c0d"); } }

    protected override System.Drawing.Bitmap Icon
    { get { return Resources.Param_Actuatorenum16; } }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override ToolStripMenuItem Menu_CustomSingleValueItem()
    {
      var menuItem = new ToolStripMenuItem("IfcAlarmType");
      var optionsDisplay = new IFCAlarmTypeUI();
      // With exactly one stored item its value, cast to int, seeds the control; for example an
      // empty parameter or two stored items both seed it with 0.
      if (PersistentData.DataCount == 1) optionsDisplay.AP_LDM((int)PersistentData.get_FirstItem(true).Value);
      else optionsDisplay.AP_LDM(0);

      m_old_options = new List<GH_IFCAlarmType>();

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

    protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCAlarmType> values) { return GH_GetterResult.cancel; }
    protected override GH_GetterResult Prompt_Singular(ref GH_IFCAlarmType value)
    {
      value = new GH_IFCAlarmType();
      return GH_GetterResult.accept;
    }

    protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
    {
      Keys k = e.KeyCode;

      switch (k)
      {
        case Keys.Cancel:
        case Keys.Escape:
          // Restoring after a clear leaves exactly the items present when the menu opened.
          PersistentData.Clear();
          if (m_old_options != null) PersistentData.AppendRange(m_old_options);
          break;

        case Keys.Enter:
          PersistentData.Clear();
          // The integer from T_NRW is cast directly to the alarm enum and becomes the parameter's
          // only value.
          IfcAlarmTypeEnum t = (IfcAlarmTypeEnum)(((IFCAlarmTypeUI)sender.Control).T_NRW());
          PersistentData.Append(new GH_IFCAlarmType(t));
          break;

        default:
          // Keys other than Cancel, Escape and Enter leave the data alone and skip the recompute
          // below.
          return;
      }

      ExpireSolution(true);
    }
  }
}
