/*
 * A hidden Grasshopper parameter for IFC door type values, set through an enum picker placed in
 * its context menu. Each time the menu is built, the picker is preselected from the stored value
 * and the persistent data is copied into m_old_options. Enter writes the picked value over the old
 * data, Escape or Cancel restores the copy, and both expire the solution so dependents recompute.
 * Closing the drop-down empties the copy.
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
    public class ParamIfcDoorType : GH_PersistentParam<GH_IFCDoorTypeEnum>
    {
        /// <summary>
        /// Copy of the persistent data made when the menu is built, used to undo an edit on Escape
        /// or Cancel.
        /// </summary>
        protected List<GH_IFCDoorTypeEnum> m_old_options = new List<GH_IFCDoorTypeEnum>();
        public ParamIfcDoorType() : base(new GH_InstanceDescription
        ("Ifcdoortype", "Ifcdoortype", "Ifcdoortype", "Params", "Primitive") ) {}
        /// <summary>
        /// Identifies this parameter type in saved documents; altering it breaks the link to
        /// existing files.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("DB22CCC2-A09F-48AF-BCDE-2D1F847F3530"); } }
        protected override System.Drawing.Bitmap Icon { get { return global::DALSALIO.Properties.Resources.qgk; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(this.Name);
            IFCDoorTypeUI ui = new IFCDoorTypeUI();

            // The picker starts on the stored enum's integer when exactly one value exists, and on
            // 0 otherwise.
            if (this.PersistentData.DataCount == 1) ui.SelectedEnumValue((int)this.PersistentData.get_FirstItem(true).Value);
            else { ui.SelectedEnumValue(0); }

            m_old_options = new List<GH_IFCDoorTypeEnum>();
            foreach (GH_IFCDoorTypeEnum GH_PersistentData in PersistentData)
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCDoorTypeEnum> values)
        {
            // Setting several values at once is not offered.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCDoorTypeEnum value)
        {
            // A single-value request stores NOTDEFINED directly, with no prompt shown.
            value = new GH_IFCDoorTypeEnum(IfcDoorTypeEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    PersistentData.Clear();

                    // Casting the picker's integer back to the enum only works while the picker's
                    // indices line up with the enum's numeric values.
                    PersistentData.Append(new GH_IFCDoorTypeEnum((IfcDoorTypeEnum)((IFCDoorTypeUI)sender.Control).GetSelectedEnumValue()));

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
