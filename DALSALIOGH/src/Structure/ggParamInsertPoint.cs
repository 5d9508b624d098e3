/*
 * Grasshopper parameter that stores InsertPoint choices set through its right-click menu with an
 * InsertPointUI control. Opening the menu loads the control from the single stored value, or from
 * InsertPoint.DEFAULT otherwise, and snapshots the persistent data into m_old_options. In the
 * control, Enter replaces the data with the selected InsertPoint and Escape or Cancel restores the
 * snapshot. Either way the solution expires so that dependent components recompute. Closing the
 * drop-down clears the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Parameters;
using System.Drawing;
using Grasshopper.GUI;
using DALSALIO.Geometry;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using DALSALIO.Structure.Props;

namespace DALSALIO.GH.Structure
{
    public class ggParamInsertPoint : GH_PersistentParam<GH_StructPropInsertPoint>
    {
        /// <summary>
        /// Persistent data as it stood when the menu was built; Escape and Cancel restore from it.
        /// </summary>
        protected List<GH_StructPropInsertPoint> m_old_options = new List<GH_StructPropInsertPoint>();


        public ggParamInsertPoint() : base(new GH_InstanceDescription("相对线形XZ方向", "XZMode", "相对线形XZ方向", ggGHConst.ggCATEGORY, ggGHConst.ggSUBCATEGORY)) { }
        public override Guid ComponentGuid { get { return new Guid("2d1a591e-40a6-4c71-863e-bae8c4eecd3e"); } }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qdt;
            }
        }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        #region right click menu
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu_item = new ToolStripMenuItem("定义");
            Forms.InsertPointUI loft_type_ui = new Forms.InsertPointUI();

            if (this.PersistentDataCount == 1)
            {
                // get_FirstItem(true) skips null entries, and only when exactly one item is stored
                // does it seed the control.
                loft_type_ui.updateUI(this.PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                loft_type_ui.updateUI(InsertPoint.DEFAULT);
            }
            // A fresh list for each opening, so a restore never brings back items from an earlier
            // menu.
            m_old_options = new List<GH_StructPropInsertPoint>();
            foreach (GH_StructPropInsertPoint option in this.PersistentData)
            {
                m_old_options.Add(option);
            }
            // Keystrokes in the embedded control are routed to Menu_LoftOptionsKeyDown, which does
            // all of the committing and reverting.
            Menu_AppendCustomItem(menu_item.DropDown, loft_type_ui, new GH_MenuCustomControl.KeyDownEventHandler(Menu_LoftOptionsKeyDown), true, 150);
            
            menu_item.DropDownClosed += Menu_LoftOptionsClosed;
            return menu_item;
        }
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            this.m_old_options.Clear();
        }
        #endregion

        protected override GH_GetterResult Prompt_Plural(ref List<GH_StructPropInsertPoint> values)
        {
            return GH_GetterResult.cancel;
       }

        protected override GH_GetterResult Prompt_Singular(ref GH_StructPropInsertPoint value)
        {
            // Set One stores DEFAULT without asking, and Set Multiple is cancelled outright.
            value = new GH_StructPropInsertPoint();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                case Keys.Cancel:
                    {
                        // Clearing before restoring makes the snapshot replace anything Enter
                        // stored earlier in the same opening.
                        this.PersistentData.Clear();
                        if (this.m_old_options != null)
                        {
                            PersistentData.AppendRange(this.m_old_options);
                        }
                        this.ExpireSolution(true);
                        break;
                    }
                case Keys.Enter:
                    {
                        this.PersistentData.Clear();
                        // getIndex reads the control's current InsertPoint, and the data becomes
                        // just that one value.
                        this.PersistentData.Append(new GH_StructPropInsertPoint(((Forms.InsertPointUI)sender.Control).getIndex()));
                        this.ExpireSolution(true);
                        break;
                    }
            }
        }
    }

}
