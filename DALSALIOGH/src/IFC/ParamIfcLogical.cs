/*
 * Grasshopper parameter that stores IFC logical values typed in through its right-click menu
 * rather than computed. Building the menu snapshots the current persistent data into m_old_options
 * and embeds an IFCLogicalUI control. In that control, Enter replaces the stored data with the
 * chosen value, while Escape or Cancel puts the snapshot back; both expire the solution so
 * downstream components recompute. Closing the drop-down empties the snapshot, so it only holds
 * data while the menu is open.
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
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcLogical : GH_PersistentParam<GH_IFCLogical>
    {
        /// <summary>
        /// Copy of the persistent data taken when the menu is built; it is what Escape and Cancel
        /// restore.
        /// </summary>
        protected List<GH_IFCLogical> m_old_options = new List<GH_IFCLogical>();


        public ParamIfcLogical() : base(new GH_InstanceDescription( "IFC逻辑值", "IFCValLogi", "IFC逻辑值", ggGHConst.ggCATEGORY, ggGHConst.ggSUBCATEGORY + "\\IFC")) { }
        public override Guid ComponentGuid { get { return new Guid("e296aecb-3e48-4b3c-9012-2d43af30555d"); } }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qet;
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        #region right click menu
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem menu_item = new ToolStripMenuItem("定义");
            Forms.IFCLogicalUI options_ui = new Forms.IFCLogicalUI();

            if (this.PersistentDataCount == 1)
            {
                // Only a single stored value seeds the control; with none or several it starts at
                // index 0. The enum value reaches setIndex as its integer.
                options_ui.setIndex((Int32)this.PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                options_ui.setIndex(0);
            }
            // A fresh list for each menu build, so a restore never brings back items from an
            // earlier opening.
            m_old_options = new List<GH_IFCLogical>();
            foreach (GH_IFCLogical option in this.PersistentData)
            {
                m_old_options.Add(option);
            }
            Menu_AppendCustomItem(menu_item.DropDown, options_ui, new GH_MenuCustomControl.KeyDownEventHandler(Menu_LoftOptionsKeyDown), true, 150);
            
            menu_item.DropDownClosed += Menu_LoftOptionsClosed;
            return menu_item;
        }
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            this.m_old_options.Clear();
        }
        #endregion

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCLogical> values)
        {
            // The Set Multiple prompt does nothing, and Set One stores UNKNOWN at once without
            // asking the user.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCLogical value)
        {
            value = new GH_IFCLogical(IfcLogicalEnum.UNKNOWN);
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                case Keys.Cancel:
                    {
                        // Clearing first makes the restored snapshot replace, rather than add to,
                        // whatever Enter stored during this opening.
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
                        // The control reports its choice as an integer, which is cast to
                        // IfcLogicalEnum; the stored data becomes exactly this one value.
                        this.PersistentData.Append(new GH_IFCLogical((IfcLogicalEnum)((Forms.IFCLogicalUI)sender.Control).getLogical()));
                        this.ExpireSolution(true);
                        break;
                    }
            }
        }
    }
}
