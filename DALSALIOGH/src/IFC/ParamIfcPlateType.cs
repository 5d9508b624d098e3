/*
 * Holds plate type enum values as a Grasshopper persistent parameter, listed under the subcategory
 * header with a " - Plate" suffix. Its right-click menu embeds a control preset from the stored
 * value. A snapshot of the current items is taken as the menu is built. Return writes the
 * control's choice as the only item, and Escape or Cancel restores the snapshot, after which the
 * solution is expired.
 */
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using IfcPlateType = DALSALIO.IFC.IfcPlateTypeEnum;
using static DALSALIO.GH.IFC.Headers;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcPlateType : GH_PersistentParam<GH_IFCPlateTypeEnum>
    {
        protected List<GH_IFCPlateTypeEnum> m_old_options = new List<GH_IFCPlateTypeEnum>();

        public ParamIfcPlateType() : base(new GH_InstanceDescription("Plate Type", "PlTy", "Plate Type", CATEGORY_HEADER, string.Concat(SUBCATEGORY_HEADER, " - Plate"))) { }

        public override Guid ComponentGuid => new Guid("5B190AFF-00B2-47B9-A097-F92EFC255221");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("Plate Type");
            var item_handler = new IFCPlateTypeUI();
            // Only a single stored item presets the control; an empty or multi-item parameter
            // shows entry 0.
            if (PersistentData.DataCount == 1)
            {
                item_handler.UpdateIFCEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                item_handler.UpdateIFCEnum(0);
            }
            m_old_options = new List<GH_IFCPlateTypeEnum>();
            foreach(GH_IFCPlateTypeEnum v in PersistentData)
            {
                m_old_options.Add(v);
            }
            // The final argument asks the menu to close after the control handles a key.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, item_handler, Menu_LoftOptionsKeyDown, true);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }
        protected void  Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }
        /// <summary>
        /// Cancel means the "set multiple values" prompt never changes the data.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCPlateTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCPlateTypeEnum value)
        {
            // The single-value prompt skips user input and always yields SHEET.
            value = new GH_IFCPlateTypeEnum(IfcPlateType.SHEET);
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    PersistentData.Clear();
                    var ifcEnum = ((IFCPlateTypeUI)sender.Control).GetIFCLoftType();
                    PersistentData.Append(new GH_IFCPlateTypeEnum((IfcPlateType)ifcEnum));
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape and Cancel both rebuild the data from the snapshot taken when the
                    // menu was created.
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
