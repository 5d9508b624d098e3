/*
 * Holds pile type enum values as a Grasshopper persistent parameter and edits them through a
 * custom control in the right-click menu. When the menu item is built, the control is preset from
 * the stored value and the current items are copied aside. Return stores the control's choice as
 * the only item, and Escape or Cancel puts the copied items back. Both paths expire the solution.
 */
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using IfcPileType = DALSALIO.IFC.IfcPileTypeEnum;
using static DALSALIO.GH.IFC.Headers;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcPileType : GH_PersistentParam<GH_IFCPileTypeEnum>
    {
        /// <summary>
        /// Copy of the persistent items taken when the menu opens, restored on Escape/Cancel and
        /// cleared once the drop-down closes.
        /// </summary>
        protected List<GH_IFCPileTypeEnum> m_old_options = new List<GH_IFCPileTypeEnum>();

        public ParamIfcPileType() : base(new GH_InstanceDescription("Pile Type", "PlTy", "Pile Type", CATEGORY_HEADER, SUBCATEGORY_HEADER)) { }

        public override Guid ComponentGuid => new Guid("2EA5B998-B9EF-4431-8475-7D8057DB9C16");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("Pile Type");
            var item_handler = new IFCPileTypeUI();
            // With one stored item its enum value, cast to int, selects the control's entry;
            // otherwise the control starts at 0.
            if (PersistentData.DataCount == 1)
            {
                item_handler.UpdateIFCEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                item_handler.UpdateIFCEnum(0);
            }
            // A new list per menu build, so each snapshot reflects only the data present when that
            // menu opened.
            m_old_options = new List<GH_IFCPileTypeEnum>();
            foreach (GH_IFCPileTypeEnum v in PersistentData)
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCPileTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }
        /// <summary>
        /// Setting one value through the prompt always succeeds with a default-constructed item and
        /// never asks the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCPileTypeEnum value)
        {
            value = new GH_IFCPileTypeEnum();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Clearing first means the choice replaces everything, e.g. three stored items
                    // become one.
                    PersistentData.Clear();
                    var ifcEnum = ((IFCPileTypeUI)sender.Control).GetIFCLoftType();
                    PersistentData.Append(new GH_IFCPileTypeEnum((IfcPileType)ifcEnum));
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
