/*
 * Holds railing type enum values as a Grasshopper persistent parameter under the subcategory
 * header with a " - Railing" suffix. Its right-click menu hosts a control that edits one value.
 * Building the menu records the current items; pressing Return replaces them with the control's
 * choice, and Escape or Cancel reinstates the recorded items. Either way the solution is expired
 * so results refresh.
 */
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using IfcRailingType = DALSALIO.IFC.IfcRailingTypeEnum;
using static DALSALIO.GH.IFC.Headers;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcRailingType : GH_PersistentParam<GH_IFCRailingTypeEnum>
    {
        /// <summary>
        /// Holds the items present when the menu was built, so Escape/Cancel can undo; emptied when
        /// the drop-down closes.
        /// </summary>
        protected List<GH_IFCRailingTypeEnum> m_old_options = new List<GH_IFCRailingTypeEnum>();

        public ParamIfcRailingType() : base(new GH_InstanceDescription("Railing Type", "RlnTy", "Railing Type", CATEGORY_HEADER, string.Concat(SUBCATEGORY_HEADER, " - Railing"))) { }

        public override Guid ComponentGuid => new Guid("3574390C-3055-4DB7-9F4F-CFEE74698380");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("Railing Type");
            var item_handler = new IFCRailingTypeUI();
            // Presetting needs exactly one item, since a single control cannot show several
            // values; otherwise 0 is used.
            if (PersistentData.DataCount == 1)
            {
                item_handler.UpdateIFCEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                item_handler.UpdateIFCEnum(0);
            }
            m_old_options = new List<GH_IFCRailingTypeEnum>();
            foreach (GH_IFCRailingTypeEnum v in PersistentData)
            {
                m_old_options.Add(v);
            }
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, item_handler, Menu_LoftOptionsKeyDown, true);
            // Closing the drop-down discards the snapshot, so it only lives while the menu is
            // open.
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }
        protected void  Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCRailingTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCRailingTypeEnum value)
        {
            // The single-value prompt always succeeds with a default-constructed item, without any
            // dialog.
            value = new GH_IFCRailingTypeEnum();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    PersistentData.Clear();
                    var ifcEnum = ((IFCRailingTypeUI)sender.Control).GetIFCLoftType();
                    PersistentData.Append(new GH_IFCRailingTypeEnum((IfcRailingType)ifcEnum));
                    // Expiring with true recomputes at once, so the new value reaches downstream
                    // components.
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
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
