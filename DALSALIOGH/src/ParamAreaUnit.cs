/*
 * Backs an area-unit Grasshopper parameter whose value is set from a context-menu picker rather
 * than typed input. Building the menu item presets an AreaUnitUI from the stored value and
 * snapshots the current persistent data into m_old_options. The key handler then either replaces
 * the data with the picked unit on Enter or restores the snapshot on Escape, expiring the solution
 * in both cases. Closing the dropdown clears the snapshot. The plural prompt is refused, and the
 * singular prompt just hands back a default unit.
 */
using System;
using GH_IO.Serialization;
using Rhino.DocObjects;
using Grasshopper.GUI;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;
using Grasshopper.Kernel;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.Forms;
using Grasshopper.GUI.Canvas;
using System.Drawing;

namespace DALSALIO.GH
{
    public class ParamAreaUnit : GH_PersistentParam<Structure.GH_AreaUnit>
    {
        public ParamAreaUnit() : base(new GH_InstanceDescription(ggStrings.Unit0_ComponentName, ggStrings.Unit0_Abbreviation, ggStrings.Unit0_ComponentName, ggStrings.elements, ggStrings.elements_global_actions)) { }
        public override Guid ComponentGuid { get { return new Guid(ggStrings.Unit0_ComponentGuid); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.ggQA; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        // Override the method that returns the context menu. We do this in case no values are being set.
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(ggStrings.Unit1_ComponentName);
            var aun = new AreaUnitUI();
            // The picker shows the stored unit only when exactly one value is stored; with zero or
            // several values it opens at square metres.
            if (PersistentData.DataCount == 1)
                aun.setUnit(PersistentData.FirstItem.Value);
            else
                aun.setUnit(Units.Area.m2);
            // A fresh snapshot is taken each time the menu is built, so Escape can put back
            // whatever was stored before this edit, including several values.
            m_old_options = new List<Structure.GH_AreaUnit>();
            foreach (var arg in PersistentData)
                m_old_options.Add(arg);

            // Hosts the picker inside the dropdown and routes its key presses to
            // Menu_LoftOptionsKeyDown.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, aun, Menu_LoftOptionsKeyDown, true, 150);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }

        protected List<Structure.GH_AreaUnit> m_old_options = new List<Structure.GH_AreaUnit>();
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<Structure.GH_AreaUnit> values)
        {
            return GH_GetterResult.cancel; // Entering many values makes no sense for AreaUnit.
        }

        protected override GH_GetterResult Prompt_Singular(ref Structure.GH_AreaUnit value)
        {
            value = new DALSALIO.GH.Structure.GH_AreaUnit(); // Apparently sometimes default(T) fails to provide a newly constructed instance.
            return GH_GetterResult.accept;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter drops every stored value and keeps only the picked unit, so this path
                    // leaves the parameter with exactly one item.
                    PersistentData.Clear();
                    var unit = (sender.Control as AreaUnitUI).getUnit();
                    PersistentData.Append(new DALSALIO.GH.Structure.GH_AreaUnit(unit));
                    // Passing true recomputes the document, so downstream components re-solve with
                    // the new unit.
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape and Cancel bring back the values captured when the menu was built,
                    // then re-solve.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
