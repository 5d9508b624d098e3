/*
 * Defines a Grasshopper parameter that holds IFC geometric projection values and embeds an
 * IFCGeometricProjectionUI selector in its right-click menu. When the menu opens, the selector
 * shows the stored value if exactly one is held, and otherwise index 0. The current persistent
 * data is also snapshotted into m_old_options at that point. In the embedded control, Enter
 * replaces the data with the selected enum, Escape or Cancel restores the snapshot, and either key
 * expires the solution so downstream components recompute. Closing the drop-down clears the
 * snapshot. A singular prompt stores a default-constructed value, and plural prompting is
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;

using Rhino.Geometry;

using DALSALIO;
using DALSALIO.GH;
using DALSALIO.IFC;

using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    public class ParamIfcGeometricProjection : GH_PersistentParam<GH_IFCGeometricProjection>
    {
        /// <summary>
        /// Snapshot of the persistent data taken each time the menu opens. Escape or Cancel writes
        /// it back, and it is emptied when the drop-down closes.
        /// </summary>
        protected List<GH_IFCGeometricProjection> m_old_options = new List<GH_IFCGeometricProjection>();

        public ParamIfcGeometricProjection()
          : base(new GH_InstanceDescription("IFC Geometric Projection Enum", "IfcGeometricProjectionEnum", "IFC Geometric Projection Enum", "DALSALIO", "041:IFC IP 06 Geometric Models"))
        {
        }

        public override Guid ComponentGuid => new Guid("21831D0B-6546-4BFC-A984-4B8280C271CA");

        protected override Bitmap Icon => Properties.Resources.qet;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Create a menu item that lets the user pick a geometric projection.
        /// </summary>
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var item = new ToolStripMenuItem("IFC Geometric Projection Enum");
            var box = new IFCGeometricProjectionUI();
            // With zero or several stored values there is no single one to show, so the selector
            // falls back to 0. The stored enum is cast to int before it is handed to the selector.
            if (PersistentData.DataCount == 1)
                box.SetSelected((int)PersistentData.get_FirstItem(true).Value);
            else
                box.SetSelected(0);

            m_old_options = new List<GH_IFCGeometricProjection>();
            foreach (var p in PersistentData)
                m_old_options.Add(p);

            Menu_AppendCustomItem(item.DropDown, box, Menu_LoftOptionsKeyDown, true, 150, true);
            //Also, subscribe to the closed event so the stored options are released.
            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCGeometricProjection> values)
        {
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCGeometricProjection value)
        {
            value = new GH_IFCGeometricProjection();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Enter:
                    // Enter replaces every stored value with exactly one, the selector's int cast
                    // back to IfcGeometricProjectionEnum. This case returns after its own
                    // ExpireSolution, so the shared call at the end runs only for Escape and
                    // Cancel.
                    PersistentData.Clear();
                    int value = ((IFCGeometricProjectionUI)sender.Control).GetSelected();
                    PersistentData.Append(new GH_IFCGeometricProjection((IfcGeometricProjectionEnum)value));
                    ExpireSolution(true);
                    return;
                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape:
                    // Escape or Cancel restores the values snapshotted when the menu opened, which
                    // undoes an earlier Enter made during the same opening. Any other key returns
                    // without touching the data.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    break;
                default:
                    return;
            }
            ExpireSolution(true);
        }
    }
}
