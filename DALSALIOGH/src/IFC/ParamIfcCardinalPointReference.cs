/*
 * Grasshopper persistent parameter that holds IfcCardinalPointReference values and adds a
 * right-click menu item hosting a custom selector control. When the menu item is built, the
 * control starts at the single stored value, or at BOTLEFT, and the current persistent data is
 * copied into m_old_options. Pressing Enter replaces the stored data with the selected value.
 * Escape or Cancel clears the data and appends the copy back. Closing the drop-down empties the
 * copy. Both key paths then expire the solution so downstream components recompute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;
using Rhino.Collections;


using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcCardinalPointReference : GH_PersistentParam<GH_IFCCardinalPointReference>
    {
        /// <summary>
        /// Copy of the persistent data taken when the menu is built. It is appended back on Escape
        /// or Cancel and cleared when the drop-down closes.
        /// </summary>
        protected List<GH_IFCCardinalPointReference> m_old_options = new List<GH_IFCCardinalPointReference>();

        public ParamIfcCardinalPointReference()
          : base(new GH_InstanceDescription("ParamIfcCardinalPointReference", "ParamIfcCardPoint", "ParamIfcCardinalPointReference", aba.hvy, aba.hwr))
        {

        }
        public override Guid ComponentGuid
        {
            get { return new Guid("2c2ed100-e1f9-45b0-92b1-e518aa99e519"); }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.qet; }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden | GH_Exposure.obscure; }
        }


        protected override System.Windows.Forms.ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new System.Windows.Forms.ToolStripMenuItem("ParamIfcCardinalPointReference");
            var mod_loft_options = new Forms.IFCCardinalPointReferenceUI();

                // The control can show only one value. With no stored value or with several, it
                // starts at BOTLEFT.
                if (PersistentData.DataCount == 1)
                {
                    mod_loft_options.Value = (int)PersistentData.get_FirstItem(true).Value;
                }
                else
                {
                    mod_loft_options.Value = (int)IfcCardinalPointReference.BOTLEFT;
                }


            //keep a record of the old options in case the menu is closed by pressing esc
            m_old_options = new List<GH_IFCCardinalPointReference>();
            foreach (var existing_option in PersistentData)
            {
                m_old_options.Add(existing_option);
            }

            //append the custom control to the menu
            Menu_AppendCustomItem(item.DropDown, mod_loft_options, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += this.Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        /// <summary>
        /// Returns accept and leaves the list untouched, so no plural values are gathered here.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCCardinalPointReference> values)
        {
            return GH_GetterResult.accept;
        }


        /// <summary>
        /// Supplies a newly constructed default value and reports success without asking the user
        /// for anything.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCCardinalPointReference value)
        {
            value = new GH_IFCCardinalPointReference();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(Grasshopper.GUI.GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Enter:
                    {
                        // Clearing first leaves exactly one item, the selected value, after Enter.
                        PersistentData.Clear();

                        // The int-to-enum cast does not check the range, so whatever int the
                        // control reports becomes the stored enum value.
                        int value = ((Forms.IFCCardinalPointReferenceUI)sender.Control).Value;

                        PersistentData.Append(new GH_IFCCardinalPointReference((IfcCardinalPointReference)value));

                        ExpireSolution(true);
                        return;
                    }

                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape:
                    {
                        PersistentData.Clear();
                        break;
                    }

                // Any other key leaves the data as it is and triggers no recompute.
                default:
                    return;
            }

            // On Escape or Cancel, the copy taken when the menu was built is appended back, so the
            // stored data returns to its state before the menu. If the drop-down has already
            // closed, the copy is empty and nothing comes back.
            if (m_old_options != null)
            {
                PersistentData.AppendRange(m_old_options);
            }

            ExpireSolution(true);
        }


    }
}
