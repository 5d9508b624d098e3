/*
 * Configures and runs the Revit-oriented IFC export as a Grasshopper parameter. It reuses the base
 * bake-to-file machinery but writes MyPlugIn.STPRevit instead of MyPlugIn.STP. Settings live in
 * two places: static fields filled when a document is read, and properties on the shared STPRevit
 * model that the menu handlers toggle and Write saves. Read copies the stored flags into the
 * statics and then onto STPRevit if that model exists, while Write reads back from STPRevit rather
 * than from the statics. The context menu shows the current STPRevit settings as checkmarks and
 * changes them in place.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.GUI.Canvas;
using DALSALIO.IFC;
using Rhino;
using Rhino.DocObjects;
using System.Windows.Forms;

namespace DALSALIO.GH
{
    public class GH_GGBakeRevit : GH_GGBakeStructure
    {
        /// <summary>
        /// Static, so one value is shared by every instance; Read sets it from the saved enum name
        /// and then copies it to STPRevit.IFCRhino_Rep.
        /// </summary>
        internal static IfcGeometricRepresentationItem.IFCRepMapExport IFCRhinoRep = IfcGeometricRepresentationItem.IFCRepMapExport.NONE;
        /// <summary>
        /// Read first sets this from the negated "version2x3" key, then overwrites it from the
        /// "IFCRhinoWave" key when that key is present.
        /// </summary>
        internal static bool IFCRhinoWave = true;
        /// <summary>
        /// Read fills this from the saved "version2x4" flag, so true here means that flag was
        /// stored as true.
        /// </summary>
        internal static bool version2x3 = true;
        internal static bool IFCRevitAccurate = false;
        /// <summary>
        /// Settings each document's new model is made with: bakeAPI picks IFC4A1 over IFC2x3.
        /// </summary>
        internal static bool bakeAPI = false;
        internal static bool bakeAPIparams_virtualFunctor = false;
        internal static string bakeAPIparams = "";

        public GH_GGBakeRevit()
          : base(new GH_InstanceDescription(MyPlugIn.RevitName + Text.mIFC, Text.mBAKE, Text.bIFCRevit, MyPlugIn.RevitCategory, MyPlugIn.RevitSubCategory))
        {
        }
        /// <summary>
        /// Grasshopper matches saved objects to their type by this GUID, so changing it stops
        /// existing definitions from loading this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("8CE77C84-69D7-4017-8AD7-9F9D9A49FF64"); }
        }

        /// <summary>
        /// Unlike the base bake, this exports the Revit model STPRevit. With destruct true, a
        /// missing context shows a message box instead of throwing, and the progress dialog is
        /// allowed.
        /// </summary>
        internal override void bake()
        {
            var sfd = new SaveFileDialog();
            sfd.Filter = Text.CE.STFilter;

            if (sfd.ShowDialog() != DialogResult.OK) return;

            GH_GGBakeStructure.SimpleIfcExporter(sfd.FileName, true, MyPlugIn.STPRevit, true);


        }


        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            #region Various global variable settings
            bool v = false;
            bool accurate = false;
            if (reader.TryGetBoolean("version2x3", ref v)) { IFCRhinoWave = !v; }
            if (reader.TryGetBoolean("IFCRhinoWave", ref v)) { IFCRhinoWave = v; }
            // v is reused: after the first two reads it holds the wave flag, so it is reset before
            // the schema read. If "version2x4" is absent, v stays false and the schema below
            // becomes IFC2x3.
            v = false;
            if (reader.TryGetBoolean("version2x4", ref v)) { version2x3 = v; }
            if (reader.TryGetBoolean("IFCRevitAccurate", ref accurate)) { IFCRevitAccurate = accurate; }
            string enumString = "";
            if (reader.TryGetString("IFCRhinoRep", ref enumString))
            {
                // An unknown name makes Enum.Parse throw; the empty catch keeps the previous
                // IFCRhinoRep value.
                try { IFCRhinoRep = (IfcGeometricRepresentationItem.IFCRepMapExport)Enum.Parse(typeof(IfcGeometricRepresentationItem.IFCRepMapExport), enumString); }
                catch (Exception) { }
            }
            // Settings are pushed into STPRevit only when the model exists; otherwise only the
            // static fields change.
            if (MyPlugIn.STPRevit != null)
            {
                MyPlugIn.STPRevit.Schema = (v ? Schema.IFC2x4 : Schema.IFC2x3);
                MyPlugIn.STPRevit.IFCRhino_Accurate = accurate;
                MyPlugIn.STPRevit.IFCRhino_Rep = IFCRhinoRep;
            }
            #endregion


            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            // Stored as true when IFCRhino_Version lies within the model's Tolerance of 1.0; for
            // example, 1.0 gives true and 2.0 gives false.
            writer.SetBoolean("IFCRhinoWave", System.Math.Abs(MyPlugIn.STPRevit.IFCRhino_Version - 1.0) < MyPlugIn.STPRevit.Tolerance);
            // Any schema other than IFC2x3 is saved as true, which Read maps back to IFC2x4.
            writer.SetBoolean("version2x4", (MyPlugIn.STPRevit.Schema != Schema.IFC2x3));
            writer.SetBoolean("IFCRevitAccurate", MyPlugIn.STPRevit.IFCRhino_Accurate);


            writer.SetString("IFCRhinoRep", MyPlugIn.STPRevit.IFCRhino_Rep.ToString());
            return base.Write(writer);
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary;
            }
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Checked states mirror STPRevit at the moment the menu is built.
            GH_DocumentObject.Menu_AppendItem(menu, "version2x4", SetSchema, true, MyPlugIn.STPRevit.Schema != Schema.IFC2x3);
            GH_DocumentObject.Menu_AppendItem(menu, Text.CE.RhinoAccurate, new EventHandler(SetAccuratePreview), true, MyPlugIn.STPRevit.IFCRhino_Accurate);
            var subMenu = GH_DocumentObject.Menu_AppendItem(menu, Text.CE.DefaultRepMap);
            GH_DocumentObject.Menu_AppendItem(subMenu.DropDown, Text.CE.NoRep, SetCADNone, true, (MyPlugIn.STPRevit.IFCRhino_Rep == IfcGeometricRepresentationItem.IFCRepMapExport.NONE));
            GH_DocumentObject.Menu_AppendItem(subMenu.DropDown, Text.CE.SAT, SetCADSAT, true, (MyPlugIn.STPRevit.IFCRhino_Rep == IfcGeometricRepresentationItem.IFCRepMapExport.SAT));
            GH_DocumentObject.Menu_AppendItem(subMenu.DropDown, Text.CE.DWG, SetCADDWG, true, (MyPlugIn.STPRevit.IFCRhino_Rep == IfcGeometricRepresentationItem.IFCRepMapExport.DWG));
            GH_DocumentObject.Menu_AppendSeparator(menu);
            GH_DocumentObject.Menu_AppendItem(menu, Text.CE.Bake, new EventHandler(this.BakeClicked), true);
            GH_DocumentObject.Menu_AppendItem(menu, Text.CE.UIDMin, MinimizeUniqueIDs);
        }


        /// <summary>
        /// Flips the accurate flag on the shared STPRevit model, which Write then saves; nothing is
        /// recomputed here.
        /// </summary>
        protected void SetAccuratePreview(object sender, EventArgs e)
        {
            MyPlugIn.STPRevit.IFCRhino_Accurate = !MyPlugIn.STPRevit.IFCRhino_Accurate;
        }
        /// <summary>
        /// Toggles between IFC2x3 and IFC2x4 and keeps the model view matched: coordination view
        /// for 2x3, design transfer for 2x4. It then expires the active document and schedules a
        /// new solution after 1 ms so components rebuild for the new schema. The other setting
        /// handlers change STPRevit without recomputing.
        /// </summary>
        protected void SetSchema(object sender, EventArgs e)
        {
            MyPlugIn.STPRevit.Schema = (MyPlugIn.STPRevit.Schema == Schema.IFC2x3 ? Schema.IFC2x4 : Schema.IFC2x3);
            MyPlugIn.STPRevit.ModelView = (MyPlugIn.STPRevit.Schema == Schema.IFC2x3 ? ModelView.COORDINATION_VIEW : ModelView.DESIGN_TRANSFER);

            Grasshopper.Instances.ActiveCanvas.Document.ExpireSolution();
            Grasshopper.Instances.ActiveCanvas.Document.ScheduleSolution(1);
        }
        protected void SetCADNone(object sender, EventArgs e)
        {
            MyPlugIn.STPRevit.IFCRhino_Rep = IfcGeometricRepresentationItem.IFCRepMapExport.NONE;
        }
        protected void SetCADDWG(object sender, EventArgs e)
        {
            MyPlugIn.STPRevit.IFCRhino_Rep = IfcGeometricRepresentationItem.IFCRepMapExport.DWG;
        }
        protected void SetCADSAT(object sender, EventArgs e)
        {
            MyPlugIn.STPRevit.IFCRhino_Rep = IfcGeometricRepresentationItem.IFCRepMapExport.SAT;
        }

        /// <summary>
        /// bake is virtual, so this menu item runs the Revit export defined above.
        /// </summary>
        protected void BakeClicked(object sender, EventArgs e)
        {
            bake();
        }
    }
}
