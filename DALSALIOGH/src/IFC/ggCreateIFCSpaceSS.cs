/*
 * Wraps IFC data as Grasshopper parts: one hidden component that builds an IfcSpace on a building
 * storey, and three persistent parameters that each hold one enum value. The component reads a
 * name, description, inside/outside flag, elevation, a GUID text and an optional representation
 * item, and attaches the new space to the IfcSpatialStructureElement held by the storey input. It
 * passes the entity-id list it gave the IfcSpace constructor to setData. The three parameter
 * classes share one pattern for their context menu. Each keeps a copy of its persistent data while
 * an enum picker drop-down is open, then either commits the picked value on Return or restores the
 * copy on Escape, expiring the solution either way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using DALSALIO.Forms;
using RH = Rhino.Geometry;

namespace DALSALIO.GH.IFC {
    public class ggCreateIFCSpaceSS : ggGuidComp {
        public ggCreateIFCSpaceSS() :
            base(ggHouseInfo.Prefix + nameof(ggCreateIFCSpace), nameof(ggCreateIFCSpace), "IFCIfcSpaceを作る", ggHouseInfo.Main, ggHouseInfo.SubIFC + "SpaceSS.exe") {
            // Preview is turned off here, and the hidden exposure below keeps the component off
            // the toolbar panels.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Input order fixes the indices read in SolveInstance: 0 Name, 1 Description, 2
        /// inside/outside enum, 3 elevation, 4 the text registered as CompositionType (read as the
        /// GUID), 5 representation item, 6 storey.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddTextParameter("Name", "Name[-]", "IfcPluginの仕様変更中です。新but IfcPluginとggHouse/IFCの内部データの利用仕様が整うまで一切操作しないでください。", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description[-]", "IfcPluginの仕様変更中です。新but IfcPluginとggHouse/IFCの内部データの利用仕様が整うまで一切操作しないでください。", GH_ParamAccess.item);
            pManager.AddParameter(new ParamIfcInternalOrExternalEnum(), "IFCInternalOrExternal", "IFCInternalOrExternal", "IfcPluginの仕様変更中です。新but IfcPluginとggHouse/IFCの内部データの利用仕様が整うまで一切操作しないでください。", GH_ParamAccess.item);
            pManager.AddNumberParameter("ElevationWithFlooring", "ElevationWithFlooring[-]", "ElevationWithFlooring", GH_ParamAccess.item, 0.0);
            pManager.AddTextParameter("CompositionType", "CompositionType[-]", "IfcPluginの仕様変更中です。新but IfcPluginとggHouse/IFCの内部データの利用仕様が整うまで一切操作しないでください。", GH_ParamAccess.item);
            pManager.AddGeometryParameter("ShapeRepItem", "ShapeRepItem[-]", "SpaceSolidを含むShapeRepresentationItem", GH_ParamAccess.item);
            // Marks indices 1 to 5 optional, so Name at index 0 stays required. This loop must run
            // before the storey is added, so that input 6 also stays required.
            for (int i = 1; i < 6; i++) {
                pManager[i].Optional = true;
            }
            // Added after the optional loop, so Grasshopper treats the storey as a required input.
            pManager.AddGenericParameter("IfcBuildingStorey", "IfcBuildingStorey[-]", ggCreateIFCColumn.BuildingStoreyDescription, GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGeometryParameter("SpaceSolid", "Space[Solid]", "SpaceSolid", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);

            // Without a Name the solve ends here and nothing is output, even when a storey is
            // connected.
            string Name = null; if (!DA.GetData(0, ref Name)) { return; }
            // An unconnected Description leaves the empty string, which is still assigned to the
            // space.
            string Description = ""; DA.GetData(1, ref Description);
            GH_IFCInternalOrExternalEnum INTERNALOREXTERNAL = new GH_IFCInternalOrExternalEnum(); DA.GetData(2, ref INTERNALOREXTERNAL);
            // Maps the inside/outside input onto the space type: EXTERNAL gives EXTERNAL, INTERNAL
            // gives INTERNAL, and any other value keeps NOTDEFINED.
            IfcSpaceTypeEnum CompositionType = IfcSpaceTypeEnum.NOTDEFINED;
            if (INTERNALOREXTERNAL.Value == IfcInternalOrExternalEnum.EXTERNAL) { CompositionType = IfcSpaceTypeEnum.EXTERNAL; }
            else if (INTERNALOREXTERNAL.Value == IfcInternalOrExternalEnum.INTERNAL) { CompositionType = IfcSpaceTypeEnum.INTERNAL; }
            // Falls back to 0.0 when the input gives no data; the input's own default is also 0.0.
            GH_Number ELEVATIONWITHFLOORING = new GH_Number(0.0); DA.GetData(3, ref ELEVATIONWITHFLOORING);
            GH_IFCRepresentationItem RepItem = null;
            IfcRepresentationItem SpaceSolidBRep = null;
            // With no representation item connected, SpaceSolidBRep stays null and the space is
            // built without one.
            bool isReplacedRepItem = DA.GetData(5, ref RepItem);
            if (isReplacedRepItem) { SpaceSolidBRep = (IfcRepresentationItem)RepItem.Value; }
            GH_IFCBuildingStorey storey = null;
            // Only a connected storey leads to a space being built; otherwise the output stays
            // empty.
            if (DA.GetData(6, ref storey)) {
                string guid = "";
                // The text from index 4 defaults to the empty string and is passed to getGuid
                // below.
                DA.GetData(4, ref guid);

                // This list goes into the IfcSpace constructor and is then passed to setData, so
                // the same instance must be used in both places.
                List<int> entityIds = new List<int>();
                // The storey's wrapped value must be an IfcSpatialStructureElement, or this cast
                // throws.
                IfcSpace space = new IfcSpace((IfcSpatialStructureElement)storey.Value, Name, null, SpaceSolidBRep, entityIds);
                space.Guid = getGuid(guid);
                space.Description = Description;
                space.Elevation = ELEVATIONWITHFLOORING.Value;
                space.PredefinedType = CompositionType;

                // 出力
                GH_IFCSpace Space = new GH_IFCSpace(space);
                setData(entityIds);
                DA.SetData(0, Space);
            }
        }

        public override Guid ComponentGuid {
            get { return new Guid("21195e41-6951-4c41-8ef5-4524f7d3369c"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resources.qgm; }
        }
    }

    /// <summary>
    /// Persistent parameter holding a single IfcInternalOrExternalEnum, edited through a drop-down
    /// that shows an IFCInternalOrExternalEnumUI control.
    /// </summary>
    public class ParamIfcInternalOrExternalEnum : GH_PersistentParam<GH_IFCInternalOrExternalEnum> {
        /// <summary>
        /// Snapshot of the persistent data taken when the menu opens; Escape or Cancel restores it,
        /// and closing the drop-down empties it.
        /// </summary>
        protected List<GH_IFCInternalOrExternalEnum> m_old_options = new List<GH_IFCInternalOrExternalEnum>();
        public ParamIfcInternalOrExternalEnum()
          : base(new GH_InstanceDescription("IfcUnitEnum", "IfcUnitEnum", "IfcUnitEnum", ggHouseInfo.Main, ggHouseInfo.SubIFC)) {
        }

        public override Guid ComponentGuid {
            get { return new Guid("9b0a03ce-a68c-4e3e-9957-26b4ea66e058"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resources.qet; }
        }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Builds the menu entry. The picker starts on the stored value when exactly one item is
        /// stored, and otherwise on index 0. The enum is cast to int for setValue, so the picker's
        /// indices must match the enum's underlying values.
        /// </summary>
        protected override ToolStripMenuItem Menu_CustomSingleValueItem() {
            ToolStripMenuItem item = new ToolStripMenuItem(this.Name);
            IFCInternalOrExternalEnumUI UI = new IFCInternalOrExternalEnumUI();
            if (base.PersistentData.DataCount == 1) {
                UI.setValue((int)base.PersistentData.get_FirstItem(true).Value);
            }
            else {
                UI.setValue(0);
            }
            // A fresh list is created each time the menu opens, so the snapshot holds only the
            // data present at that moment.
            this.m_old_options = new List<GH_IFCInternalOrExternalEnum>();
            foreach (GH_IFCInternalOrExternalEnum item2 in base.PersistentData) {
                this.m_old_options.Add(item2);
            }
            // Hooks the key handler to the embedded control; commits and restores happen only
            // through these key presses.
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, UI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
            // Dropping the snapshot on close means it lives only while the drop-down is open.
            item.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e) {
            this.m_old_options.Clear();
        }

        /// <summary>
        /// Cancelling here means the parameter offers no way to enter several values at once.
        /// </summary>
        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Plural(ref List<GH_IFCInternalOrExternalEnum> values) {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// A single-value prompt shows no dialog and stores NOTDEFINED right away.
        /// </summary>
        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Singular(ref GH_IFCInternalOrExternalEnum value) {
            value = new GH_IFCInternalOrExternalEnum(IfcInternalOrExternalEnum.NOTDEFINED);
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Return replaces the stored data with the picker's value. Escape and Cancel put the
        /// snapshot back. Both paths then trigger a new solution, and every other key is ignored.
        /// </summary>
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e) {
            switch (e.KeyCode) {
                case System.Windows.Forms.Keys.Return: {
                    this.PersistentData.Clear();
                    // The picker's int is cast back to the enum, the reverse of the cast made when
                    // the menu opened.
                    this.PersistentData.Append(new GH_IFCInternalOrExternalEnum((IfcInternalOrExternalEnum)((IFCInternalOrExternalEnumUI)(sender.Control)).getValue()));
                    this.ExpireSolution(true);
                    return;
                }
                // Clears first, then appends the snapshot, so the data ends up exactly as it was
                // when the menu opened.
                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape: {
                    this.PersistentData.Clear();
                    if (this.m_old_options != null) {
                        this.PersistentData.AppendRange(this.m_old_options);
                    }
                    break;
                }
                // Any other key returns before the expire call at the end, so typing alone never
                // triggers a new solution.
                default:
                    return;
            }
            this.ExpireSolution(true);
        }
    }

    /// <summary>
    /// Same menu, snapshot and key-handling pattern as the parameter above, for
    /// IfcElementCompositionEnum with an IfcElementCompositionEnumUI picker.
    /// </summary>
    public class ParamIfcElementCompositionEnum : GH_PersistentParam<GH_IFCElementCompositionEnum> {
        protected List<GH_IFCElementCompositionEnum> m_old_options = new List<GH_IFCElementCompositionEnum>();
        public ParamIfcElementCompositionEnum()
          : base(new GH_InstanceDescription("IfcElementCompositionEnum", "IfcElementCompositionEnum", "IfcElementCompositionEnum", ggHouseInfo.Main, ggHouseInfo.SubIFC)) {
        }

        public override Guid ComponentGuid {
            get { return new Guid("8b2d2017-7400-4b9b-9eb0-6fcbc596b8db"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resources.qet; }
        }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.hidden; }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem() {
            ToolStripMenuItem item = new ToolStripMenuItem(this.Name);
            IfcElementCompositionEnumUI UI = new IfcElementCompositionEnumUI();
            if (base.PersistentData.DataCount == 1) {
                UI.setValue((int)base.PersistentData.get_FirstItem(true).Value);
            }
            else {
                UI.setValue(0);
            }
            this.m_old_options = new List<GH_IFCElementCompositionEnum>();
            foreach (GH_IFCElementCompositionEnum item2 in base.PersistentData) {
                this.m_old_options.Add(item2);
            }
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, UI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
            item.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e) {
            this.m_old_options.Clear();
        }

        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Plural(ref List<GH_IFCElementCompositionEnum> values) {
            return GH_GetterResult.cancel;
        }

        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Singular(ref GH_IFCElementCompositionEnum value) {
            // A single-value prompt stores whatever value the wrapper's parameterless constructor
            // sets, with no dialog.
            value = new GH_IFCElementCompositionEnum();
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e) {
            switch (e.KeyCode) {
                case System.Windows.Forms.Keys.Return: {
                    this.PersistentData.Clear();
                    // The picker's int is cast to IfcElementCompositionEnum, so picker index and
                    // enum value must line up.
                    this.PersistentData.Append(new GH_IFCElementCompositionEnum((IfcElementCompositionEnum)((IfcElementCompositionEnumUI)(sender.Control)).getValue()));
                    this.ExpireSolution(true);
                    return;
                }
                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape: {
                    this.PersistentData.Clear();
                    if (this.m_old_options != null) {
                        this.PersistentData.AppendRange(this.m_old_options);
                    }
                    break;
                }
                default:
                    return;
            }
            this.ExpireSolution(true);
        }
    }

    /// <summary>
    /// Same pattern again for a length unit from Units.Length, picked through GGLengthUnitUI.
    /// </summary>
    public class ParamGGLength : GH_PersistentParam<GH_GGLengthEnum> {
        protected List<GH_GGLengthEnum> m_old_options = new List<GH_GGLengthEnum>();
        public ParamGGLength()
          : base(new GH_InstanceDescription("GGLengthEnum", "GGLengthEnum", "GGLengthEnum", ggHouseInfo.Main, ggHouseInfo.SubIFC)) {
        }

        public override Guid ComponentGuid {
            get { return new Guid("c43ee124-cffc-422d-87c6-21a837af61ce"); }
        }

        protected override System.Drawing.Bitmap Icon {
            get { return Properties.Resources.qet; }
        }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.hidden; }
        }

        protected override ToolStripMenuItem Menu_CustomSingleValueItem() {
            ToolStripMenuItem item = new ToolStripMenuItem(this.Name);
            GGLengthUnitUI UI = new GGLengthUnitUI();
            if (base.PersistentData.DataCount == 1) {
                UI.setValue((int)base.PersistentData.get_FirstItem(true).Value);
            }
            else {
                UI.setValue(0);
            }
            this.m_old_options = new List<GH_GGLengthEnum>();
            foreach (GH_GGLengthEnum item2 in base.PersistentData) {
                this.m_old_options.Add(item2);
            }
            GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, UI, new GH_MenuCustomControl.KeyDownEventHandler(this.Menu_LoftOptionsKeyDown), true, 150, true);
            item.DropDownClosed += new EventHandler(this.Menu_LoftOptionsClosed);
            return item;
        }

        protected void Menu_LoftOptionsClosed(object sender, EventArgs e) {
            this.m_old_options.Clear();
        }

        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Plural(ref List<GH_GGLengthEnum> values) {
            return GH_GetterResult.cancel;
        }

        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Singular(ref GH_GGLengthEnum value) {
            // A single-value prompt stores metres with no dialog.
            value = new GH_GGLengthEnum(Units.Length.m);
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e) {
            switch (e.KeyCode) {
                case System.Windows.Forms.Keys.Return: {
                    this.PersistentData.Clear();
                    // The picker's int becomes Units.Length by a cast, so the order of the
                    // picker's entries must follow the enum's values.
                    this.PersistentData.Append(new GH_GGLengthEnum((Units.Length)((GGLengthUnitUI)(sender.Control)).getValue()));
                    this.ExpireSolution(true);
                    return;
                }
                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape: {
                    this.PersistentData.Clear();
                    if (this.m_old_options != null) {
                        this.PersistentData.AppendRange(this.m_old_options);
                    }
                    break;
                }
                default:
                    return;
            }
            this.ExpireSolution(true);
        }
    }
}
