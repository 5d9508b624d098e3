/*
 * Holds pile construction enum values as a Grasshopper persistent parameter and lets the user pick
 * one from a custom control in the right-click menu. Building the menu presets the control and
 * snapshots the current values. Return replaces the data with the control's choice, while Escape
 * or Cancel restores the snapshot. Each change expires the solution so that downstream objects
 * recompute.
 */
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using IfcPileConstruction = DALSALIO.IFC.IfcPileConstructionEnum;
using static DALSALIO.GH.IFC.Headers;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcPileConstruction : GH_PersistentParam<GH_IFCPileConstruction>
    {
        /// <summary>
        /// Snapshot used by Escape/Cancel to undo; it is refilled whenever the menu item is built
        /// and emptied when the drop-down closes.
        /// </summary>
        protected List<GH_IFCPileConstruction> m_old_options = new List<GH_IFCPileConstruction>();

        public ParamIfcPileConstruction() : base(new GH_InstanceDescription("Pile Construction", "PlCn", "Pile Construction", CATEGORY_HEADER, SUBCATEGORY_HEADER)) { }

        /// <summary>
        /// Grasshopper matches saved documents to this parameter by this identifier, so changing it
        /// stops existing files from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("DFF88BDC-0F0E-4BD0-8824-529E35EACA3B");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("Pile Type");
            var item_handler = new IFCPileConstructionUI();
            // The control is preset from the stored value only when exactly one item exists; zero
            // or several items fall back to 0.
            if (PersistentData.DataCount == 1)
            {
                item_handler.UpdateIFCEnum((int)PersistentData.get_FirstItem(true).Value);
            }
            else
            {
                item_handler.UpdateIFCEnum(0);
            }
            m_old_options = new List<GH_IFCPileConstruction>();
            foreach (GH_IFCPileConstruction v in PersistentData)
            {
                m_old_options.Add(v);
            }
            // Key presses inside the embedded control are routed to Menu_LoftOptionsKeyDown.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, item_handler, Menu_LoftOptionsKeyDown, true);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }
        protected void  Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCPileConstruction> values)
        {
            // Returning cancel makes the "set multiple values" prompt leave the data unchanged.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCPileConstruction value)
        {
            value = new GH_IFCPileConstruction();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    PersistentData.Clear();
                    // The cast holds because this handler is only attached to the
                    // IFCPileConstructionUI control created in Menu_CustomSingleValueItem.
                    var ifcEnum = ((IFCPileConstructionUI)sender.Control).GetIFCLoftType();
                    PersistentData.Append(new GH_IFCPileConstruction((IfcPileConstruction)ifcEnum));
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    return;
                // Modifier and other keys return without touching the data, so the user can keep
                // adjusting the control.
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Alt:
                default:
                    return;
            }
        }
    }
}
