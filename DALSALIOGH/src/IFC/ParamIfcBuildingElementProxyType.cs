/*
 * A hidden Grasshopper parameter holding IFC building element proxy type values, whose context
 * menu shows an enum picker for setting one persistent value. Building the menu preselects the
 * stored value and copies the current persistent data into m_old_options. Enter in the picker
 * replaces the data with the chosen value, while Escape or Cancel puts the copy back; either key
 * expires the solution so downstream objects recompute. Closing the drop-down empties the copy.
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
    public class ParamIfcBuildingElementProxyType : GH_PersistentParam<GH_IFCBuildingElementProxyType>
    {
        /// <summary>
        /// Copy of the persistent data taken each time the value menu is built, so Escape or Cancel
        /// can restore it; emptied when the drop-down closes.
        /// </summary>
        protected List<GH_IFCBuildingElementProxyType> m_old_options = new List<GH_IFCBuildingElementProxyType>();
        public ParamIfcBuildingElementProxyType() : base(new GH_InstanceDescription
        ("Ifcbuildingelementproxytype", "Ifcbuildingelementproxytype", "Ifcbuildingelementproxytype", "Params", "Primitive" + "/IFC type") ) {}
        /// <summary>
        /// Fixed identifier Grasshopper uses to match this parameter in saved documents; changing
        /// it stops existing files from resolving it.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("D0550FF4-6C75-4F18-898D-71326756DAA8"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qgl; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(this.Name);
            IFCBuildingElementProxyTypeUI ui = new IFCBuildingElementProxyTypeUI();

            // The stored enum is cast to its integer to preselect it; with zero or several stored
            // items the picker starts at 0.
            if (this.PersistentData.DataCount == 1) ui.SelectedEnumValue((int)this.PersistentData.get_FirstItem(true).Value);
            else { ui.SelectedEnumValue(0); }

            m_old_options = new List<GH_IFCBuildingElementProxyType>();
            foreach (GH_IFCBuildingElementProxyType GH_PersistentData in PersistentData)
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCBuildingElementProxyType> values)
        {
            // Setting multiple values from the menu is declined.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCBuildingElementProxyType value)
        {
            // Setting one value assigns NOTDEFINED directly, with no prompt shown.
            value = new GH_IFCBuildingElementProxyType(IfcBuildingElementProxyTypeEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    PersistentData.Clear();

                    // The picker's integer is cast straight back to the enum, so its indices must
                    // equal the enum's numeric values; for example, index 2 becomes the member
                    // whose value is 2.
                    PersistentData.Append(new GH_IFCBuildingElementProxyType((IfcBuildingElementProxyTypeEnum)((IFCBuildingElementProxyTypeUI)sender.Control).GetSelectedEnumValue()));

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
