/*
 * Provides the IFC bake component: its context menu edits export options on the shared model
 * GHConstants.ifcModel, and its bake action saves that model to a file chosen in a save dialog.
 * The handlers for schema, angle units and target change a model property, then expire the active
 * document and schedule a new solution so downstream components see the change. Read restores the
 * options into the static fields and then copies them onto the shared model when one exists. Write
 * stores them from the model, not from the statics. Because the model is shared, changing the
 * options on one instance changes them for all.
 */
using System;

using System.Windows.Forms;

using Rhino;
using Rhino.DocObjects;
using Rhino.PlugIns;
using Rhino.Geometry;
using Rhino.Display;
using Rhino.Runtime;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;

using GH_IO.Serialization;

using DALSALIO;

using DALSALIO.IFC;
using static DALSALIO.IFC.IfcGeometricRepresentationItem;
using DALSALIO.GH;

namespace DALSALIO.GH
{
    /// <summary>
    /// Bake component for the IFC export. The settings menus write straight into GHConstants.ifcModel, so
    /// every instance on the canvas shares one set of export options.
    /// </summary>
    public class GH_GGBakeIFC : DALSALIO.GH.GH_GGBakeStructure
    {
        /// <summary>
        /// These statics hold values loaded by Read; the menus and Write work on GHConstants.ifcModel
        /// instead.
        /// </summary>
        internal static bool useRadians = true;
        /// <summary>
        /// Settings each document's new model is made with: bakeAPI picks IFC4A1 over IFC2x3.
        /// </summary>
        internal static bool bakeAPI = false;
        internal static bool bakeAPIparams_virtualFunctor = false;
        internal static string bakeAPIparams = "";
        internal static bool schemaIfc4 = false;
        internal static bool accuratePreview = true;
        /// <summary>
        /// Last CAD representation parsed by Read; it keeps its previous value when the stored text
        /// does not parse.
        /// </summary>
        internal static IFCRepMapExport cadExport = IFCRepMapExport.NONE;

        public GH_GGBakeIFC() :
            base(new GH_InstanceDescription(PRIREVIKInfo.hvs, "IFC", "bake_structure_Description", PRIREVIKInfo.hvy, PRIREVIKInfo.hwr))
        {
        }

        #region props

        public override Guid ComponentGuid
        {
            get { return new Guid(GGUsers.hfi); }
        }

        #endregion

        #region ggBAKE 


