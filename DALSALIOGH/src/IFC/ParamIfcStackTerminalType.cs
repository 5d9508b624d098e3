/*
 * Provides a hidden Grasshopper parameter that stores an IfcStackTerminalType value chosen through
 * a drop-down picker in its context menu. Building the menu seeds the picker and copies the
 * current persistent data into m_old_options. The picker's key handler then either commits the
 * picked value on Return or restores that copy on Escape or Cancel. In both cases it expires the
 * solution, and the copy is cleared once the drop-down closes.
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
    public class ParamIfcStackTerminalType : GH_PersistentParam<GH_IFCStackTerminalType>
    {
      /// <summary>
      /// Items captured when the menu is built, kept so that Escape or Cancel can undo the edit. It
      /// is emptied on DropDownClosed.
      /// </summary>
      protected List<GH_IFCStackTerminalType> m_old_options = new List<GH_IFCStackTerminalType>();

      /// <summary>
      /// Base arguments are name, nickname, description, and the category and subcategory supplied
      /// by ggHypUtil.
      /// </summary>
      public ParamIfcStackTerminalType() : base("IfcStackTerminalType",
                                         "stpm" , "IfcStackTerminalType",
                                         ggHypUtil.ggHypHIUUI,
                                         ggHypUtil.ggHypHHmPnl)
      {
      }//end constructor
      public override System.Guid ComponentGuid
      { get { return new System.Guid("c94f9d51-647b-48df-98b2-c3c9bf81a63a"); } }
      protected override System.Drawing.Bitmap Icon
      { get { return DALSALIO.Properties.Resources.sn01; } }
      /// <summary>
      /// Not shown on the toolbar; the stack terminal element component adds it to its inputs in
      /// code.
      /// </summary>
      public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

      protected override ToolStripMenuItem Menu_CustomSingleValueItem()
      {
        ToolStripMenuItem item = new ToolStripMenuItem();
        item.Text = "IfcStackTerminalType";
        IFCStackTerminalTypeUI LoftUI = new IFCStackTerminalTypeUI();
        // Only exactly one stored item can be shown. Zero or several items make the picker start
        // at index 0.
        if (PersistentData.DataCount == 1)
        {
          // Casting the enum to int ties the picker's positions to the enum's declaration order.
          LoftUI.SetValue((int)PersistentData.get_FirstItem(true).Value);
        }
        else
        {
          // previous data got lost; show by default 
          LoftUI.SetValue(0);
        }
        // New list each time the menu opens, so a later PersistentData.Clear leaves this copy
        // intact.
        m_old_options = new List<GH_IFCStackTerminalType>();
        foreach (GH_IFCStackTerminalType option in this.PersistentData)
        {
          m_old_options.Add(option);
        }
        // Hooks the key handler to the picker so Return, Escape and Cancel reach
        // Menu_LoftOptionsKeyDown.
        Menu_AppendCustomItem(item.DropDown, LoftUI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
        // force closed event when clicked outside dropdown
        item.DropDownClosed += new System.EventHandler(this.Menu_LoftOptionsClosed);
        return item;
      }
      protected void Menu_LoftOptionsClosed(System.Object sender, System.EventArgs e)
      {
        m_old_options.Clear();
      }

      protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCStackTerminalType> values)
      {
        // Multiple values cannot be prompted for; the result is always cancel.
        return GH_GetterResult.cancel;
      }

      protected override GH_GetterResult Prompt_Singular(ref GH_IFCStackTerminalType value)
      {
        // No dialog is shown; the value is a default-constructed one.
        value = new GH_IFCStackTerminalType();
        return GH_GetterResult.success;
      }

      protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
      {
        Keys key = e.KeyCode;
        // Any key besides Return, Escape or Cancel is ignored.
        if (key != Keys.Return)
        {
          if (key != Keys.Escape && key != Keys.Cancel)
          {
            return;
          }
        }
        else
        {
          // Return commits the picker's integer, cast to IfcStackTerminalTypeEnum, as the only
          // stored item.
          PersistentData.Clear();
          PersistentData.Append(new GH_IFCStackTerminalType((IfcStackTerminalTypeEnum)((IFCStackTerminalTypeUI)sender.Control).GetValue()));
          this.ExpireSolution(true);
          return;
        }
        // Escape or Cancel puts back whatever was copied, e.g. an empty parameter stays empty.
        PersistentData.Clear();
        if (m_old_options != null)
        {
          PersistentData.AppendRange(m_old_options);
        }
        // Triggers a recompute of this parameter and everything downstream.
        this.ExpireSolution(true);
      }
    }//end class

}//end namespace
