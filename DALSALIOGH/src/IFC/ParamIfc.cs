/*
 * Defines seven Grasshopper persistent parameters, each storing values of one IFC enumeration
 * wrapper: stair flight type, stair type, wall type, mechanical fastener type, reinforcing bar
 * role, reinforcing bar surface and tendon type. Every class runs the same cycle.
 * Menu_CustomSingleValueItem builds a drop-down holding a picker control, preselects the stored
 * value and copies the current persistent data into m_old_options. Menu_LoftOptionsKeyDown then
 * restores that copy on Escape or Cancel, or replaces the data with the picked value on Return,
 * and expires the solution; closing the drop-down empties the copy. The picker's item index and
 * the enum's integer value are used as the same number in both directions.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DALSALIO.IFC;
using DALSALIO.Forms;
using DALSALIO.Properties;
using Grasshopper.GUI;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Persistent parameter for stair flight type values, edited through a custom drop-down rather
    /// than a text prompt.
    /// </summary>
    public class ParamIfcStairFlightType : GH_PersistentParam<GH_IFCStairFlightType>
    {
        /// <summary>
        /// Snapshot of the persistent data, refilled each time the menu item is built and emptied
        /// when its drop-down closes; the Escape branch of the key handler rebuilds the data from
        /// it.
        /// </summary>
        protected List<GH_IFCStairFlightType> m_old_options = new List<GH_IFCStairFlightType>();

        public ParamIfcStairFlightType()
          : base(new GH_InstanceDescription("IFC Stair Flight Type", "IFC", "IFC Stair Flight Type", ComponentInfo.Category, ComponentInfo.Description))
        {
        }

        /// <summary>
        /// The GUID is what Grasshopper uses to recognise this parameter in saved definitions, so
        /// changing it would stop existing files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("3E84C9F0-2D51-4802-9E08-19B28B505B1A");

        protected override Bitmap Icon => Resources.STAIRFLIGHT;

        /// <summary>
        /// The hidden flag keeps the parameter off the component toolbar; the secondary flag only
        /// affects grouping when it is shown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.secondary;

        /// <summary>
        /// Runs when the parameter's context menu is built. It prepares the picker, records the
        /// data it may have to restore, and wires the key and close handlers, so it must run before
        /// either handler can fire.
        /// </summary>
        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IFC Stair Flight Type");
            IFCStairFlightTypeUI control = new IFCStairFlightTypeUI();

            // Only a single stored value can be shown in the picker. With zero or several values
            // it starts at item 0. Example: one stored value whose enum integer is 3 selects item
            // 3.
            if (PersistentData.DataCount == 1) control.SelectedItem = (int)PersistentData.get_FirstItem(true).Value;
            else control.SelectedItem = 0;

            // A fresh list is assigned, not the old one cleared, so each menu opening starts with
            // a snapshot of exactly the current data.
            m_old_options = new List<GH_IFCStairFlightType>();
            foreach (GH_IFCStairFlightType value in PersistentData)
            {
                m_old_options.Add(value);
            }

            // Hosts the picker in the sub-menu and routes its key presses to
            // Menu_LoftOptionsKeyDown. The remaining arguments enable it and fix its width at 150.
            Menu_AppendCustomItem(item.DropDown, control, Menu_LoftOptionsKeyDown, true, 150, true);

            // Emptying the snapshot on close means a later restore can only use data captured by
            // the most recent menu build.
            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        /// <summary>
        /// Returning cancel makes the "set multiple" command leave the data unchanged; values come
        /// only from the drop-down or a single default.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCStairFlightType> values)
        {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// No dialog is shown: "set one" always stores NOTDEFINED and reports success, replacing
        /// whatever was there.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCStairFlightType value)
        {
            value = new GH_IFCStairFlightType(IfcStairFlightTypeEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Only Escape, Cancel and Return are acted on; any other key leaves the persistent data
        /// untouched.
        /// </summary>
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Cancel:
                case Keys.Escape:
                    // Clearing before the re-append keeps the restored data equal to the snapshot
                    // instead of adding the old values on top of the current ones.
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    // ExpireSolution(true) marks downstream objects out of date and triggers a new
                    // solution so they see the changed value.
                    ExpireSolution(true);
                    break;
                case Keys.Return:
                    PersistentData.Clear();
                    // The selected index is cast straight to the enum. Example: item 2 becomes the
                    // IfcStairFlightTypeEnum member with integer value 2. The data then holds
                    // exactly one value.
                    IfcStairFlightTypeEnum selValue = (IfcStairFlightTypeEnum)((IFCStairFlightTypeUI)sender.Control).SelectedItem;
                    PersistentData.Append(new GH_IFCStairFlightType(selValue));
                    ExpireSolution(true);
                    break;
            }
        }
    }


    /// <summary>
    /// Same editing cycle as the stair flight parameter, for stair type values; it shares the
    /// STAIRFLIGHT icon.
    /// </summary>
    public class ParamIfcStairType : GH_PersistentParam<GH_IFCStairType>
    {
        protected List<GH_IFCStairType> m_old_options = new List<GH_IFCStairType>();

        public ParamIfcStairType()
          : base(new GH_InstanceDescription("IFC Stair Type", "IFC", "IFC Stair Type", ComponentInfo.Category, ComponentInfo.Description))
        {
        }

        public override Guid ComponentGuid => new Guid("862E9C6A-8414-429F-8548-047DB2B82BCD");

        protected override Bitmap Icon => Resources.STAIRFLIGHT;

        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.secondary;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IFC Stair Type");
            IFCStairTypeUI control = new IFCStairTypeUI();

            // As in the other parameters, the stored enum's integer value becomes the picker
            // index. With no value or more than one, the first item is shown.
            if (PersistentData.DataCount == 1) control.SelectedItem = (int)PersistentData.get_FirstItem(true).Value;
            else control.SelectedItem = 0;

            m_old_options = new List<GH_IFCStairType>();
            foreach (GH_IFCStairType value in PersistentData)
            {
                m_old_options.Add(value);
            }

            Menu_AppendCustomItem(item.DropDown, control, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCStairType> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCStairType value)
        {
            // The singular prompt here stores STRAIGHT_RUN_STAIR rather than a NOTDEFINED member.
            value = new GH_IFCStairType(IfcStairTypeEnum.STRAIGHT_RUN_STAIR);
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    break;
                case Keys.Return:
                    PersistentData.Clear();
                    // Reverse of the preselection above: the picker index is cast back to
                    // IfcStairTypeEnum before being wrapped and stored as the only value.
                    IfcStairTypeEnum selValue = (IfcStairTypeEnum)((IFCStairTypeUI)sender.Control).SelectedItem;
                    PersistentData.Append(new GH_IFCStairType(selValue));
                    ExpireSolution(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Persistent parameter for wall type values. It differs from the others only in its
    /// preselection, which is guarded and falls back to index 10.
    /// </summary>
    public class ParamIfcWallType : GH_PersistentParam<GH_IFCWallTypeEnum>
    {
        protected List<GH_IFCWallTypeEnum> m_old_options = new List<GH_IFCWallTypeEnum>();

        public ParamIfcWallType()
          : base(new GH_InstanceDescription("IfcWallType", "IFC", "IfcWallType", ComponentInfo.Category, ComponentInfo.Description))
        {
        }

        public override Guid ComponentGuid => new Guid("C49C85ED-90DB-40CF-B070-1FBB0097A9C9");

        protected override Bitmap Icon => Resources.IFCMechanicalFastenerType;

        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.secondary;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcWallType");
            IFCWallTypeUI control = new IFCWallTypeUI();

            // Any exception from reading or casting the stored value is caught, so building the
            // menu cannot fail on it; the picker then starts at index 10.
            try
            {
                // With exactly one stored value its integer becomes the index. Otherwise index 10
                // is used, as in the catch below, so both paths give the same starting item.
                if (PersistentData.DataCount == 1) control.SelectedItem = (int)PersistentData.get_FirstItem(true).Value;
                else control.SelectedItem = 10;
            }
            catch (Exception)
            {
                // Same fallback index as the non-single case. Only the preselection is guarded;
                // the snapshot and menu wiring below run either way.
                control.SelectedItem = 10;
            }


            m_old_options = new List<GH_IFCWallTypeEnum>();
            foreach (GH_IFCWallTypeEnum value in PersistentData)
            {
                m_old_options.Add(value);
            }

            Menu_AppendCustomItem(item.DropDown, control, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCWallTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCWallTypeEnum value)
        {
            // Stores NOTDEFINED without prompting, independent of the index-10 menu default above.
            value = new GH_IFCWallTypeEnum(IfcWallTypeEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    break;
                case Keys.Return:
                    PersistentData.Clear();
                    IfcWallTypeEnum selValue = (IfcWallTypeEnum)((IFCWallTypeUI)sender.Control).SelectedItem;
                    PersistentData.Append(new GH_IFCWallTypeEnum(selValue));
                    ExpireSolution(true);
                    break;
            }
        }
    }


    /// <summary>
    /// Persistent parameter for mechanical fastener type values. Its description is built from
    /// ComponentInfo.Description followed by an extra literal.
    /// </summary>
    public class ParamIfcMechanicalFastenerType : GH_PersistentParam<GH_IFCMechanicalFastenerTypeEnum>
    {
        protected List<GH_IFCMechanicalFastenerTypeEnum> m_old_options = new List<GH_IFCMechanicalFastenerTypeEnum>();

        public ParamIfcMechanicalFastenerType()
          : base(new GH_InstanceDescription("IfcMechanicalFastenerType", "IFC", "IfcMechanicalFastenerType", ComponentInfo.Category, ComponentInfo.Description + "Ifc Mechanical Fastener Type"))
        {
        }

        public override Guid ComponentGuid => new Guid("A9C9C0E7-05BA-4190-B9F5-6AE77270FF61");

        protected override Bitmap Icon => Resources.IFCMechanicalFastenerType;

        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.secondary;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcMechanicalFastenerType");
            IFCMechanicalFastenerTypeUI control = new IFCMechanicalFastenerTypeUI();

            // A single stored value sets the picker index from its enum integer; zero or several
            // values start at item 0.
            if (PersistentData.DataCount == 1) control.SelectedItem = (int)PersistentData.get_FirstItem(true).Value;
            else control.SelectedItem = 0;

            m_old_options = new List<GH_IFCMechanicalFastenerTypeEnum>();
            foreach (GH_IFCMechanicalFastenerTypeEnum value in PersistentData)
            {
                m_old_options.Add(value);
            }

            // Key presses in the picker reach the handler below, which is the only place the
            // drop-down changes the persistent data.
            Menu_AppendCustomItem(item.DropDown, control, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCMechanicalFastenerTypeEnum> values)
        {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Stores NOTDEFINED directly and reports success, so "set one" never opens the picker.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCMechanicalFastenerTypeEnum value)
        {
            value = new GH_IFCMechanicalFastenerTypeEnum(IfcMechanicalFastenerTypeEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    break;
                case Keys.Return:
                    PersistentData.Clear();
                    // The index is read as an int first and cast to the enum when the wrapper is
                    // built; the result matches the direct casts in the other classes.
                    int selValue = ((IFCMechanicalFastenerTypeUI)sender.Control).SelectedItem;
                    PersistentData.Append(new GH_IFCMechanicalFastenerTypeEnum((IfcMechanicalFastenerTypeEnum)selValue));
                    ExpireSolution(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Persistent parameter for reinforcing bar role values, using the same snapshot-and-restore
    /// editing cycle.
    /// </summary>
    public class ParamIfcReinforcingBarRole : GH_PersistentParam<GH_IFCReinforcingBarRole>
    {
        protected List<GH_IFCReinforcingBarRole> m_old_options = new List<GH_IFCReinforcingBarRole>();

        public ParamIfcReinforcingBarRole()
          : base(new GH_InstanceDescription("IfcReinforcingBarRole", "IFC", "IfcReinforcingBarRole", ComponentInfo.Category, ComponentInfo.Description + "Ifc Mechanical Fastener Type"))
        {
        }

        public override Guid ComponentGuid => new Guid("BAAE1457-6CA4-4DD9-86A3-4200DF8670C0");

        protected override Bitmap Icon => Resources.IFCMechanicalFastenerType;

        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.secondary;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcReinforcingBarRoleEnum");
            IFCReinforcingBarRoleUI control = new IFCReinforcingBarRoleUI();

            // As elsewhere, only a single stored value is mirrored in the picker; any other count
            // starts at item 0.
            if (PersistentData.DataCount == 1) control.SelectedItem = (int)PersistentData.get_FirstItem(true).Value;
            else control.SelectedItem = 0;

            m_old_options = new List<GH_IFCReinforcingBarRole>();
            foreach (GH_IFCReinforcingBarRole value in PersistentData)
            {
                m_old_options.Add(value);
            }

            Menu_AppendCustomItem(item.DropDown, control, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCReinforcingBarRole> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCReinforcingBarRole value)
        {
            // The wrapper's parameterless constructor supplies the default, so the stored value is
            // whatever that constructor sets.
            value = new GH_IFCReinforcingBarRole();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    break;
                case Keys.Return:
                    PersistentData.Clear();
                    // The picker index is cast to IfcReinforcingBarTypeEnum, and that value is
                    // what the GH_IFCReinforcingBarRole wrapper is built from.
                    IfcReinforcingBarTypeEnum selValue = (IfcReinforcingBarTypeEnum)((IFCReinforcingBarRoleUI)sender.Control).SelectedItem;
                    PersistentData.Append(new GH_IFCReinforcingBarRole(selValue));
                    ExpireSolution(true);
                    break;
            }
        }
    }



    /// <summary>
    /// Persistent parameter for reinforcing bar surface values. Its instance description text is
    /// the same as the role parameter's, and they share the fastener icon.
    /// </summary>
    public class ParamIfcReinforcingBarSurface : GH_PersistentParam<GH_IFCReinforcingBarSurface>
    {
        protected List<GH_IFCReinforcingBarSurface> m_old_options = new List<GH_IFCReinforcingBarSurface>();

        public ParamIfcReinforcingBarSurface()
          : base(new GH_InstanceDescription("IfcReinforcingBarRole", "IFC", "IfcReinforcingBarRole", ComponentInfo.Category, ComponentInfo.Description + "Ifc Mechanical Fastener Type"))
        {
        }

        public override Guid ComponentGuid => new Guid("46D23143-0D68-49D9-82FA-71F114DF81CD");

        protected override Bitmap Icon => Resources.IFCMechanicalFastenerType;

        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.secondary;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcReinforcingBarSurfaceEnum");
            IFCReinforcingBarSurfaceUI control = new IFCReinforcingBarSurfaceUI();

            // Preselection follows the shared rule: one stored value supplies the index, any other
            // count gives 0.
            if (PersistentData.DataCount == 1) control.SelectedItem = (int)PersistentData.get_FirstItem(true).Value;
            else control.SelectedItem = 0;

            m_old_options = new List<GH_IFCReinforcingBarSurface>();
            foreach (GH_IFCReinforcingBarSurface value in PersistentData)
            {
                m_old_options.Add(value);
            }

            Menu_AppendCustomItem(item.DropDown, control, Menu_LoftOptionsKeyDown, true, 150, true);

            // The close handler is attached each time this item is built, and it resets the
            // snapshot for this instance.
            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCReinforcingBarSurface> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCReinforcingBarSurface value)
        {
            // Like the role parameter, the default comes from the wrapper's parameterless
            // constructor rather than a named enum member.
            value = new GH_IFCReinforcingBarSurface();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    break;
                case Keys.Return:
                    PersistentData.Clear();
                    // Index-to-enum cast for IfcReinforcingBarSurfaceEnum. Example: item 1 stores
                    // the member with integer value 1.
                    IfcReinforcingBarSurfaceEnum selValue = (IfcReinforcingBarSurfaceEnum)((IFCReinforcingBarSurfaceUI)sender.Control).SelectedItem;
                    PersistentData.Append(new GH_IFCReinforcingBarSurface(selValue));
                    ExpireSolution(true);
                    break;
            }
        }
    }


    /// <summary>
    /// Persistent parameter for tendon type values, the last class in the file to use the shared
    /// editing cycle.
    /// </summary>
    public class ParamIfcTendonType : GH_PersistentParam<GH_IFCTendonType>
    {
        protected List<GH_IFCTendonType> m_old_options = new List<GH_IFCTendonType>();

        public ParamIfcTendonType()
          : base(new GH_InstanceDescription("IfcTendonType", "IFC", "IfcTendonType", ComponentInfo.Category, ComponentInfo.Description + "Ifc Mechanical Fastener Type"))
        {
        }

        public override Guid ComponentGuid => new Guid("BB847FB3-4F47-482E-9A17-CF5D748E5DDD");

        protected override Bitmap Icon => Resources.IFCMechanicalFastenerType;

        public override GH_Exposure Exposure => GH_Exposure.hidden | GH_Exposure.secondary;

        protected override ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem("IfcTendonType");
            IFCTendonTypeUI control = new IFCTendonTypeUI();

            // The stored enum's integer value drives the initial selection only when exactly one
            // value is present.
            if (PersistentData.DataCount == 1) control.SelectedItem = (int)PersistentData.get_FirstItem(true).Value;
            else control.SelectedItem = 0;

            // Captures the data as it stands before any key is handled, so Escape can return to it
            // even after a Return in the same menu.
            m_old_options = new List<GH_IFCTendonType>();
            foreach (GH_IFCTendonType value in PersistentData)
            {
                m_old_options.Add(value);
            }

            Menu_AppendCustomItem(item.DropDown, control, Menu_LoftOptionsKeyDown, true, 150, true);

            item.DropDownClosed += Menu_LoftOptionsClosed;

            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            m_old_options.Clear();
        }

        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCTendonType> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_IFCTendonType value)
        {
            // Default taken from the wrapper's parameterless constructor; no dialog is shown.
            value = new GH_IFCTendonType();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Cancel:
                case Keys.Escape:
                    PersistentData.Clear();
                    if (m_old_options != null)
                    {
                        PersistentData.AppendRange(m_old_options);
                    }
                    ExpireSolution(true);
                    break;
                case Keys.Return:
                    PersistentData.Clear();
                    // Casts the picker index to IfcTendonTypeEnum; the previous data was cleared
                    // just above, so the appended value is the parameter's only item.
                    IfcTendonTypeEnum selValue = (IfcTendonTypeEnum)((IFCTendonTypeUI)sender.Control).SelectedItem;
                    PersistentData.Append(new GH_IFCTendonType(selValue));
                    // Expiring after the append makes downstream components recompute with the new
                    // tendon type.
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
