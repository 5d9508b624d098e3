/*
 * A Grasshopper persistent parameter that stores pipe-fitting predefined-type enum values and lets
 * the user pick one from a right-click menu that hosts an IFCPipeFittingTypeUI panel. When the
 * menu item is built, the panel is seeded from the stored value and the current persistent data is
 * copied into m_old_options. Enter in the panel replaces the data with the panel's choice. Escape
 * or Cancel puts the snapshot back. Closing the drop-down empties the snapshot. Every path that
 * changes the data also expires the solution so downstream components recompute.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;

using System.Windows;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;

using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using Rhino.Runtime;


using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    using Forms = System.Windows.Forms;

    public class ParamIfcPipeFittingType : GH_PersistentParam<GH_IFCPipeFittingTypeEnum>
    {
        /// <summary>
        /// Snapshot of the persistent data, taken each time the menu item is built and appended
        /// back after Escape or Cancel clear the data.
        /// </summary>
        protected List<GH_IFCPipeFittingTypeEnum> m_old_options = new List<GH_IFCPipeFittingTypeEnum>();

        public ParamIfcPipeFittingType() : base(new GH_InstanceDescription("PredefinedType", "PT", "PredefinedType", PluginInfo.Category, PluginInfo.SubCategory)) { }

        public override Guid ComponentGuid { get { return new Guid("e632bc2e-df69-11e4-8493-0ff22c55d0fb"); } }

        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qet; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        protected override Forms.ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            Forms.ToolStripMenuItem item = new Forms.ToolStripMenuItem("PredefinedType");

            IFCPipeFittingTypeUI panel = new IFCPipeFittingTypeUI();
            // The panel shows the stored value only when exactly one value is held; with zero or
            // several values it starts at enum index 0.
            if ((PersistentData.DataCount == 1))
            {
                panel.ReceiveEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                panel.ReceiveEnum(0);
            }

            // A new list is made each time, so an earlier menu session's snapshot is never reused.
            m_old_options = new List<GH_IFCPipeFittingTypeEnum>();
            foreach (GH_IFCPipeFittingTypeEnum item_old in PersistentData)
            {
                m_old_options.Add(item_old);
            }

            // The panel is attached to the item's drop-down with Menu_LoftOptionsKeyDown as its
            // key handler, so key presses inside the panel drive the edits below.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, panel, Menu_LoftOptionsKeyDown, true, 150, true);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            // Runs when the drop-down closes; after this a restore would append nothing.
            m_old_options.Clear();
        }
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCPipeFittingTypeEnum> values)
        {
            // Picking several values interactively is not offered; the prompt always cancels.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCPipeFittingTypeEnum value)
        {
            // A single-value prompt asks the user nothing and always succeeds with a
            // default-constructed enum value.
            value = new GH_IFCPipeFittingTypeEnum();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter commits the panel's choice. Escape and Cancel clear the data and then fall
            // through to the restore below. Any other key returns without touching the data.
            switch (e.KeyCode)
            {
                case Forms.Keys.Escape:
                    {
                        PersistentData.Clear();
                        break;
                    }
                case Forms.Keys.Enter:
                    {
                        PersistentData.Clear();
                        // The sender's control is the panel added in Menu_CustomSingleValueItem;
                        // its integer from GetEnum is cast back to IfcPipeFittingTypeEnum.
                        PersistentData.Append(new GH_IFCPipeFittingTypeEnum((IfcPipeFittingTypeEnum)((IFCPipeFittingTypeUI)sender.Control).GetEnum()));
                        ExpireSolution(true);
                        // Returning here skips the snapshot restore, so the new choice stays as
                        // the only value.
                        return;
                    }
                case Forms.Keys.Cancel:
                    {
                        PersistentData.Clear();
                        break;
                    }
                default:
                    return;
            }

            // Restores what was stored when the menu opened, so Escape and Cancel leave the data
            // as it was before the session.
            if ((m_old_options != null))
            {
                PersistentData.AppendRange(m_old_options);
            }

            ExpireSolution(true);
        }

    }
}
