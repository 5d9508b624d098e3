/*
 * Builds the Grasshopper input parameter that holds an Ifc lamp type value and lets the user
 * choose it from a drop-down control in the parameter's context menu. When the menu is built, the
 * current persistent values are copied into m_old_options. Pressing Enter in the control replaces
 * them with the chosen value, and Escape or Cancel puts the copy back. Both keys then re-solve the
 * document.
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
    public class ParamIfcLampType : GH_PersistentParam<GH_IFCLampType>
    {
        /// <summary>
        /// Copy of the persistent values, refilled each time the menu is built so that Escape can
        /// restore them. It is emptied when the drop-down closes.
        /// </summary>
        protected List<GH_IFCLampType> m_old_options = new List<GH_IFCLampType>();

        public ParamIfcLampType()
            : base(new GH_InstanceDescription("Ifc Lamp Type", "LampType", "Ifc Lamp Type", Tab.Grasshopper, SubTab.IFC))
        {
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed id to find the parameter in saved definitions, so
            // changing it breaks files that already contain the parameter.
            get { return new Guid("9BCB57A6-5951-4DAC-8DF8-19FD79EE8828"); }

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
            // Hidden exposure keeps the parameter off the toolbar, so it is reached through the
            // components that create it.
            get { return GH_Exposure.hidden; }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("Ifc Lamp Type");
            IFCLampTypeUI ctrl = new IFCLampTypeUI();
            // The control shows the stored value's enum number only when exactly one value is
            // stored. With no values, or with two or more, it starts at 0.
            ctrl.SetData(PersistentData.DataCount == 1 ? (int)PersistentData.get_FirstItem(true).Value : 0);

            m_old_options = new List<GH_IFCLampType>();
            foreach (GH_IFCLampType goo in PersistentData)
                m_old_options.Add(goo);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, ctrl, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCLampType> values)
        {
            // Picking several values by prompt is not supported. A single prompt gives a default
            // lamp type without asking.
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCLampType value)
        {
            value = new GH_IFCLampType();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter discards every stored value and keeps one, built by casting the
                    // control's integer to IfcLampTypeEnum. ExpireSolution(true) then recomputes
                    // everything downstream.
                    PersistentData.Clear();
                    PersistentData.Append(new GH_IFCLampType((IfcLampTypeEnum)((IFCLampTypeUI)sender.Control).GetData()));
                    ExpireSolution(true);
                    break;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape or Cancel clears whatever Enter may have stored and appends the copy
                    // taken when the menu was built.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
