/*
 * Holds shading device type enum values as a Grasshopper persistent parameter with a right-click
 * menu control for choosing one. Building the menu item presets the control from a lone stored
 * value and copies the current items aside. Return stores the control's choice in place of all
 * items, and Escape or Cancel brings back the copy. The solution is expired after either change.
 */
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using IfcSpacingDeviceType = DALSALIO.IFC.IfcShadingDeviceTypeEnum;
using static DALSALIO.GH.IFC.Headers;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcShadingDeviceType : GH_PersistentParam<GH_IFCShadingDeviceType>
    {
        /// <summary>
        /// Items copied when the menu was built, used by Escape/Cancel to restore the previous
        /// state and cleared on drop-down close.
        /// </summary>
        protected List<GH_IFCShadingDeviceType> m_old_options = new List<GH_IFCShadingDeviceType>();

        public ParamIfcShadingDeviceType() : base(new GH_InstanceDescription("Shading Device Type", "ShTy", "Shading Device Type", CATEGORY_HEADER, string.Concat(SUBCATEGORY_HEADER, " - Plate"))) { }

        public override Guid ComponentGuid => new Guid("5B1BC19B-C033-423E-8869-E4DDF540D975");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("Shading Device Type");
            var item_handler = new IFCShadingDeviceTypeUI();
            // Exactly one stored item presets the control; no items or several items leave it at
            // 0.
            if (PersistentData.DataCount == 1)
            {
                item_handler.UpdateIFCEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                item_handler.UpdateIFCEnum(0);
            }
            m_old_options = new List<GH_IFCShadingDeviceType>();
            foreach (GH_IFCShadingDeviceType v in PersistentData)
            {
                m_old_options.Add(v);
            }
            // Key presses in the embedded control go to Menu_LoftOptionsKeyDown, and the final
            // argument closes the menu after handling.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, item_handler, Menu_LoftOptionsKeyDown, true);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }
        protected void  Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCShadingDeviceType> values)
        {
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCShadingDeviceType value)
        {
            // Setting one value through the prompt always succeeds with a default-constructed item
            // and asks the user nothing.
            value = new GH_IFCShadingDeviceType();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Clearing before appending leaves the chosen value as the only item.
                    PersistentData.Clear();
                    var ifcEnum = ((IFCShadingDeviceTypeUI)sender.Control).GetIFCLoftType();
                    PersistentData.Append(new GH_IFCShadingDeviceType((IfcSpacingDeviceType)ifcEnum));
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
                // Modifier and unlisted keys leave the data as it is.
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Alt:
                default:
                    return;
            }
        }
    }
}
