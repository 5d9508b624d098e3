/*
 * Defines a Grasshopper parameter holding electric appliance type values, with a custom control in
 * its right-click menu for selecting one. Building the menu copies the current persistent values
 * into m_old_options and preselects the control. Enter in the control replaces the persistent data
 * with the selection. Escape or Cancel restores the copy, and closing the drop-down clears the
 * copy. Either key path expires the solution so that connected components recompute with the new
 * value.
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
    public class ParamIfcElectricApplianceType : GH_PersistentParam<GH_IFCElectricApplianceType>
    {
        /// <summary>
        /// Copy of the persistent data made when the menu is built. Escape and Cancel restore from
        /// it, and it is emptied once the drop-down closes.
        /// </summary>
        protected List<GH_IFCElectricApplianceType> m_old_options = new List<GH_IFCElectricApplianceType>();
        public ParamIfcElectricApplianceType()
            : base(
                new GH_InstanceDescription("IfcElectricApplianceType", "IfcElectApp", "IfcElectricApplianceType", DALSALIO.IFC.Language.prireVikEntityCategory.IfcKernel, DALSALIO.IFC.Language.prireVikEntityCategory.IfcPanel))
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
        /// Hidden exposure keeps the parameter off the toolbar; components create it in code as an
        /// input.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Saved Grasshopper files refer to this parameter by this value, so it must not change.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("177c22aa-d3d0-4d3a-a700-d6bd2c8bb8a1"); }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcElectricApplianceType");
            Forms.IFCElectricApplianceTypeUI loft = new Forms.IFCElectricApplianceTypeUI();
            // The current value is preselected only when exactly one item is stored, using its
            // integer value; an empty or multi-item parameter starts the control at index 0.
            if (PersistentData.DataCount == 1)
                loft.S_Select_Type_Planel((int)PersistentData.get_FirstItem(true).Value);
            else
                loft.S_Select_Type_Planel(0);

            // A new list each time makes the snapshot reflect only the data present at this menu
            // opening.
            m_old_options = new List<GH_IFCElectricApplianceType>();
            
            foreach (GH_IFCElectricApplianceType s in PersistentData)
                m_old_options.Add(s);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, loft, Menu_LoftOptionsKeyDown, true, 150, true);

            // Once the drop-down closes the snapshot is cleared, so it serves only the open menu.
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCElectricApplianceType> values)
        {
            return Grasshopper.Kernel.GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCElectricApplianceType value)
        {
            // The single-value prompt just supplies a default-constructed item and reports
            // success, with no user interaction.
            value = new GH_IFCElectricApplianceType();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Clearing first ensures Enter leaves exactly one stored value: the control's
                    // selection converted to the enum.
                    PersistentData.Clear();
                    PersistentData.Append(new GH_IFCElectricApplianceType((DALSALIO.IFC.IfcElectricApplianceTypeEnum)((DALSALIO.Forms.IFCElectricApplianceTypeUI)sender.Control).get_PlaneType()));
                    
                    // Passing true requests a new solution, so downstream components see the
                    // change.
                    ExpireSolution(true);
                    break;
                case Keys.Cancel:
                case Keys.Escape:
                    // restore old values
                    PersistentData.Clear();
                    // Clearing before re-adding ensures the restored data matches the snapshot
                    // without duplicates.
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);

                    ExpireSolution(true);
                    break;
            }
        }

    }
}
