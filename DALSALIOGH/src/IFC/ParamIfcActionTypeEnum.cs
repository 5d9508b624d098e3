/*
 * Supplies a hidden Grasshopper parameter for IfcActionTypeEnum values, edited through an
 * IFCActionTypeEnumUI control embedded in the parameter's context menu. When the menu is built,
 * the current value seeds the control and every persistent item is copied into m_old_options.
 * Pressing Enter in the control stores only the chosen value, while Escape or Cancel restores the
 * copy. The copy is emptied when the drop-down closes, and every change triggers ExpireSolution so
 * dependents re-solve.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcActionTypeEnum : GH_PersistentParam<GH_IFCActionTypeEnum>
    {
        /// <summary>
        /// Snapshot of the persistent data at menu-build time, read back by the key handler when
        /// the user cancels.
        /// </summary>
        protected List<GH_IFCActionTypeEnum> m_old_options = new List<GH_IFCActionTypeEnum>();

        public ParamIfcActionTypeEnum() : base(new GH_InstanceDescription("IfcActionSourceTypeEnum", "TypeEnum", "IfcActionSourceTypeEnum", ParamIFCComponent.CategoryName, ParamIFCComponent.ParamsSubCategoryName))
        { }

        public override Guid ComponentGuid => new Guid("ECD2515A-C22F-48bf-B570-283FDD90CA32");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;
        /// <summary>
        /// Not placed on the toolbar; ggCreateIFCStructuralLoadCase builds one in code and seeds it
        /// with a default value.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcActionTypeEnum");
            IFCActionTypeEnumUI pui = new IFCActionTypeEnumUI();
            // Only a single stored item can be shown as the selection; an empty or multi-item
            // parameter opens the control at index 0.
            if (PersistentData.DataCount == 1)
            { pui.SetIndex((int)PersistentData.get_FirstItem(true).Value); }
            else
            {
                pui.SetIndex(0);
            }
            m_old_options = new List<GH_IFCActionTypeEnum>();
            foreach (GH_IFCActionTypeEnum type in PersistentData)
            {
                m_old_options.Add(type);
            }
            // Key presses inside the embedded control go to Menu_LoftOptionsKeyDown, the only
            // place the data is rewritten.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, pui, new GH_MenuCustomControl.KeyDownEventHandler(Menu_LoftOptionsKeyDown), true, 150, true);
            item.DropDownClosed += new EventHandler(Menu_LoftOptionsClosed);
            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        { 
            m_old_options.Clear();
        }

        /// <summary>
        /// The plural Rhino prompt is refused outright, so the persistent data is untouched.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCActionTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns a default-constructed value with success rather than asking the user anything.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCActionTypeEnum value)
        {
            value = new GH_IFCActionTypeEnum();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case (Keys.Cancel):
                case (Keys.Escape):
                    {
                        PersistentData.Clear();
                        break;
                    }
                case (Keys.Enter):
                    { 
                        PersistentData.Clear();
                        // The control's result is cast to IfcActionTypeEnum and wrapped, replacing
                        // all earlier items with this single one.
                        PersistentData.Append(new GH_IFCActionTypeEnum((IfcActionTypeEnum)((IFCActionTypeEnumUI)sender.Control).GetIFCActionTypeEnum()));
                        ExpireSolution(true);
                        return;
                    }
                default:
                    return;
            }
            // Reached only from Escape or Cancel. Example: if two items A and B were present when
            // the menu opened, both are appended back after the clear.
            if (m_old_options != null)
            {
                PersistentData.AppendRange(m_old_options);
            }
            ExpireSolution(true);
        }

    }
}
