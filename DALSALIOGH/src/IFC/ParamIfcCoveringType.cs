/*
 * A hidden Grasshopper parameter for IFC covering type values whose context menu holds an enum
 * picker for choosing one persistent value. Building the menu selects the currently stored value
 * in the picker and copies the existing persistent data into m_old_options. In the key handler,
 * Enter replaces the data with the picked value and Escape or Cancel restores the copy, each
 * followed by a solution expiry. The copy is emptied once the drop-down closes.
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
    public class ParamIfcCoveringType : GH_PersistentParam<GH_IFCCoveringType>
    {
        /// <summary>
        /// Values copied from persistent data when the menu is built; Escape or Cancel appends them
        /// back.
        /// </summary>
        protected List<GH_IFCCoveringType> m_old_options = new List<GH_IFCCoveringType>();
        public ParamIfcCoveringType() : base(new GH_InstanceDescription
        ("Ifccoveringtype", "Ifccoveringtype", "Ifccolumntype", "Params", "Primitive") ) {}
        /// <summary>
        /// Grasshopper finds this parameter in saved files by this GUID, so editing it breaks those
        /// references.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("D561F165-2B18-41F8-A1A5-0A5CA0CAAFCB"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qet; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(this.Name);
            IFCCoveringTypeUI ui = new IFCCoveringTypeUI();

            // With exactly one stored value its integer preselects the picker; empty or multi-item
            // data selects index 0.
            if (this.PersistentData.DataCount == 1) ui.SelectedEnumValue((int)this.PersistentData.get_FirstItem(true).Value);
            else { ui.SelectedEnumValue(0); }

            m_old_options = new List<GH_IFCCoveringType>();
            foreach (GH_IFCCoveringType GH_PersistentData in PersistentData)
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCCoveringType> values)
        {
            // Requests to set multiple values are refused.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCCoveringType value)
        {
            // A single value is set from the type's parameterless constructor, without any prompt.
            value = new GH_IFCCoveringType();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    PersistentData.Clear();

                    int selectedIndex = ((IFCCoveringTypeUI)sender.Control).GetSelectedEnumValue();

                    // The index is cast directly to the enum, so picker position 1 means the
                    // member whose numeric value is 1.
                    PersistentData.Append(new GH_IFCCoveringType((IfcCoveringTypeEnum)selectedIndex));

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
