/*
 * Creates the Grasshopper parameter for Ifc outlet type values, with a drop-down picker in its
 * context menu. Opening the menu copies the current values. Enter then stores the picked value,
 * cast to IfcOutletTypeEnum, and Escape or Cancel restores the copy. Each key expires the solution
 * so that the change reaches downstream components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Grasshopper.GUI.Base;
using Grasshopper.GUI;

using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcOutletType : GH_PersistentParam<GH_IFCOutletType>
    {
        /// <summary>
        /// Backup of the persistent values taken when the menu is built, kept so that Escape can
        /// undo an edit. Closing the drop-down empties it.
        /// </summary>
        protected List<GH_IFCOutletType> m_old_options = new List<GH_IFCOutletType>();

        public ParamIfcOutletType()
            : base(new GH_InstanceDescription("Ifc Outlet Type", "OutletType", "Ifc Outlet Type", Tab.Grasshopper, SubTab.IFC))
        {
        }

        public override Guid ComponentGuid
        {
            // Identity of this parameter in saved definitions. A new id would leave older files
            // unable to load it.
            get { return new Guid("34F78606-FA94-480F-9704-5F627CDE8A13"); }

        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qet;
            }
        }
        public override GH_Exposure Exposure
        {
            // Hidden from the toolbar; ggCreateIFCOutletElement adds this parameter as one of its
            // inputs.
            get { return GH_Exposure.hidden; }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("Ifc Outlet Type");
            IFCOutletTypeUI ctrl = new IFCOutletTypeUI();
            // Seeds the picker with the single stored value's integer. Any other count of stored
            // values, including zero, gives 0.
            ctrl.SetData(PersistentData.DataCount == 1 ? (int)PersistentData.get_FirstItem(true).Value : 0);

            m_old_options = new List<GH_IFCOutletType>();
            foreach (GH_IFCOutletType goo in PersistentData)
                m_old_options.Add(goo);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, ctrl, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCOutletType> values)
        {
            // Refusing the plural prompt stops values from being set as a list this way. The
            // singular prompt returns a default outlet type.
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCOutletType value)
        {
            value = new GH_IFCOutletType();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Replaces all stored values with the picked one and re-solves with
                    // ExpireSolution(true).
                    PersistentData.Clear();
                    PersistentData.Append(new GH_IFCOutletType((IfcOutletTypeEnum)((IFCOutletTypeUI)sender.Control).GetData()));
                    ExpireSolution(true);
                    break;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape and Cancel share this branch: clear the stored values, then append
                    // the copy saved when the menu was built, then re-solve.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
