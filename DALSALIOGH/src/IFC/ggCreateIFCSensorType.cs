/*
 * Creates an IFC sensor type from a predefined sensor kind, one representation map, an optional
 * material and text fields, and outputs it as type-product goo. The kind comes from
 * ParamIfcSensorType, a persistent parameter whose context menu shows a sensor picker panel. In
 * that panel, Enter stores the chosen kind as the single persistent value, and Escape restores the
 * values held when the menu opened. Both keys expire the solution, so the component solves again
 * with the new kind. SolveInstance creates the type in IFCSettings.Database and passes its entity
 * labels to setData before output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;
using Rhino;

using DALSALIO.IFC;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Rhino.DocObjects;
using Grasshopper.Kernel.Data;
using Rhino.FileIO;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSensorType : ggGuidComp
    {
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        public ggCreateIFCSensorType()
            : base(Ds.ggFLOW, Es.hvk, Fs.jgp, Cs.tg, "Type") { Hidden = true; }
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            ParamIfcSensorType sensorType = new ParamIfcSensorType();
            sensorType.PersistentData.Append(new GH_IFCSensorType());
            // The sensor kind input starts with one default GH_IFCSensorType, so it has a value
            // until the user clears it.
            pManager.AddParameter(sensorType, Ms.hvz, Ns.ibe, Gs.jgz, GH_ParamAccess.item);
            pManager.AddGenericParameter(Ns.hmc, Fs.jbi, Ns.hnw, GH_ParamAccess.item);
            pManager.AddGenericParameter(Ns.hnu, Ps.hrd, Ns.hnu, GH_ParamAccess.item);
            pManager.AddTextParameter(Ms.hwh, Es.hwl, Ms.hwg, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ms.hwj, Es.hwl, Ms.hwj, GH_ParamAccess.item);
            pManager.AddTextParameter(Fs.jka, Fs.jgh, Fs.jbi, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ns.hqv, Ms.hwj, Ns.hqv, GH_ParamAccess.item, string.Empty);
            pManager.AddTextParameter(Ms.hwk, Es.jgi, Es.hci, GH_ParamAccess.item, string.Empty);
            // The representation map has no optional flag and no default, so without it
            // SolveInstance returns early; name, at index 4, is likewise required.
            pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGenericParameter("Type", Gr.amo, Ms.hvz, GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            GH_IFCSensorType t = new GH_IFCSensorType();
            if (!DA.GetData<GH_IFCSensorType>(0, ref t)) return;
            GH_IFCRepresentationMap rp = null;
            if (!DA.GetData<GH_IFCRepresentationMap>(1, ref rp)) return;
            GH_IFCMaterial m = null;
            IfcMaterial material = null;
            // A missing material leaves material null, so the type is created with no material select.
            if (DA.GetData<GH_IFCMaterial>(2, ref m)) material = (IfcMaterial)m.Value;
            string guid = string.Empty;
            string name = string.Empty;
            string description = string.Empty;
            string tag = string.Empty;
            string objectType = string.Empty;
            DA.GetData<string>(3, ref guid);
            if (!DA.GetData<string>(4, ref name)) return;
            DA.GetData<string>(5, ref description);
            DA.GetData<string>(6, ref tag);
            DA.GetData<string>(7, ref objectType);
            List<int> entityLabels = new List<int>();
            IfcSensorType ct;
            // The single representation map becomes the type's only entry in RepresentationMaps,
            // and the kind comes from the sensor-type goo's value.
            ct = new IfcSensorType(IFCSettings.Database, name, t.Value, entityLabels) { Guid = getGuid(guid), Description = description, Tag = tag, ElementType = objectType, MaterialSelect = material, RepresentationMaps = new List<IfcRepresentationMap>() { (IfcRepresentationMap)rp.Value } };
            // The output is wrapped as a general type-product goo rather than a sensor-specific
            // one.
            GH_IFCTypeProduct typeGoo = new GH_IFCTypeProduct(ct);
            setData(entityLabels);
            DA.SetData(0, typeGoo);
        }
        public override Guid ComponentGuid => new Guid("36B36440-79FC-401D-8D27-7040FA85EA01");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfp;
    }
    public class ParamIfcSensorType : GH_PersistentParam<GH_IFCSensorType>
    {
        /// <summary>
        /// Holds the persistent values taken when the menu opens, so that Escape can put them back.
        /// </summary>
        protected List<GH_IFCSensorType> m_old_options = new List<GH_IFCSensorType>();
        public ParamIfcSensorType() : base(new GH_InstanceDescription(Cs.tg, Es.hvk, Cs.tg, Ds.ggFLOW, Er.weh)) { }
        public override System.Guid ComponentGuid => new Guid("F1C7DA43-DF74-468B-8304-9A6BDFCA5EDD");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qet;
        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar; the sensor type component creates
        /// it for its first input.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override ToolStripMenuItem Menu_CustomSingleValueItem() {
            ToolStripMenuItem menuItem = new ToolStripMenuItem("Sensors");
            Forms.IFCSensorTypeUI panel = new Forms.IFCSensorTypeUI();
            // The panel starts at the stored kind only when exactly one value is stored; with none
            // or several, it starts at 0.
            if (this.PersistentData.DataCount == 1)
                panel.SensorType((int)this.PersistentData.get_FirstItem(true).Value);
            else
                panel.SensorType(0);

            m_old_options = new List<GH_IFCSensorType>();
            foreach (var i in PersistentData)
                m_old_options.Add(i);

            // Key presses inside the panel are routed to Menu_LoftOptionsKeyDown, which makes the
            // actual edits.
            GH_DocumentObject.Menu_AppendCustomItem(menuItem.DropDown, panel, Menu_LoftOptionsKeyDown, true, 150, true);
            menuItem.DropDownClosed += new EventHandler(Menu_LoftOptionsClosed);
            return menuItem;
        }
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e) {
            // Closing the dropdown empties the held values, so they last only while the menu is
            // open.
            m_old_options.Clear();
        }
        protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCSensorType> values) {
            // Setting several values from the menu is not offered: this prompt always cancels.
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Singular(ref GH_IFCSensorType value) {
            // Setting one value needs no user prompt: it stores a default sensor type.
            value = new GH_IFCSensorType();
            return GH_GetterResult.success;
        }
        protected void Menu_LoftOptionsKeyDown(GH_MenuCustomControl sender, KeyEventArgs e) {
            var key = e.KeyCode;
            switch (key) {
                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape:
                    // Escape or Cancel discards any change and restores the values held when the
                    // menu opened.
                    PersistentData.Clear();
                    if (m_old_options != null)
                        PersistentData.AppendRange(m_old_options);
                    ExpireSolution(true);
                    break;
                case System.Windows.Forms.Keys.Enter:
                    PersistentData.Clear();
                    // Enter replaces all stored values with the one kind chosen in the panel.
                    PersistentData.Append(new GH_IFCSensorType((IfcSensorTypeEnum)((Forms.IFCSensorTypeUI)sender.Control).SensorType()));
                    ExpireSolution(true);
                    break;
            }
        }
    }
}
