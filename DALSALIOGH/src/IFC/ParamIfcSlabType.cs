/*
 * Holds slab type enum values as a Grasshopper persistent parameter under the subcategory header
 * with a " - Slab" suffix. Its right-click menu embeds a control preset from the stored value and
 * snapshots the existing items. Return swaps the items for the control's choice, and Escape or
 * Cancel returns the snapshot. Both paths expire the solution so that downstream results update.
 */
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using IfcSlabType = DALSALIO.IFC.IfcSlabTypeEnum;
using static DALSALIO.GH.IFC.Headers;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcSlabType : GH_PersistentParam<GH_IFCSlabTypeEnum>
    {
        /// <summary>
        /// Snapshot for Escape/Cancel, rebuilt at each menu build and emptied when the drop-down
        /// closes.
        /// </summary>
        protected List<GH_IFCSlabTypeEnum> m_old_options = new List<GH_IFCSlabTypeEnum>();

        public ParamIfcSlabType() : base(new GH_InstanceDescription("Slab Type", "SlbTy", "Slab Type", CATEGORY_HEADER, string.Concat(SUBCATEGORY_HEADER, " - Slab"))) { }

        public override Guid ComponentGuid => new Guid("94B6AE05-BD7E-473B-9F26-B022C9A4D41B");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("Slab Type");
            var item_handler = new IFCSlabTypeUI();
            // Only a single item can preset the control; zero or several items show entry 0.
            if (PersistentData.DataCount == 1)
            {
                item_handler.UpdateIFCEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                item_handler.UpdateIFCEnum(0);
            }
            m_old_options = new List<GH_IFCSlabTypeEnum>();
            foreach(GH_IFCSlabTypeEnum v in PersistentData)
            {
                m_old_options.Add(v);
            }
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, item_handler, Menu_LoftOptionsKeyDown, true);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }
        protected void  Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }
        /// <summary>
        /// Cancel keeps the "set multiple values" prompt from changing the data.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCSlabTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCSlabTypeEnum value)
        {
            // The single-value prompt always succeeds with FLOOR and asks the user nothing.
            value = new GH_IFCSlabTypeEnum(IfcSlabType.FLOOR);
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    PersistentData.Clear();
                    var ifcEnum = ((IFCSlabTypeUI)sender.Control).GetIFCLoftType();
                    PersistentData.Append(new GH_IFCSlabTypeEnum((IfcSlabType)ifcEnum));
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    // Discards the current items and appends the snapshot, so the values from when
                    // the menu opened come back.
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    return;
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Alt:
                default:
                    return;
            }
        }
    }
}
