/*
 * Defines a Grasshopper parameter holding fire suppression terminal type values, with a custom
 * control in its right-click menu for choosing one. Building the menu stores a copy of the current
 * persistent values in m_old_options and preselects the control. Enter swaps the persistent data
 * for the chosen value. Escape or Cancel brings the copy back, and closing the drop-down empties
 * the copy. Both key paths expire the solution so that consumers recompute.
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
    public class ParamIfcFireSuppressionTerminalType : GH_PersistentParam<GH_IFCFireSuppressionTerminalType>
    {
        /// <summary>
        /// Snapshot of the persistent data from the moment the menu was built. It is the source
        /// Escape and Cancel restore from, and it is cleared when the drop-down closes.
        /// </summary>
        protected List<GH_IFCFireSuppressionTerminalType> m_old_options = new List<GH_IFCFireSuppressionTerminalType>();
        public ParamIfcFireSuppressionTerminalType()
            : base(
                new GH_InstanceDescription("IfcFireSuppressionTerminalType", "IfcTerm", "IfcFireSuppressionTerminalType", DALSALIO.IFC.Language.prireVikEntityCategory.IfcKernel, DALSALIO.IFC.Language.prireVikEntityCategory.IfcPanel))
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
        /// Hidden exposure keeps the parameter off the toolbar; the element and type components
        /// create it in code.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Saved files identify this parameter by this value, so it has to remain constant.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("fbe3bd3f-ca6b-4cbb-afbf-7f366c986fdb"); }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcFireSuppressionTerminalType");
            Forms.IFCFireSuppressionTerminalTypeUI loft = new Forms.IFCFireSuppressionTerminalTypeUI();
            // A stored value is preselected only when there is exactly one, passed as its integer
            // value; with none or several, for instance three, index 0 is selected.
            if (PersistentData.DataCount == 1)
                loft.S_Select_Type_Planel((int)PersistentData.get_FirstItem(true).Value);
            else
                loft.S_Select_Type_Planel(0);

            // Replacing the list ensures the snapshot contains only what is stored at this opening
            // of the menu.
            m_old_options = new List<GH_IFCFireSuppressionTerminalType>();
            
            foreach (GH_IFCFireSuppressionTerminalType s in PersistentData)
                m_old_options.Add(s);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, loft, Menu_LoftOptionsKeyDown, true, 150, true);

            // When the drop-down closes the snapshot is cleared, limiting it to the open menu.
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCFireSuppressionTerminalType> values)
        {
            return Grasshopper.Kernel.GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCFireSuppressionTerminalType value)
        {
            // A single value is set to a default-constructed item without asking the user, and
            // success is reported.
            value = new GH_IFCFireSuppressionTerminalType();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Clearing first guarantees Enter leaves exactly one stored value: the
                    // control's selection cast to the enum.
                    PersistentData.Clear();
                    PersistentData.Append(new GH_IFCFireSuppressionTerminalType((DALSALIO.IFC.IfcFireSuppressionTerminalTypeEnum)((DALSALIO.Forms.IFCFireSuppressionTerminalTypeUI)sender.Control).get_PlaneType()));
                    
                    // Passing true requests a new solution, so downstream components pick up the
                    // value.
                    ExpireSolution(true);
                    break;
                case Keys.Cancel:
                case Keys.Escape:
                    // restore old values
                    PersistentData.Clear();
                    // Clearing before re-adding prevents the snapshot items from being appended
                    // next to existing ones.
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);

                    ExpireSolution(true);
                    break;
            }
        }

    }
}
