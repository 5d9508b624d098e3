/*
 * Supplies a hidden Grasshopper parameter for space-type enum values whose right-click menu embeds
 * an IFCSpaceTypeUI picker. Opening the menu preselects the stored value and copies the persistent
 * data into m_old_options. In the picker, Return commits the chosen index, while Escape or Cancel
 * restores the copy. Closing the drop-down empties the copy. Prompting for one value returns
 * NOTDEFINED without asking, and prompting for several is declined.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

using DALSALIO.IFC;
using DALSALIO.Forms;

using System.Drawing;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcSpaceType : GH_PersistentParam<GH_IFCSpaceTypeEnum>
    {
        /// <summary>
        /// Copy of the persistent data taken when the menu opens, so Escape can put it back. It
        /// only holds data between the menu opening and the drop-down closing.
        /// </summary>
        protected List<GH_IFCSpaceTypeEnum> m_old_options = new List<GH_IFCSpaceTypeEnum>();

        public ParamIfcSpaceType()
          : base(new GH_InstanceDescription("空间类型", "ST", "空间类型", ssc.gra, ssc.oh + "..."))
        { }

        public override Guid ComponentGuid
        {
            get { return new Guid("D3E2436C-77E9-499F-98EA-29340C5230CC"); }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.qet; }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Windows.Forms.ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            System.Windows.Forms.ToolStripMenuItem itemSV = new System.Windows.Forms.ToolStripMenuItem("空间类型");          

            IFCSpaceTypeUI isv = new IFCSpaceTypeUI();

            // With exactly one stored value, the picker shows it, using the enum's numeric value
            // as the list index. With no values or several, it falls back to index 0.
            if (this.PersistentData.DataCount == 1)
            {
                isv.SetSelectedIndex((int)(this.PersistentData.get_FirstItem(true).Value));
            }
            else
            {
                isv.SetSelectedIndex(0);
            }

            this.m_old_options = new List<GH_IFCSpaceTypeEnum>();
            foreach (GH_IFCSpaceTypeEnum item in this.PersistentData)
            {
                this.m_old_options.Add(item);
            }
            GH_DocumentObject.Menu_AppendCustomItem(itemSV.DropDown, isv, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);

            itemSV.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
            return itemSV;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            this.m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCSpaceTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCSpaceTypeEnum value)
        {
            value = new GH_IFCSpaceTypeEnum(IfcSpaceTypeEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }


        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Return:
                    {
                        this.PersistentData.Clear();
                        // The picker's selected index is cast straight to IfcSpaceTypeEnum, so the
                        // picker's item order must match the enum's numeric order: index 3 becomes
                        // the member whose value is 3.
                        this.PersistentData.Append(new GH_IFCSpaceTypeEnum((IfcSpaceTypeEnum)(sender.Control as IFCSpaceTypeUI).GetSelectedIndex()));
                        this.ExpireSolution(true);
                        return;
                    }
                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape:
                    {
                        this.PersistentData.Clear();
                        break;
                    }
                default:
                    return;
            }
            // The Escape and Cancel paths fall through to here. The data cleared above is rebuilt
            // from the copy, then the solution is expired so downstream components see the
            // restored values.
            if (this.m_old_options != null)
            {
                this.PersistentData.AppendRange(m_old_options);
            }
            this.ExpireSolution(true);
        }       
    }
}
