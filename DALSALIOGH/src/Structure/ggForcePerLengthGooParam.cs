/*
 * Provides four hidden Grasshopper parameters, for force, moment, force-per-length and stress
 * units, each edited through a context-menu picker instead of typed input. Every class follows the
 * same cycle. Building the single-value menu item presets its picker control from the stored
 * value, snapshots the persistent data and attaches a key handler. Enter replaces the data with
 * the picked unit, while Escape or Cancel restores the snapshot, and each expires the solution.
 * Closing the dropdown empties the snapshot. The set-multiple prompt is refused, and the single
 * prompt accepts a default-constructed goo without asking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALSALIO.Properties;
using GH_IO.Serialization;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.Forms;

namespace DALSALIO.GH.Structure
{
    /// <summary>
    /// Force-unit parameter holding GH_ForceUnit goo, which default to kN when constructed without
    /// an argument.
    /// </summary>
    public class ParamForceUnit : GH_PersistentParam<GH_ForceUnit>
    {
        public ParamForceUnit() : base(new GH_InstanceDescription(ggStrings.ForceUnit_Name, ggStrings.Unit0_Abbreviation, ggStrings.ForceUnit_Name, ggStrings.elements, ggStrings.elements_global_actions)) { }
        public override Guid ComponentGuid { get { return new Guid(ggStrings.ForceUnit_Guid); } }
        protected override Bitmap Icon { get { return Resources.qeq; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        // Override the method that returns the context menu. We do this in case no values are being set.
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(ggStrings.Unit1_ComponentName);
            var a = new ForceUnitUI();
            // Only a single stored value is shown in the picker; an empty parameter, or one
            // holding several values, opens at N.
            if (PersistentData.DataCount == 1)
                a.setUnit(PersistentData.FirstItem.Value);
            else
                a.setUnit(Units.Force.N);
            // The snapshot is rebuilt on every menu opening, so it matches what was stored just
            // before this edit and not an earlier one.
            m_old_options = new List<GH_ForceUnit>();
            foreach (var arg in PersistentData)
                m_old_options.Add(arg);

            // Hosts the ForceUnitUI in the dropdown and sends its key presses to
            // Menu_LoftOptionsKeyDown, which reads the control back from the sender.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, a, Menu_LoftOptionsKeyDown, true, 150);
            // Each call builds a new item, so this subscription is attached once to each item
            // rather than stacking on a shared one.
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }

        protected List<GH_ForceUnit> m_old_options = new List<GH_ForceUnit>();
        /// <summary>
        /// Drops the snapshot once the dropdown closes, so the list holds data only while the
        /// picker is open.
        /// </summary>
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_ForceUnit> values)
        {
            return GH_GetterResult.cancel; // Entering many values makes no sense for ForceUnit.
        }

        /// <summary>
        /// No dialog is shown: the parameter receives a new GH_ForceUnit holding kN, and the prompt
        /// counts as accepted.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_ForceUnit value)
        {
            value = new GH_ForceUnit(); // Apparently sometimes default(T) fails to provide a newly constructed instance.
            return GH_GetterResult.accept;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Clearing first means Enter leaves exactly one value, even when several were
                    // stored before.
                    PersistentData.Clear();
                    // The sender wraps the ForceUnitUI added by Menu_CustomSingleValueItem, so the
                    // cast gives back that picker and its current choice.
                    var unit = (sender.Control as ForceUnitUI).getUnit();
                    PersistentData.Append(new GH_ForceUnit(unit));
                    // Passing true recomputes the document right away, so downstream components
                    // see the new unit.
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape and Cancel put back the values captured when the menu was built; for
                    // example, two stored units come back as the same two.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Moment-unit parameter built on GH_MomentUnit, whose default member is kNm.
    /// </summary>
    public class ParamMomentUnit : GH_PersistentParam<GH_MomentUnit>
    {
        public ParamMomentUnit() : base(new GH_InstanceDescription(ggStrings.MomentUnit_Name, ggStrings.Unit0_Abbreviation, ggStrings.MomentUnit_Name, ggStrings.elements, ggStrings.elements_global_actions)) { }
        public override Guid ComponentGuid { get { return new Guid(ggStrings.MomentUnit_Guid); } }
        protected override Bitmap Icon { get { return Properties.Resources.ggQA; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        // Override the method that returns the context menu. We do this in case no values are being set.
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(ggStrings.MomentUnit_Name);
            var mu = new MomentUnitUI();
            // With exactly one stored value, the MomentUnitUI shows it; otherwise the picker
            // starts at Nm.
            if (PersistentData.DataCount == 1)
                mu.setUnit(PersistentData.FirstItem.Value);
            else
                mu.setUnit(Units.Moment.Nm);
            // Holds references to the current goo objects, which Escape later appends back
            // unchanged.
            m_old_options = new List<GH_MomentUnit>();
            foreach (var arg in PersistentData)
                m_old_options.Add(arg);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, mu, Menu_LoftOptionsKeyDown, true, 150);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }

        protected List<GH_MomentUnit> m_old_options = new List<GH_MomentUnit>();
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        /// <summary>
        /// Returning cancel makes the set-multiple command leave the parameter's data as it is.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_MomentUnit> values)
        {
            return GH_GetterResult.cancel; // Entering many values makes no sense for MomentUnit.
        }

        /// <summary>
        /// Accepts a new GH_MomentUnit set to kNm without opening any dialog.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_MomentUnit value)
        {
            value = new GH_MomentUnit(); // Apparently sometimes default(T) fails to provide a newly constructed instance.
            return GH_GetterResult.accept;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter swaps in the picked moment unit as the only stored value and
                    // re-solves.
                    PersistentData.Clear();
                    var unit = (sender.Control as MomentUnitUI).getUnit();
                    PersistentData.Append(new GH_MomentUnit(unit));
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape or Cancel restores the pre-edit values; any other key matches no case
                    // and does nothing.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Force-per-length parameter for GH_ForcePerLength goo, which default to KiloNewtonPerMetre;
    /// it takes its own abbreviation and description strings.
    /// </summary>
    public class ParamForcePerLength : GH_PersistentParam<GH_ForcePerLength>
    {
        public ParamForcePerLength() : base(new GH_InstanceDescription(ggStrings.ForceUnitPerLength_Name, ggStrings.ForcePerLength_Abbreviation, ggStrings.ForcePerLength_Description, ggStrings.elements, ggStrings.elements_global_actions)) { }
        public override Guid ComponentGuid { get { return new Guid(ggStrings.ForceUnitPerLength_Guid); } }
        protected override Bitmap Icon { get { return Resources.qgp; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        // Override the method that returns the context menu. We do this in case no values are being set.
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(ggStrings.Unit2_ComponentName);
            var fplu = new ForcePerLengthUnitUI();
            // The picker opens at the single stored value, or at NewtonPerMetre when the count is
            // not one.
            if (PersistentData.DataCount == 1)
                fplu.setUnit(PersistentData.FirstItem.Value);
            else
                fplu.setUnit(Units.ForcePerLength.NewtonPerMetre);
            m_old_options = new List<GH_ForcePerLength>();
            foreach (var arg in PersistentData)
                m_old_options.Add(arg);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, fplu, Menu_LoftOptionsKeyDown, true, 150);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }

        /// <summary>
        /// Filled each time the menu is built and emptied when its dropdown closes.
        /// </summary>
        protected List<GH_ForcePerLength> m_old_options = new List<GH_ForcePerLength>();
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_ForcePerLength> values)
        {
            return GH_GetterResult.cancel; // Entering many values makes no sense for ForcePerLength.
        }

        /// <summary>
        /// Accepts a new GH_ForcePerLength holding KiloNewtonPerMetre without prompting.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_ForcePerLength value)
        {
            value = new GH_ForcePerLength(); // Apparently sometimes default(T) fails to provide a newly constructed instance.
            return GH_GetterResult.accept;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter replaces the stored list with one goo wrapping the
                    // ForcePerLengthUnitUI selection.
                    PersistentData.Clear();
                    var unit = (sender.Control as ForcePerLengthUnitUI).getUnit();
                    PersistentData.Append(new GH_ForcePerLength(unit));
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape or Cancel restores the snapshot in its original order and re-solves.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Stress parameter using GH_Stress goo with a default of kPa. Its name, description and menu
    /// label come from ggStrings.Byte, and its nickname comes from
    /// ggStrings.MomentUnit_Abbreviation.
    /// </summary>
    public class ParamStress : GH_PersistentParam<GH_Stress>
    {
        public ParamStress() : base(new GH_InstanceDescription(ggStrings.Byte, ggStrings.MomentUnit_Abbreviation, ggStrings.Byte, ggStrings.elements, ggStrings.elements_global_actions)) { }
        public override Guid ComponentGuid { get { return new Guid(ggStrings.ParamStress_Guid); } }
        protected override Bitmap Icon { get { return Properties.Resources.ggQA; } }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        // Override the method that returns the context menu. We do this in case no values are being set.
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(ggStrings.Byte);
            var mu = new StressTypeUI();
            // StressTypeUI shows the one stored value, or Pa when the parameter holds none or
            // several.
            if (PersistentData.DataCount == 1)
                mu.setUnit(PersistentData.FirstItem.Value);
            else
                mu.setUnit(Units.Stress.Pa);
            m_old_options = new List<GH_Stress>();
            foreach (var arg in PersistentData)
                m_old_options.Add(arg);

            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, mu, Menu_LoftOptionsKeyDown, true, 150);
            item.DropDownClosed += Menu_LoftOptionsClosed;
            return item;
        }

        protected List<GH_Stress> m_old_options = new List<GH_Stress>();
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_Stress> values)
        {
            return GH_GetterResult.cancel; // Entering many values makes no sense for Stress.
        }

        /// <summary>
        /// Accepts a new GH_Stress holding kPa without prompting.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_Stress value)
        {
            value = new GH_Stress(); // Apparently sometimes default(T) fails to provide a newly constructed instance.
            return GH_GetterResult.accept;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter keeps only the unit read from the StressTypeUI and re-solves.
                    PersistentData.Clear();
                    var unit = (sender.Control as StressTypeUI).getUnit();
                    PersistentData.Append(new GH_Stress(unit));
                    ExpireSolution(true);
                    return;
                case Keys.Cancel:
                case Keys.Escape:
                    // Escape or Cancel appends the snapshot back after clearing.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    // Re-solves even when the restored values equal those from before, so an
                    // Escape triggers a recompute.
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
