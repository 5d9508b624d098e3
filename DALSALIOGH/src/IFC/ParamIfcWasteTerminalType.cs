/*
 * Stores an IfcWasteTerminalType value in a hidden Grasshopper parameter whose context menu
 * carries a drop-down picker. Opening the menu shows the stored value, or index 0, and copies the
 * persistent data into m_old_options. Return writes the picked value as the only item, while
 * Escape or Cancel writes the copy back. Either way the solution is expired, and closing the
 * drop-down clears the copy.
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
    public class ParamIfcWasteTerminalType : GH_PersistentParam<GH_IFCWasteTerminalType>
    {
      /// <summary>
      /// Snapshot used to undo picker changes on Escape or Cancel. It is refilled on each menu
      /// build and cleared when the drop-down closes.
      /// </summary>
      protected List<GH_IFCWasteTerminalType> m_old_options = new List<GH_IFCWasteTerminalType>();

      /// <summary>
      /// The two trailing arguments give the category and subcategory, taken from ggHypUtil.
      /// </summary>
      public ParamIfcWasteTerminalType() : base("IfcWasteTerminalType",
                                         "wstpm" , "IfcWasteTerminalType",
                                         ggHypUtil.ggHypHIUUI,
                                         ggHypUtil.ggHypHHmPnl)
      {
      }//end constructor
      public override System.Guid ComponentGuid
      { get { return new System.Guid("64f46a30-1a08-4b65-9236-401af53e2d06"); } }
      protected override System.Drawing.Bitmap Icon
      { get { return DALSALIO.Properties.Resources.sn01; } }
      /// <summary>
      /// Hidden from the toolbar; the waste terminal element component instantiates it for one of
      /// its inputs.
      /// </summary>
      public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

      protected override ToolStripMenuItem Menu_CustomSingleValueItem()
      {
        ToolStripMenuItem item = new ToolStripMenuItem();
        item.Text = "IfcWasteTerminalType";
        IFCWasteTerminalTypeUI LoftUI = new IFCWasteTerminalTypeUI();
        // With anything but exactly one item, e.g. none after a reset, the picker defaults to
        // index 0.
        if (PersistentData.DataCount == 1)
        {
          // The enum's integer value selects the picker entry, so both must list the values in the
          // same order.
          LoftUI.SetValue((int)PersistentData.get_FirstItem(true).Value);
        }
        else
        {
          // previous data got lost; show by default 
          LoftUI.SetValue(0);
        }
        // The snapshot is its own list, so clearing PersistentData on Return or Escape does not
        // wipe it.
        m_old_options = new List<GH_IFCWasteTerminalType>();
        foreach (GH_IFCWasteTerminalType option in this.PersistentData)
        {
          m_old_options.Add(option);
        }
        // Keys pressed inside the picker are forwarded to Menu_LoftOptionsKeyDown.
        Menu_AppendCustomItem(item.DropDown, LoftUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
        // force closed event when clicked outside dropdown
        item.DropDownClosed += new System.EventHandler(this.Menu_LoftOptionsClosed);
        return item;
      }
      protected void Menu_LoftOptionsClosed(System.Object sender, System.EventArgs e)
      {
        m_old_options.Clear();
      }

      protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCWasteTerminalType> values)
      {
        // Several values cannot be entered this way; the prompt always cancels.
        return GH_GetterResult.cancel;
      }

      protected override GH_GetterResult Prompt_Singular(ref GH_IFCWasteTerminalType value)
      {
        // The prompt succeeds immediately with a default-constructed value.
        value = new GH_IFCWasteTerminalType();
        return GH_GetterResult.success;
      }

      protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
      {
        Keys key = e.KeyCode;
        // Keys other than Return, Escape and Cancel do nothing.
        if (key != Keys.Return)
        {
          if (key != Keys.Escape && key != Keys.Cancel)
          {
            return;
          }
        }
        else
        {
          // Return keeps only the picked value, converted from the picker's integer to
          // IfcWasteTerminalTypeEnum.
          PersistentData.Clear();
          PersistentData.Append(new GH_IFCWasteTerminalType((IfcWasteTerminalTypeEnum)((IFCWasteTerminalTypeUI)sender.Control).GetValue()));
          this.ExpireSolution(true);
          return;
        }
        // Escape or Cancel rebuilds the data from the snapshot taken when the menu opened.
        PersistentData.Clear();
        if (m_old_options != null)
        {
          PersistentData.AppendRange(m_old_options);
        }
        // Recomputes the solution so downstream components see the restored value.
        this.ExpireSolution(true);
      }
    }//end class

}//end namespace
