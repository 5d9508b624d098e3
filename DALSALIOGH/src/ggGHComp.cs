/*
 * Defines the plug-in's base Grasshopper component and three subclasses. Each instance records,
 * through setData, the indices of entities it added to an IFC model; ClearData destructs those
 * entities before the component's outputs are cleared, so a new solve starts without them. Static
 * helpers walk the active canvas and select, lock or unlock, or hide the preview of every ggGHComp
 * found. ggStreamBake writes the shared model GHConstants.ifcModel to a file when triggered, and
 * ggModelExtract outputs that model as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Rhino;
using Rhino.DocObjects;
using Rhino.PlugIns;
using Rhino.Geometry;
using Rhino.Display;
using Rhino.Runtime;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;

using GH_IO.Serialization;

using DALSALIO;
using DALSALIO.Properties;
using DALSALIO.GH;
using DALSALIO.IFC;
using static DALSALIO.IFC.IfcGeometricRepresentationItem;

using GH_IO;
namespace DALSALIO.GH
{
    public class ggGHComp : GH_Component
    {
        /// <summary>
        /// Model that the recorded indices refer to; when null, ClearData uses the shared
        /// GHConstants.ifcModel.
        /// </summary>
        private STPModelData data = null;
        /// <summary>
        /// Indices into the model's entity table; setData appends to them and ClearData empties
        /// them.
        /// </summary>
        private List<int> records = new List<int>();
        /// <summary>
        /// The shared IFC model of the current document (GHConstants keeps it).
        /// </summary>
        protected STPModelData m_file { get { return GHConstants.ifcModel; } }
        /// <summary>
        /// These texts are resolved once through HiddenText.Of when the class is first used.
        /// </summary>
        internal static string IconBasePath = HiddenText.Of("IconBasePath");
        // Other names of the shared models used by the components (aDALSALIO by the Revit ones).
        protected STPModelData Study { get { return GHConstants.ifcModel; } }
        protected STPModelData aDALSALIO { get { return GHConstants.rvtModel; } }
        internal static string hidden_IfcProject = HiddenText.Of("hidden_IfcProject");
        internal static string hidden_IfcSite = HiddenText.Of("hidden_IfcSite");
        internal static string hidden_IfcBuilding = HiddenText.Of("hidden_IfcBuilding");
        internal static string ModName = HiddenText.Of("ModName");
        internal static string SubModName = HiddenText.Of("SubModName");
        internal static string h = HiddenText.Of("h");
        #region Constructor

        public ggGHComp()
          : base(GGUsers.hfm, GGUsers.hfj, GGUsers.hfl,
          GGUsers.hfi, GGUsers.hfi)
        {
        }
        public ggGHComp(string sName, string sAbbreviation, string sDescription,
          string sCategory, string sSubCategory)
          : base(sName, sAbbreviation, sDescription,
          sCategory, sSubCategory)
        {
        }
        #endregion

        #region READ LEGACY COMPATIBILITY
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // Any exception from looking up the chunk is swallowed, so base.Read runs regardless.
            if (reader.ChunkExists(PRIREVIKInfo.hwp))
            {
                try
                {
                    GH_IReader libraryChunk = reader.FindChunk(PRIREVIKInfo.hwp);
                }
                catch (Exception)
                {
                }
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return base.Write(writer);
        }

        #endregion
        #region baking related functionality

        public override void BakeGeometry(Rhino.RhinoDoc doc, List<Guid> obj_ids)
        {
            base.BakeGeometry(doc, obj_ids);
        }

        #endregion
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        { }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        { }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // canUseEnable is the global switch set by enableSSI; while it is off, each solve
            // reports this error but carries on.
            if (PRIREVIKInfo.canUseEnable == false)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "your grasshopper definition uses a newer version of the plugin than your current");
            string sdfsd = "";
            // WriteIcons reports its problem through the ref string; any result other than Done
            // stops the solve with an exception carrying that text.
            if (GeneralPath.WriteIcons(ref sdfsd) != GGUsers.WriteIconsResult.Done)
                throw new Exception(sdfsd + "\r\n" + PRIREVIKInfo.hws + " " + PRIREVIKInfo.hwt);
        }
        public override Guid ComponentGuid
        {
            get { return new Guid(GGUsers.gum); }
        }


        #region preview

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Selects every ggGHComp, subclasses included, in the active canvas's document, then
        /// redraws the canvas.
        /// </summary>
        public static void SelectSSI()
        {
            foreach (var doc_obj in Instances.ActiveCanvas.Document.Objects)
            {
                if (null != (doc_obj as GH_Component))
                    if (null != (doc_obj as ggGHComp))
                        (doc_obj as ggGHComp).Attributes.Selected = true;
            }
            Instances.ActiveCanvas.Refresh();
        }

        /// <summary>
        /// Sets the global flag and applies it to every ggGHComp on the active canvas: enabling
        /// unlocks each one and expires it with a recompute, while disabling locks it and expires
        /// it without one.
        /// </summary>
        public static void enableSSI(bool enable)
        {
            PRIREVIKInfo.canUseEnable = enable;

            if (enable)
            {
                foreach (var doc_obj in Instances.ActiveCanvas.Document.Objects)
                {
                    if (null != (doc_obj as GH_Component))
                        if (null != (doc_obj as ggGHComp))
                        {
                            (doc_obj as ggGHComp).Locked = false;
                            (doc_obj as ggGHComp).ExpireSolution(true);
                        }
                }
            }
            else
            {
                foreach (var doc_obj in Instances.ActiveCanvas.Document.Objects)
                {
                    if (null != (doc_obj as GH_Component))
                        if (null != (doc_obj as ggGHComp))
                        {
                            (doc_obj as ggGHComp).Locked = true;
                            (doc_obj as ggGHComp).ExpireSolution(false);
                        }
                }
            }
            Instances.ActiveCanvas.Refresh();
        }

        public static void previewStatusSSI(bool hidden)
        {
            foreach (var doc_obj in Instances.ActiveCanvas.Document.Objects)
            {
                if (null != (doc_obj as GH_Component))
                    if (null != (doc_obj as ggGHComp))
                    {
                        // Components already in the requested state are skipped, so only the
                        // changed ones get a preview refresh.
                        if ((doc_obj as ggGHComp).Hidden == hidden) continue;
                        (doc_obj as ggGHComp).Hidden = hidden;

                        (doc_obj as ggGHComp).ExpirePreview(true);
                    }
            }
            Instances.ActiveCanvas.Refresh();
        }
        #endregion

        #region solution related functionality
        /// <summary>
        /// The list is appended before the model is stored; passing a null model makes clearing
        /// fall back to the shared model.
        /// </summary>
        public void setData(STPModelData m, List<int> genData)
        {
            this.setData(genData);
            this.data = m;
        }
        /// <summary>
        /// A null list is ignored; repeated calls keep adding to the list until ClearData empties
        /// it.
        /// </summary>
        public void setData(List<int> genData)
        {
            if (genData != null) this.records.AddRange(genData);
        }

        public void setData( int record)
        {
            this.records.Add(record);
        }

        /// <summary>
        /// Destructs the recorded entities first, then lets the base clear the output data.
        /// </summary>
        public override void ClearData()
        {
            // When no model was given, it falls back to the shared model GHConstants.ifcModel.
            STPModelData model = this.data;
            if (model == null)
                model = GHConstants.ifcModel;
            foreach (var record in this.records)
            {
                // Indices past the end of the entity table and null entries are skipped. The list is emptied
                // either way, so each item is destructed at most once per clear.
                if (record < model.Entities.Count)
                {
                    var item = model.Entities[record];
                    if (item != null) item.Destruct(false);
                }
            }
            this.records.Clear();
            base.ClearData();
        }

        /// <summary>
        /// Destructs the given indices in the shared model only, ignoring this.data and leaving
        /// this.records untouched; each index must point to a non-null entry inside the table.
        /// </summary>
        public void ClearData(List<int> data)
        {
            STPModelData model = GHConstants.ifcModel;
            foreach (var record in data)
            {
                model.Entities[record].Destruct(false);
            }
            base.ClearData();
        }
        #endregion
    }


    /// <summary>
    /// Fixes the category and subcategory for its subclasses, which pass only a name, nickname and
    /// description.
    /// </summary>
    public class ggGHCompStructureAttribute : ggGHComp
    {
        public ggGHCompStructureAttribute()
          : base(GGUsers.hfm, GGUsers.hfj, GGUsers.hfl, GGUsers.hfi, GGUsers.hfi)
        {
        }
        public ggGHCompStructureAttribute(string sName, string sAbbreviation, string sDescription )
          : base(sName, sAbbreviation, sDescription, PRIREVIKInfo.hvy, PRIREVIKInfo.hwr)
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(GGUsers.hse); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

    }

    public class ggStreamBake : ggGHCompStructureAttribute
    {
        public override Guid ComponentGuid
        {
            get { return new Guid(GGUsers.hsx); }
        }

        #region CommonComponentFunctionality

        protected override Bitmap Icon => Resources.qgf;

        public ggStreamBake() :
          base(PRIREVIKInfo.hwp + GGUsers.hsv, GGUsers.hsu, GGUsers.hry)
        {
            // Turns off this component's viewport preview from the start.
            Hidden = true;
        }
        
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input 0 is the file name; input 1 is a Boolean trigger that defaults to false.
            pManager.AddTextParameter(GGUsers.hnf, GGUsers.hqg, GGUsers.hrr, GH_ParamAccess.item);
            pManager.AddBooleanParameter(GGUsers.hrt, GGUsers.hoj, GGUsers.hrt, GH_ParamAccess.item, false);

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter(GGUsers.hrs, GGUsers.hrq, GGUsers.hrs, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                GH_String fullFileName = null;
                if (DA.GetData(0, ref fullFileName))
                {
                    GH_Boolean DoIt = new GH_Boolean();
                    // Nothing is saved and no output is set unless a name is given and the trigger
                    // is true.
                    if (DA.GetData(1, ref DoIt) && DoIt.Value)
                    {
                        String filename = fullFileName.Value;
                        // Appends the PRIREVIKInfo.hhf extension when the name lacks it, so a name
                        // X becomes X followed by that extension. The check is case-sensitive, so
                        // a name ending in the extension in a different case still gets it
                        // appended.
                        if (fullFileName.Value.EndsWith(PRIREVIKInfo.hhf) == false)
                            filename = filename + PRIREVIKInfo.hhf;
                        #region save
                        GH_GGBakeStructure.SimpleIfcExporter(filename, false, GHConstants.ifcModel, false);
                        #endregion
                        // Outputs the current short time, a separator and the name as entered,
                        // without any extension added above.
                        DA.SetData(0, new GH_String(System.DateTime.Now.ToShortTimeString() + Program.separator + fullFileName));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures become a component error that includes the stack trace instead of
                // escaping the solve.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, PRIREVIKInfo.hilon + ex.Message + ex.StackTrace);
            }
        }
        #endregion    
    }


    public class ggModelExtract : ggGHCompStructureAttribute
    {
        public override Guid ComponentGuid
        {
            get { return new Guid(GGUsers.huu); }
        }

        #region CommonComponentFunctionality

        protected override Bitmap Icon => Resources.qgf;

        public ggModelExtract() :
          base(PRIREVIKInfo.hwp + GGUsers.hoy, GGUsers.hpa, GGUsers.hpg)
        {
            Hidden = true;

        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // A single Boolean trigger, false by default.
            pManager.AddBooleanParameter(GGUsers.hrt, GGUsers.hoj, GGUsers.hrt, GH_ParamAccess.item, false);

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter(GGUsers.hao, GGUsers.hmi, GGUsers.hao, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                Boolean doIt = false;
                // Outputs the shared model's text only when the trigger is true; otherwise the
                // output stays empty.
                if (DA.GetData(0, ref doIt))
                {

                    if (doIt)
                    {
                        DA.SetData(0, GHConstants.ifcModel.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, PRIREVIKInfo.hilon + ex.Message + ex.StackTrace);
            }
        }
        #endregion
    }
}
