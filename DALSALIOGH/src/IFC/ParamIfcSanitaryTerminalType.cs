/*
 * Holds one IfcSanitaryTerminalType value as a hidden Grasshopper parameter and lets the user pick
 * it from a custom drop-down in the parameter's context menu. When the menu opens, the picker is
 * seeded from the stored value, and the current persistent data is copied into m_old_options.
 * Return then replaces the data with the picked value, while Escape or Cancel puts the copy back.
 * Both paths expire the solution, and closing the drop-down empties the copy.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Rhino;
using Rhino.Collections;
using Rhino.Geometry;
using Rhino.DocObjects;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;

using DALSALIO.IFC;
using DALSALIO.Forms;

#endregion Using directives
namespace DALSALIO.GH.IFC
{
    public class ParamIfcSanitaryTerminalType : GH_PersistentParam<GH_IFCSanitaryTerminalType>
    {
      /// <summary>
      /// Copy of the persistent data taken each time the menu is built. It is read only on Escape
      /// or Cancel and is cleared when the drop-down closes.
      /// </summary>
      protected List<GH_IFCSanitaryTerminalType> m_old_options = new List<GH_IFCSanitaryTerminalType>();

      /// <summary>
      /// Passes the name, nickname and description, then the category and subcategory from
      /// ggHypUtil, to the persistent-parameter base.
      /// </summary>
      public ParamIfcSanitaryTerminalType() : base("IfcSanitaryTerminalType",
                                         "ststpm" , "IfcSanitaryTerminalType",
                                         ggHypUtil.ggHypHIUUI,
                                         ggHypUtil.ggHypHHmPnl)
      {
      }//end constructor
      public override System.Guid ComponentGuid
      { get { return new System.Guid("ac43a43f-cc12-44f1-96b0-c342d891df42"); } }
      protected override System.Drawing.Bitmap Icon
      { get { return DALSALIO.Properties.Resources.sn01; } }
      /// <summary>
      /// Hidden exposure keeps the parameter off the toolbar; the sanitary terminal element
      /// component creates it in code instead.
      /// </summary>
      public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

      protected override ToolStripMenuItem Menu_CustomSingleValueItem()
      {
        ToolStripMenuItem item = new ToolStripMenuItem();
        item.Text = "IfcSanitaryTerminalType";
        IFCSanitaryTerminalTypeUI LoftUI = new IFCSanitaryTerminalTypeUI();
        // The picker shows a single value, so any other count falls back to index 0, e.g. an empty
        // parameter or one holding two items.
        if (PersistentData.DataCount == 1)
        {
          // The stored enum is handed over as its integer, so the picker's indices must follow the
          // enum's order.
          LoftUI.SetValue((int)PersistentData.get_FirstItem(true).Value);
        }
        else
        {
          // previous data got lost; show by default 
          LoftUI.SetValue(0);
        }
        // A separate list is built so that PersistentData.Clear in the key handler does not also
        // empty the copy.
        m_old_options = new List<GH_IFCSanitaryTerminalType>();
        foreach (GH_IFCSanitaryTerminalType option in this.PersistentData)
        {
          m_old_options.Add(option);
        }
        // Every key pressed in the picker goes to Menu_LoftOptionsKeyDown.
        Menu_AppendCustomItem(item.DropDown, LoftUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
        // force closed event when clicked outside dropdown
        item.DropDownClosed += new System.EventHandler(this.Menu_LoftOptionsClosed);
        return item;
      }
      protected void Menu_LoftOptionsClosed(System.Object sender, System.EventArgs e)
      {
        m_old_options.Clear();
      }

      protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCSanitaryTerminalType> values)
      {
        // Prompting for several values is refused.
        return GH_GetterResult.cancel;
      }

      protected override GH_GetterResult Prompt_Singular(ref GH_IFCSanitaryTerminalType value)
      {
        // Single-value prompting asks nothing and returns a default-constructed value.
        value = new GH_IFCSanitaryTerminalType();
        return GH_GetterResult.success;
      }

      protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
      {
        Keys key = e.KeyCode;
        // Keys other than Return, Escape and Cancel return early and leave the data as it is.
        if (key != Keys.Return)
        {
          if (key != Keys.Escape && key != Keys.Cancel)
          {
            return;
          }
        }
        else
        {
          // Return drops all stored items and keeps just the picker's value, cast back to the
          // enum.
          PersistentData.Clear();
          PersistentData.Append(new GH_IFCSanitaryTerminalType((IfcSanitaryTerminalTypeEnum)((IFCSanitaryTerminalTypeUI)sender.Control).GetValue()));
          this.ExpireSolution(true);
          return;
        }
        // Escape or Cancel restores the items copied when the menu opened, e.g. both items of a
        // two-item list.
        PersistentData.Clear();
        if (m_old_options != null)
        {
          PersistentData.AppendRange(m_old_options);
        }
        // Expiring makes downstream components recompute with the restored data.
        this.ExpireSolution(true);
      }
    }//end class

}//end namespace
