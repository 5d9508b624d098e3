/*
 * Defines a Grasshopper parameter holding air terminal type values, with a custom control in its
 * right-click menu for picking one. When the menu is built, the current persistent values are
 * copied into m_old_options and the control is preselected. Pressing Enter in the control replaces
 * the persistent data with the chosen value. Escape or Cancel puts the copy back, and closing the
 * drop-down empties the copy. Both key paths expire the solution so that downstream components
 * recompute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;


namespace DALSALIO.GH.IFC
{
    public class ParamIfcAirTerminalType : GH_PersistentParam<GH_IFCAirTerminalType>
    {
        /// <summary>
        /// Snapshot of the persistent data, taken each time the menu is built. It is the restore
        /// source for Escape and Cancel, and it is emptied when the drop-down closes.
        /// </summary>
        protected List<GH_IFCAirTerminalType> m_old_options = new List<GH_IFCAirTerminalType>();
        public ParamIfcAirTerminalType()
            : base(
                new GH_InstanceDescription("AirTerminalType", "AirTerm", "AirTerminalType", DALSALIO.IFC.Language.prireVikEntityCategory.IfcKernel, DALSALIO.IFC.Language.prireVikEntityCategory.IfcPanel))
        {
        }
        protected override Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources._19;
            }
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar; components create it in code for
        /// their inputs.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Grasshopper identifies this parameter in saved files by this value, so it must stay
        /// fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("8568dbbf-91db-40ca-ba87-c087a9a47f51"); }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("AirTerminalType");
            Forms.IFCAirTerminalTypeUI loft = new Forms.IFCAirTerminalTypeUI();
            // Only a single stored value is shown as the current choice, passed as its integer
            // value; with zero or several values, say two, the control starts at index 0.
            if (PersistentData.DataCount == 1)
                loft.S_Select_Type_Planel((int)PersistentData.get_FirstItem(true).Value);
            else
                loft.S_Select_Type_Planel(0);

            // A fresh list is made so the snapshot holds exactly the items present at this opening
            // of the menu.
            m_old_options = new List<GH_IFCAirTerminalType>();
            
            foreach (GH_IFCAirTerminalType s in PersistentData)
                m_old_options.Add(s);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, loft, Menu_LoftOptionsKeyDown, true, 150, true);

            // Closing the drop-down discards the snapshot, so it only lives while this menu is
            // open.
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            // clear the saved old options after the menu closed
            m_old_options.Clear();
        }

        /// <summary>
        /// Returning cancel refuses setting several values at once.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCAirTerminalType> values)
        {
            return Grasshopper.Kernel.GH_GetterResult.cancel;
        }

        /// <summary>
        /// Setting a single value yields a default-constructed item without asking the user, and
        /// reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCAirTerminalType value)
        {
            value = new GH_IFCAirTerminalType();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Clearing first means Enter always leaves exactly one stored value: the
                    // control's current selection, converted to the enum.
                    PersistentData.Clear();
                    PersistentData.Append(new GH_IFCAirTerminalType((DALSALIO.IFC.IfcAirTerminalTypeEnum)((DALSALIO.Forms.IFCAirTerminalTypeUI)sender.Control).get_PlaneType()));
                    
                    // Passing true requests a new solution, so the new value reaches downstream
                    // components.
                    ExpireSolution(true);
                    break;
                case Keys.Cancel:
                case Keys.Escape:
                    // restore old values
                    PersistentData.Clear();
                    // Clearing before re-adding keeps the restored data from containing the
                    // snapshot items twice.
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);

                    ExpireSolution(true);
                    break;
            }
        }

    }
}
