/*
 * Supplies a Grasshopper input parameter holding IfcActionSourceTypeEnum values. Its right-click
 * menu hosts an IFCActionSourceTypeEnumUI picker instead of prompting in Rhino.
 * Menu_CustomSingleValueItem preselects the current value and snapshots the persistent data into
 * m_old_options. The picker's key handler then replaces the data with the picked value on Enter,
 * or restores the snapshot on Escape. Closing the drop-down empties the snapshot, and each edit
 * expires the solution so downstream components recompute.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcActionSourceTypeEnum : GH_PersistentParam<GH_IFCActionSourceTypeEnum>
    {
        /// <summary>
        /// Copy of the persistent items, retaken each time the menu is built, so a cancelled pick
        /// can put them back.
        /// </summary>
        protected List<GH_IFCActionSourceTypeEnum> m_old_options = new List<GH_IFCActionSourceTypeEnum>();

        public ParamIfcActionSourceTypeEnum() : base(new GH_InstanceDescription("IfcActionSourceTypeEnum", "TypeEnum", "IfcActionSourceTypeEnum", ParamIFCComponent.CategoryName, ParamIFCComponent.ParamsSubCategoryName ))
        { }

        public override Guid ComponentGuid => new Guid("1735AE9B-65DE-4608-941F-06C0C98BB0C8");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;
        /// <summary>
        /// Hidden from the toolbar; ggCreateIFCStructuralLoadCase creates an instance in code as
        /// one of its inputs.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcActionSourceTypeEnum");
            IFCActionSourceTypeEnumUI pui = new IFCActionSourceTypeEnumUI();
            // The picker shows a single selection, so it mirrors stored data only when exactly one
            // item exists; with zero or several items it starts at index 0.
            if (PersistentData.DataCount == 1)
            { pui.SetIndex((int)PersistentData.get_FirstItem(true).Value); }
            else
            {
                pui.SetIndex(0);
            }
            m_old_options = new List<GH_IFCActionSourceTypeEnum>();
            foreach (GH_IFCActionSourceTypeEnum type in PersistentData)
            {
                m_old_options.Add(type);
            }
            // The picker's key presses are routed to Menu_LoftOptionsKeyDown, which is where the
            // persistent data is actually changed.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, pui, new GH_MenuCustomControl.KeyDownEventHandler(Menu_LoftOptionsKeyDown), true, 150, true);
            item.DropDownClosed += new EventHandler(Menu_LoftOptionsClosed);
            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        /// <summary>
        /// Setting several values from Rhino is not offered; returning cancel leaves the data as it
        /// was.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCActionSourceTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// No dialog appears: a default-constructed wrapper is handed back as the chosen value.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCActionSourceTypeEnum value)
        {
            value = new GH_IFCActionSourceTypeEnum();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Cancel):
                case (Keys.Escape):
                    {
                        PersistentData.Clear();
                        break;
                    }
                case (Keys.Enter):
                    {
                        PersistentData.Clear();
                        // The picker returns a plain number, which is cast to the enum before
                        // wrapping, so the stored data ends up as exactly one item.
                        PersistentData.Append(new GH_IFCActionSourceTypeEnum((IfcActionSourceTypeEnum)((IFCActionSourceTypeEnumUI)sender.Control).GetIFCActionSourceTypeEnum()));
                        ExpireSolution(true);
                        return;
                    }
                default:
                    return;
            }
            // Only Escape and Cancel reach this point, through break. For example, if [X] was
            // stored when the menu opened, the data is cleared and X is appended back, leaving
            // [X].
            if (m_old_options != null)
            {
                PersistentData.AppendRange(m_old_options);
            }
            ExpireSolution(true);
        }

    }
}
