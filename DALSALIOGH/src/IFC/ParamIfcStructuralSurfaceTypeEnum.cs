/*
 * Supplies a hidden Grasshopper parameter carrying IfcStructuralSurfaceTypeEnum values, set
 * through an IFCStructuralSurfaceTypeEnumUI control placed in its context menu. Building the menu
 * seeds the control from the stored value and copies the stored items into m_old_options. The
 * control's key handler writes the picked value on Enter, or restores the copy on Escape or
 * Cancel, then expires the solution. Prompt_Singular supplies SHELL as the default when a single
 * value is requested, and ggCreateIFCMeshtoFiniteElem uses this parameter as its surface-type
 * input.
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
    public class ParamIfcStructuralSurfaceTypeEnum : GH_PersistentParam<GH_IFCStructuralSurfaceTypeEnum>
    {
        /// <summary>
        /// Items present when the menu was last built; this is the undo state for a cancelled pick,
        /// and it is cleared when the drop-down closes.
        /// </summary>
        protected List<GH_IFCStructuralSurfaceTypeEnum> m_old_options = new List<GH_IFCStructuralSurfaceTypeEnum>();

        public ParamIfcStructuralSurfaceTypeEnum() : base(new GH_InstanceDescription("IfcStructuralSurfaceTypeEnum", "TypeEnum", "IfcStructuralSurfaceTypeEnum", ParamIFCComponent.CategoryName, ParamIFCComponent.SubCategoryName))
        { }

        public override Guid ComponentGuid => new Guid("8B0F99AA-3524-459C-9BE0-88B622072F92");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;
        /// <summary>
        /// Kept off the toolbar; ggCreateIFCMeshtoFiniteElem adds an instance of it to its inputs.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcStructuralSurfaceTypeEnum");
            IFCStructuralSurfaceTypeEnumUI pui = new IFCStructuralSurfaceTypeEnumUI();
            // With exactly one stored value its enum number becomes the control index; otherwise
            // the control opens at index 0.
            if (PersistentData.DataCount == 1)
            { pui.SetIndex((int)PersistentData.get_FirstItem(true).Value); }
            else
            {
                pui.SetIndex(0);
            }
            m_old_options = new List<GH_IFCStructuralSurfaceTypeEnum>();
            foreach (GH_IFCStructuralSurfaceTypeEnum type in PersistentData)
            {
                m_old_options.Add(type);
            }
            // Wires the control's key events to Menu_LoftOptionsKeyDown, so nothing changes until
            // a key is pressed there.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, pui, new GH_MenuCustomControl.KeyDownEventHandler(Menu_LoftOptionsKeyDown), true, 150, true);
            item.DropDownClosed += new EventHandler(Menu_LoftOptionsClosed);
            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        /// <summary>
        /// Multiple values cannot be set from Rhino; cancel keeps existing data.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCStructuralSurfaceTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns SHELL without any user interaction, so a singular "set" always yields that
        /// surface type.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCStructuralSurfaceTypeEnum value)
        {
            value = new GH_IFCStructuralSurfaceTypeEnum(IfcStructuralSurfaceTypeEnum.SHELL);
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
                        // The numeric result of the control is cast to
                        // IfcStructuralSurfaceTypeEnum; after the clear this is the only stored
                        // item.
                        PersistentData.Append(new GH_IFCStructuralSurfaceTypeEnum((IfcStructuralSurfaceTypeEnum)((IFCStructuralSurfaceTypeEnumUI)sender.Control).GetIFCStructuralSurfaceTypeEnum()));
                        ExpireSolution(true);
                        return;
                    }
                default:
                    return;
            }
            // Escape and Cancel fall through to here. Example: with [SHELL] stored when the menu
            // opened, the clear followed by the append leaves [SHELL], and the solution
            // recomputes.
            if (m_old_options != null)
            {
                PersistentData.AppendRange(m_old_options);
            }
            ExpireSolution(true);
        }

    }
}
