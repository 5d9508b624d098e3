/*
 * Holds roof type enum values as a Grasshopper persistent parameter under the subcategory header
 * with a " - Roof" suffix. A custom control in the right-click menu is preset from the stored
 * value, and the current items are saved before editing. Return commits the control's choice as
 * the sole item; Escape or Cancel restores what was saved. Each commit or restore expires the
 * solution.
 */
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using IfcRoofType = DALSALIO.IFC.IfcRoofTypeEnum;
using static DALSALIO.GH.IFC.Headers;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcRoofType : GH_PersistentParam<GH_IFCRoofTypeEnum>
    {
        /// <summary>
        /// Saved items restored by Escape/Cancel; replaced on each menu build and cleared when the
        /// drop-down closes.
        /// </summary>
        protected List<GH_IFCRoofTypeEnum> m_old_options = new List<GH_IFCRoofTypeEnum>();

        public ParamIfcRoofType() : base(new GH_InstanceDescription("Roof Type", "RfTy", "Roof Type", CATEGORY_HEADER, string.Concat(SUBCATEGORY_HEADER, " - Roof"))) { }

        public override Guid ComponentGuid => new Guid("5B95F894-F4E5-4063-AB42-E3B91B4F3B83");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("Roof Type");
            var item_handler = new IFCRoofTypeUI();
            // For example, one stored item presets the control from its int value, while two items
            // leave it at 0.
            if (PersistentData.DataCount == 1)
            {
                item_handler.UpdateIFCEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                item_handler.UpdateIFCEnum(0);
            }
            m_old_options = new List<GH_IFCRoofTypeEnum>();
            foreach (GH_IFCRoofTypeEnum v in PersistentData)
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
        /// Cancel turns the "set multiple values" prompt into a no-op.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCRoofTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCRoofTypeEnum value)
        {
            // The single-value prompt needs no input and always yields NOTDEFINED.
            value = new GH_IFCRoofTypeEnum(IfcRoofType.NOTDEFINED);
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    PersistentData.Clear();
                    // The cast is valid because only an IFCRoofTypeUI control is ever attached to
                    // this handler.
                    var ifcEnum = ((IFCRoofTypeUI)sender.Control).GetIFCLoftType();
                    PersistentData.Append(new GH_IFCRoofTypeEnum((IfcRoofType)ifcEnum));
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
