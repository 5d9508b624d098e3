/*
 * A hidden Grasshopper parameter for IFC footing type values, with an enum picker in its context
 * menu for choosing one persistent value. When the menu is built, the picker is set from the
 * stored value and the current data is copied into m_old_options. Pressing Enter swaps in the
 * chosen value, Escape or Cancel restores the copied data, and both expire the solution so results
 * recompute. Closing the drop-down clears the copy.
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
    public class ParamIfcFootingType : GH_PersistentParam<GH_IFCFootingType>
    {
        /// <summary>
        /// Holds the persistent data copied at menu build time, restored when the edit is
        /// cancelled.
        /// </summary>
        protected List<GH_IFCFootingType> m_old_options = new List<GH_IFCFootingType>();
        public ParamIfcFootingType() : base(new GH_InstanceDescription
        ("Ifcfootingtype", "Ifcfootingtype", "Ifcfootingtype", "Params", "Primitive" + "/IFC type") ) {}
        /// <summary>
        /// Grasshopper binds saved instances to this GUID, so changing it breaks existing files.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("13D11F96-9B27-4EC4-82BF-2A61FF1E8BF3"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qet; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(this.Name);
            IFCFootingTypeUI ui = new IFCFootingTypeUI();

            // The picker reflects the stored value's integer only when one value is stored;
            // otherwise it starts at index 0.
            if (this.PersistentData.DataCount == 1) ui.SelectedEnumValue((int)this.PersistentData.get_FirstItem(true).Value);
            else { ui.SelectedEnumValue(0); }

            m_old_options = new List<GH_IFCFootingType>();
            foreach (GH_IFCFootingType GH_PersistentData in PersistentData)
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
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCFootingType> values)
        {
            // No multi-value entry: the request is cancelled.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCFootingType value)
        {
            // A single value comes from the type's parameterless constructor, with no prompt.
            value = new GH_IFCFootingType();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    PersistentData.Clear();

                    // The chosen index is cast directly to the enum, so the picker's order has to
                    // match the enum's numeric values.
                    PersistentData.Append(new GH_IFCFootingType((IfcFootingTypeEnum)((IFCFootingTypeUI)sender.Control).GetSelectedEnumValue()));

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
