/*
 * A hidden Grasshopper parameter for IFC door operation type values, edited through an enum picker
 * embedded in its context menu. Building the menu selects the stored value in the picker and
 * copies the persistent data into m_old_options. Enter in the picker replaces the data with the
 * new choice; Escape or Cancel appends the copy back. Either path expires the solution, and the
 * copy is emptied when the drop-down closes.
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
    public class ParamIfcDoorTypeOperation : GH_PersistentParam<GH_IFCDoorTypeOperation>
    {
        /// <summary>
        /// Values present when the menu opened, kept so Escape or Cancel can put them back.
        /// </summary>
        protected List<GH_IFCDoorTypeOperation> m_old_options = new List<GH_IFCDoorTypeOperation>();
        public ParamIfcDoorTypeOperation() : base(new GH_InstanceDescription
        ("Operation Type", "Operation Type", "Operation Type", "Params", "Primitive") ) {}
        /// <summary>
        /// Saved documents look up this parameter by this GUID, so it must not change for existing
        /// files to resolve it.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("DA28550F-0DC0-48A1-9F38-245FD534ECD8"); } }
        protected override System.Drawing.Bitmap Icon { get { return global::DALSALIO.Properties.Resources.qgk; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(this.Name);
            IFCDoorTypeOperationUI ui = new IFCDoorTypeOperationUI();

            // A single stored value preselects the picker through its integer value; zero or
            // several values leave it on index 0.
            if (this.PersistentData.DataCount == 1) ui.SelectedEnumValue((int)this.PersistentData.get_FirstItem(true).Value);
            else { ui.SelectedEnumValue(0); }

            m_old_options = new List<GH_IFCDoorTypeOperation>();
            foreach (GH_IFCDoorTypeOperation GH_PersistentData in PersistentData)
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCDoorTypeOperation> values)
        {
            // Setting multiple values returns cancel, so none are set.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCDoorTypeOperation value)
        {
            // A single value is set to NOTDEFINED directly, without any prompt.
            value = new GH_IFCDoorTypeOperation(IfcDoorTypeOperationEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    PersistentData.Clear();

                    // The picker's integer becomes the enum by a direct cast; picking index 3, for
                    // instance, stores the member whose value is 3.
                    PersistentData.Append(new GH_IFCDoorTypeOperation((IfcDoorTypeOperationEnum)((IFCDoorTypeOperationUI)sender.Control).GetSelectedEnumValue()));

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