        /// <summary>
        /// Runs when a bake is triggered; cancelling the dialog leaves the model unsaved and does
        /// nothing else.
        /// </summary>
        internal override void bake()
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = aab.hur;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Saves the shared model GHConstants.ifcModel to the chosen path.
                GH_GGBakeStructure.SimpleIfcExporter(saveFileDialog.FileName, true, GHConstants.ifcModel, true);
            }
        }

        #endregion

        #region ToolStripMenuItem handling preview

        /// <summary>
        /// Each check mark reflects the current state of GHConstants.ifcModel, so the menu stays in step with
        /// whatever was last loaded or toggled.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            ToolStripSeparator toolStripSeparator = Menu_AppendSeparator(menu);
            // Checked whenever the schema is anything other than IFC2x3, which matches what
            // SetSchema toggles and what Write stores.
            ToolStripMenuItem toolStripMenuItem = Menu_AppendItem(menu, aab.hns, this.SetSchema, true, GHConstants.ifcModel.ExportFlag != Schema.IFC2x3);
            ToolStripMenuItem toolStripMenuItem1 = Menu_AppendItem(menu, aab.hnw, this.SetAccuratePreview, true, GHConstants.ifcModel.IFCRhino_Accurate);
            ToolStripMenuItem toolStripMenuItem2 = Menu_AppendItem(menu, GGUsers.hfn);
            // The three CAD representation items act as a radio group: each handler sets one
            // value, so at most one is checked.
            Menu_AppendItem(toolStripMenuItem2.DropDown, GGUsers.hfu, new EventHandler(this.SetCADNone), true, GHConstants.ifcModel.IFCRhino_Rep == IFCRepMapExport.NONE);
            Menu_AppendItem(toolStripMenuItem2.DropDown, GGUsers.hft, new EventHandler(this.SetCADSAT), true, GHConstants.ifcModel.IFCRhino_Rep == IFCRepMapExport.SAT);
            Menu_AppendItem(toolStripMenuItem2.DropDown, GGUsers.hfs, new EventHandler(this.SetCADDWG), true, GHConstants.ifcModel.IFCRhino_Rep == IFCRepMapExport.DWG);
            ToolStripMenuItem toolStripMenuItem3 = Menu_AppendItem(menu, GGUsers.hfq);
            // One item per ExportTarget name, in declaration order, all sharing the SetTarget
            // handler; the item at a position is checked when the model's target, cast to int,
            // equals that position.
            String[] strArray = System.Enum.GetNames(typeof(ExportTarget));
            EventHandler eventHandler = new EventHandler(this.SetTarget);
            int modelview = (int)GHConstants.ifcModel.Target;
            int index = 0;
            for (; index < strArray.Length; ++index)
            {
                Menu_AppendItem(toolStripMenuItem3.DropDown, strArray[index], eventHandler, true, modelview == index);
            }
            Menu_AppendSeparator(menu);
            Menu_AppendItem(menu, aab.hoc, new EventHandler(this.Menu_Clicked), true);
            ToolStripMenuItem utilitar = Menu_AppendItem(menu, PRIREVIKInfo.hwp + aab.hes);
            Menu_AppendItem(menu, aab.hnm, new EventHandler(this.MinimizeUniqueIDs));
            Menu_AppendItem(utilitar.DropDown, aab.hmq + PRIREVIKInfo.hwp + aab.hes, new EventHandler(SelectSSI));
            Menu_AppendItem(utilitar.DropDown, aab.hmu + PRIREVIKInfo.hwp + aab.hes, new EventHandler(EnableSSI));
            Menu_AppendItem(utilitar.DropDown, aab.hnh + PRIREVIKInfo.hwp + aab.hes, new EventHandler(DisableSSI));
            Menu_AppendItem(utilitar.DropDown, aab.hmw + PRIREVIKInfo.hwp + aab.hes, new EventHandler(EnablePreviewSSI));
            Menu_AppendItem(utilitar.DropDown, aab.hmn + PRIREVIKInfo.hwp + aab.hes, new EventHandler(DisablePreviewSSI));
        }

        /// <summary>
        /// Maps the clicked item's caption back to an ExportTarget. A sender that is not a menu
        /// item, or a caption that is not an enum name, leaves the target unchanged and starts no
        /// new solution, because the parse exception is swallowed.
        /// </summary>
        protected void SetTarget(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem == null)
            {
                return;
            }
            try
            {
                GHConstants.ifcModel.Target = (ExportTarget)Enum.Parse(typeof(ExportTarget), toolStripMenuItem.Text);
                // Expiring first and then scheduling with a 1 ms delay makes the document
                // recompute with the new target after the menu event returns.
                Instances.ActiveCanvas.Document.ExpireSolution();
                Instances.ActiveCanvas.Document.ScheduleSolution(1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggles between two schemas: any non-IFC2x3 flag becomes IFC2x3, and IFC2x3 becomes
        /// IFC4. The model view is then set to match, e.g. IFC2x3 gives IFC2X3_Extended_FM_V1_0.
        /// </summary>
        protected void SetSchema(object sender, EventArgs e)
        {
            GHConstants.ifcModel.ExportFlag = GHConstants.ifcModel.ExportFlag != Schema.IFC2x3 ? Schema.IFC2x3 : Schema.IFC4;
            GHConstants.ifcModel.CurrentModelView = GHConstants.ifcModel.ExportFlag == Schema.IFC2x3 ? ModelView.IFC2X3_Extended_FM_V1_0 : ModelView.IFC4_ADD2_IDM_V1_0;
            Instances.ActiveCanvas.Document.ExpireSolution();
            Instances.ActiveCanvas.Document.ScheduleSolution(1);
        }

        /// <summary>
        /// Flips the radians setting and recomputes the angle factor: 1.0 for radians, otherwise
        /// ggBasic.DEGREES_TO_RADIANS; Write later derives the stored flag from this factor.
        /// </summary>
        protected void SetRadians(object sender, EventArgs e)
        {
            GH_GGBakeIFC.useRadians = !GH_GGBakeIFC.useRadians;
            GHConstants.ifcModel.PlaneAngleFactor = GH_GGBakeIFC.useRadians ? 1.0 : ggBasic.DEGREES_TO_RADIANS;
            Instances.ActiveCanvas.Document.ExpireSolution();
            Instances.ActiveCanvas.Document.ScheduleSolution(1);
        }

        #endregion

        #region IO

        /// <summary>
        /// Loads in two passes: first into the statics, then onto GHConstants.ifcModel when it is
        /// not null. A missing key leaves its static at the previous value.
        /// </summary>
        public override bool Read(GH_IReader reader)
        {
            bool flag = false;
            // aab.hlx holds the inverse of useRadians; when GGUsers.hfk is also present it is read
            // second and wins.
            if (reader.TryGetBoolean(aab.hlx, ref flag))
            {
                GH_GGBakeIFC.useRadians = !flag;
            }
            if (reader.TryGetBoolean(GGUsers.hfk, ref flag))
            {
                GH_GGBakeIFC.useRadians = flag;
            }
            // flag restarts at false for the schema keys, and when both are present aab.hns, read
            // last, decides. The value left in flag is what sets ExportFlag below, so with neither
            // key present the model gets IFC2x3.
            flag = false;
            if (reader.TryGetBoolean(GGUsers.hee, ref flag))
            {
                GH_GGBakeIFC.schemaIfc4 = flag;
            }
            if (reader.TryGetBoolean(aab.hns, ref flag))
            {
                GH_GGBakeIFC.schemaIfc4 = flag;
            }
            // The model receives this local rather than the static, so a missing key sets
            // IFCRhino_Accurate to false.
            bool AccuratePreview = false;
            if (reader.TryGetBoolean(GGUsers.hfb, ref AccuratePreview))
            {
                GH_GGBakeIFC.accuratePreview = AccuratePreview;
            }

            string cadPreview = "";
            // The stored text is the enum name written by Write; a name that does not parse is
            // ignored.
            if (reader.TryGetString(aab.hmb, ref cadPreview))
            {
                try
                {
                    GH_GGBakeIFC.cadExport = (IFCRepMapExport)Enum.Parse(typeof(IFCRepMapExport), cadPreview);
                }
                catch (Exception)
                {
                }
            }
            // Skipped when no shared model exists yet; the statics then carry the loaded values
            // alone.
            if (GHConstants.ifcModel != null)
            {
                GHConstants.ifcModel.PlaneAngleFactor = GH_GGBakeIFC.useRadians ? 1.0 : ggBasic.DEGREES_TO_RADIANS;
                GHConstants.ifcModel.ExportFlag = flag ? Schema.IFC4 : Schema.IFC2x3;
                GHConstants.ifcModel.IFCRhino_Accurate = AccuratePreview;
                GHConstants.ifcModel.IFCRhino_Rep = GH_GGBakeIFC.cadExport;
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IWriter writer)
        {
            // Stored as true when PlaneAngleFactor is within the model tolerance of 1.0, i.e.
            // radians; a factor further away is stored as false and reads back as degrees.
            writer.SetBoolean(GGUsers.hfk, Math.Abs(GHConstants.ifcModel.PlaneAngleFactor - 1.0) < GHConstants.ifcModel.Tolerance);
            // Written under aab.hns, the key Read checks last for the schema, so reloading
            // restores IFC4 for any non-IFC2x3 flag.
            writer.SetBoolean(aab.hns, GHConstants.ifcModel.ExportFlag != Schema.IFC2x3);
            writer.SetBoolean(GGUsers.hfb, GHConstants.ifcModel.IFCRhino_Accurate);
            // Stored as the enum name so Read can parse it back with Enum.Parse.
            writer.SetString(aab.hmb, GHConstants.ifcModel.IFCRhino_Rep.ToString());
            return base.Write(writer);
        }

        #endregion

        #region preview: Inspector goo icon preview


        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        /// <summary>
        /// These handlers change the shared model only; unlike the schema and target handlers, they
        /// do not expire the solution.
        /// </summary>
        protected void SetAccuratePreview(object sender, EventArgs e)
        {
            GHConstants.ifcModel.IFCRhino_Accurate = !GHConstants.ifcModel.IFCRhino_Accurate;
        }
        protected void SetCADNone(object sender, EventArgs e)
        {
            GHConstants.ifcModel.IFCRhino_Rep = IFCRepMapExport.NONE;
        }

        protected void SetCADDWG(object sender, EventArgs e)
        {
            GHConstants.ifcModel.IFCRhino_Rep = IFCRepMapExport.DWG;
        }

        protected void SetCADSAT(object sender, EventArgs e)
        {
            GHConstants.ifcModel.IFCRhino_Rep = IFCRepMapExport.SAT;
        }
        #endregion
    }
}
