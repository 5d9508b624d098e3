/*
 * Gives light fixture type values a Grasshopper parameter whose context menu holds a drop-down
 * picker. Building the menu seeds the picker from the stored value and saves a copy of all
 * persistent values. Enter in the picker stores one value built from the picker's integer, and
 * Escape or Cancel restores the saved copy. Either way the solution is expired so that downstream
 * components recompute.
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
    public class ParamIfcLightFixtureType : GH_PersistentParam<GH_IFCLightFixtureType>
    {
        /// <summary>
        /// Filled from PersistentData whenever the menu is built and cleared when the drop-down
        /// closes. Between those two points, Escape can roll back any edit.
        /// </summary>
        protected List<GH_IFCLightFixtureType> m_old_options = new List<GH_IFCLightFixtureType>();

        public ParamIfcLightFixtureType()
            : base(new GH_InstanceDescription("Ifc Light Fixture Type", "LightFixtureType", "Ifc Light Fixture Type", Tab.Grasshopper, SubTab.IFC))
        {
        }

        public override Guid ComponentGuid
        {
            // Saved definitions refer to this parameter by this id, so the id must stay constant.
            get { return new Guid("72EDFB52-A3A9-4F42-82F3-8725F1CF7F13"); }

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
            // The parameter never appears on the toolbar. Components such as
            // ggCreateIFCLightFixtureType create it in their inputs.
            get { return GH_Exposure.hidden; }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("Ifc Light Fixture Type");
            IFCLightFixtureTypeUI ctrl = new IFCLightFixtureTypeUI();
            // For example, one stored value whose enum number is 3 seeds the picker with 3. An
            // empty parameter, or one holding two values, seeds it with 0.
            ctrl.SetData(PersistentData.DataCount == 1 ? (int)PersistentData.get_FirstItem(true).Value : 0);

            m_old_options = new List<GH_IFCLightFixtureType>();
            foreach (GH_IFCLightFixtureType goo in PersistentData)
                m_old_options.Add(goo);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, ctrl, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCLightFixtureType> values)
        {
            // Cancelling the plural prompt means lists cannot be set by prompt. The singular
            // prompt succeeds at once with the default value.
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCLightFixtureType value)
        {
            value = new GH_IFCLightFixtureType();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter clears all stored values before appending the single chosen one, so
                    // the parameter holds exactly one value afterwards.
                    PersistentData.Clear();
                    PersistentData.Append(new GH_IFCLightFixtureType((IfcLightFixtureTypeEnum)((IFCLightFixtureTypeUI)sender.Control).GetData()));
                    ExpireSolution(true);
                    break;
                case Keys.Cancel:
                case Keys.Escape:
                    // Restores the values copied when the menu opened. The null check matters only
                    // if the field was set to null, because the constructor and the menu builder
                    // both assign a list.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
