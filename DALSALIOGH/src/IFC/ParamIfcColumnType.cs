/*
 * A hidden Grasshopper parameter for IFC column type values that lets the user set one persistent
 * value through an enum picker in its context menu. When the menu is built, the picker is
 * preselected from the stored value and the current persistent data is copied into m_old_options.
 * Pressing Enter stores the picked value in place of the old data; Escape or Cancel restores the
 * copy. Either key expires the solution, and closing the drop-down clears the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.GUI;

using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcColumnType : GH_PersistentParam<GH_IFCColumnTypeEnum>
    {
        /// <summary>
        /// Holds the values present when the menu opened, so a cancelled edit can restore them.
        /// </summary>
        protected List<GH_IFCColumnTypeEnum> m_old_options = new List<GH_IFCColumnTypeEnum>();
        public ParamIfcColumnType() : base(new GH_InstanceDescription
        ("Ifccolumntype", "Ifccolumntype", "Ifccolumntype", "Params", "Primitive") ) {}
        /// <summary>
        /// Saved documents refer to this parameter by this GUID, so it must stay unchanged for old
        /// files to load it.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("66B8EBF4-DFCB-45D5-8AFE-C37D95C75002"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qet; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(this.Name);
            IFCColumnTypeUI ui = new IFCColumnTypeUI();

            // Only a single stored item is reflected in the picker, through its enum's integer
            // value; otherwise index 0 is selected.
            if (this.PersistentData.DataCount == 1) ui.SelectedEnumValue((int)this.PersistentData.get_FirstItem(true).Value);
            else { ui.SelectedEnumValue(0); }

            m_old_options = new List<GH_IFCColumnTypeEnum>();
            foreach (GH_IFCColumnTypeEnum GH_PersistentData in PersistentData)
            {
                m_old_options.Add(GH_PersistentData);
            }

            GH_DocumentObject.Menu_AppendCustomItem(menu.DropDown, ui, Menu_LoftOptionsKeyDown, true, 150, true);
            menu.DropDownClosed += new EventHandler(Menu_LoftOptionsClosed);
            return menu;
        }
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCColumnTypeEnum> values)
        {
            // Returning cancel declines any request to set several values.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCColumnTypeEnum value)
        {
            // Setting a single value stores COLUMN directly, without asking the user.
            value = new GH_IFCColumnTypeEnum(IfcColumnTypeEnum.COLUMN);
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    PersistentData.Clear();

                    // The enum is rebuilt by casting the picker's integer, which assumes the
                    // picker's order matches the enum's numeric values.
                    PersistentData.Append(new GH_IFCColumnTypeEnum((IfcColumnTypeEnum)((IFCColumnTypeUI)sender.Control).GetSelectedEnumValue()));

                    ExpireSolution(true);
                    break;
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null) PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
