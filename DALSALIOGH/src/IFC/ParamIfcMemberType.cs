/*
 * A hidden Grasshopper parameter for IFC member type values, edited through an enum picker placed
 * in its context menu. Building the menu sets the picker from the stored value and copies the
 * persistent data into m_old_options. Enter stores the picked value in place of the old data,
 * while Escape or Cancel restores the copy; both expire the solution so downstream objects
 * recompute. Closing the drop-down empties the copy.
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
    public class ParamIfcMemberType : GH_PersistentParam<GH_IFCMemberTypeEnum>
    {
        /// <summary>
        /// Copy of the persistent data taken when the menu is built, so Escape or Cancel can
        /// restore it.
        /// </summary>
        protected List<GH_IFCMemberTypeEnum> m_old_options = new List<GH_IFCMemberTypeEnum>();
        public ParamIfcMemberType() : base(new GH_InstanceDescription
        ("Ifcmembertype", "Ifcmembertype", "Ifcmembertype", "Params", "Primitive") ) {}
        /// <summary>
        /// Fixed GUID by which saved documents refer to this parameter; changing it orphans
        /// existing instances.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("CDBDCE4E-B361-40C6-998C-ACBD1710FC94"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qet; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(this.Name);
            IFCMemberTypeUI ui = new IFCMemberTypeUI();

            // One stored value preselects the picker via its integer value; with none or several,
            // index 0 is used.
            if (this.PersistentData.DataCount == 1) ui.SelectedEnumValue((int)this.PersistentData.get_FirstItem(true).Value);
            else { ui.SelectedEnumValue(0); }

            m_old_options = new List<GH_IFCMemberTypeEnum>();
            foreach (GH_IFCMemberTypeEnum GH_PersistentData in PersistentData)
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCMemberTypeEnum> values)
        {
            // Multi-value input is declined.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCMemberTypeEnum value)
        {
            // A single value is taken from the type's parameterless constructor, without
            // prompting.
            value = new GH_IFCMemberTypeEnum();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    PersistentData.Clear();

                    // Casting the picker's integer to the enum ties each picker index to the enum
                    // member with that numeric value.
                    PersistentData.Append(new GH_IFCMemberTypeEnum((IfcMemberTypeEnum)((IFCMemberTypeUI)sender.Control).GetSelectedEnumValue()));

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
