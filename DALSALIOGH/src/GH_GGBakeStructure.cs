/*
 * Exports the entity list of an STPModelData to a STEP text file or an .ifczip archive, and
 * optionally writes geometry maps into the same folder. SimpleIfcExporter first adds proxy
 * elements, marked with a DELETED owner history, for every ID reported by the export components on
 * the active canvas. It then streams a header, each entity's text and a footer, and finally
 * destructs those proxies. A second pass exports representation maps in the format chosen by
 * IFCRhino_Rep. The class is also a floating Grasshopper parameter whose data is always one false
 * boolean; exports start from menu handlers, not from solving.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO.Compression;

using System.Drawing;

using Grasshopper.Kernel;

using DALSALIO.IFC;

namespace DALSALIO.GH
{
    /* ==IFC Structure */
    public class GH_GGBakeStructure : GH_Param<Grasshopper.Kernel.Types.GH_Boolean>, IGH_StateAwareObject
    {
        /// <summary>
        /// Lets derived components such as the Revit bake supply their own name, category and
        /// description.
        /// </summary>
        public GH_GGBakeStructure(GH_InstanceDescription tag)
            : base(tag)
        {

        }
        public GH_GGBakeStructure()
          : base(new GH_InstanceDescription(MyPlugIn.StructureName + Text.mIFC, Text.mBAKE, $">> Export IFC structure", MyPlugIn.StructureCategory, MyPlugIn.StructureSubCategory))
        {

        }
        /// <summary>
        /// Shows a save dialog and exports MyPlugIn.STP; cancelling the dialog writes nothing.
        /// Derived classes override this to export a different model.
        /// </summary>
        internal virtual void bake()
        {
            var sfd = new SaveFileDialog();
            sfd.Filter = Text.CE.STFilter;

            if (sfd.ShowDialog() != DialogResult.OK) return;

            SimpleIfcExporter(sfd.FileName, true, MyPlugIn.STP, true);


        }

        /// <summary>
        /// path picks the output: a name ending in ".ifczip" (case-sensitive) gets a zip with one
        /// .ifc entry, and any other path gets a plain text file. destruct picks how a missing
        /// context is reported: a message box and return when true, an exception when false.
        /// ShowProgress allows the dialog, which the write pass shows only above 100000 entities.
        /// </summary>
        internal static void SimpleIfcExporter(string path, bool destruct, STPModelData data, bool ShowProgress)
        {
            IfcContext Project = data.Context;
            if (Project == null)
            {
                if (destruct)
                {
                    System.Windows.Forms.MessageBox.Show(Text.CE.NoHeaderMSG, Text.CE.ExportMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                    throw new Exception(Text.CE.NoHeader);
            }
            try
            {
                // Canvas modifiers stay off for the whole export; every later exit, including
                // cancels and the NONE return, turns them back on.
                Grasshopper.Instances.ActiveCanvas.ModifiersEnabled = false;

                StreamWriter stp = null;
                // Collects the entity indices of the deletion proxies created below, so they can
                // be destructed after the file is written.
                List<int> StreamedObjectIDs = new List<int>();
                // all ifc inputs:
                IfcProject ifcProject = Project as IfcProject;


                // Deletion proxies are added only when the context is an IfcProject with a root
                // element; otherwise the file holds just the existing entities.
                if (ifcProject != null)
                {
                    IfcSpatialElement rootElement = ifcProject.RootElement;
                    if (rootElement != null)
                    {
                        #region DELETE
                        IfcBuildingElementProxyType DeleteType = null;
                        // The two branches differ in which component type supplies the IDs and in
                        // the proxy constructor used. Both pass StreamedObjectIDs, so the proxies
                        // are listed for the cleanup after writing.
                        if (data == MyPlugIn.STPRevit)
                        {
                            foreach (var o in Grasshopper.Instances.ActiveCanvas.Document.Objects)
                            {
                                GH_Component comp = o as GH_Component;
                                if (comp != null)
                                {
                                    var RevitComp = comp as DALSALIO.GH.IFC.ggCreateRevitElementGeneric;

                                    if (RevitComp != null)
                                    {
                                        // Each exported ID becomes a proxy carrying that GlobalId
                                        // and the DELETED owner history, so the written file
                                        // records the element as deleted.
                                        var IDs = RevitComp.GetExportIds();
                                        foreach (var id in IDs)
                                            new IfcBuildingElementProxy(rootElement, DeleteType, StreamedObjectIDs) { GlobalId = id }.OwnerHistoryIndex = data.GetOwnerHistory(IfcChangeActionEnum.DELETED).StepId;
                                    }

                                }
                            }
                        }
                        else { // Not Revit, so stuff that was created using prireVik's export components

                            foreach (var o in Grasshopper.Instances.ActiveCanvas.Document.Objects)
                            {
                                GH_Component comp = o as GH_Component;
                                if (comp != null)
                                {
                                    var IFCComp = comp as DALSALIO.GH.IFC.ggCreateIFCElementGeneric;
                                    if (IFCComp != null)
                                    {
                                        var IDs = IFCComp.GetExportIds();
                                        foreach (var id in IDs)
                                            new IfcBuildingElementProxy(rootElement, (IfcRepresentationItem)null, StreamedObjectIDs) { GlobalId = id }.OwnerHistoryIndex = data.GetOwnerHistory(IfcChangeActionEnum.DELETED).StepId;
                                    }

                                }
                            }
                        }

                        #endregion
                    }
                }


                // creates IFC Soup
                bool SaveAsIFCZIP = path.EndsWith(".ifczip");
                ZipArchive ifcZipArchive = null;
                if (SaveAsIFCZIP == true)
                {
                    // ZipArchiveMode.Create needs a file that does not exist yet, so any existing
                    // archive is removed first.
                    if (File.Exists(path)) File.Delete(path);

                    ifcZipArchive = ZipFile.Open(path, ZipArchiveMode.Create);

                    // The entry is named after the archive; for example, model.ifczip holds
                    // model.ifc.
                    ZipArchiveEntry entry = ifcZipArchive.CreateEntry(Path.GetFileNameWithoutExtension(path) + ".ifc");
                    stp = new StreamWriter(entry.Open());
                }
                else
                {
                    stp = new StreamWriter(path);
                }

                // Write the file ID
                stp.WriteLine(data.FileID(path));

                // Exports with over 100000 entities get a cancellable progress dialog; smaller
                // ones use the plain loop below, which writes the same lines.
                if (ShowProgress && data.streamedGeometries.Count > 100000)
                {
                    var prog = new DALSALIO.dialogs.Progress();
                    prog.Max = data.streamedGeometries.Count;
                    prog.Show();
                    int n = 0;
                    // Index 0 is skipped in every pass, and entities that are null or print as an
                    // empty string are left out of the file.
                    for (int i = 1; i < data.streamedGeometries.Count; i++)
                    {

                        // add the line by line stream
                        n++; if (n > 500)
                        {
                            n = 0;
                            prog.State = i;
                            if (prog.cancel == true)
                            {
                                // On cancel the writer and archive are closed before File.Delete,
                                // and canvas modifiers are restored before the method returns.
                                prog.Close();
                                stp.Close();
                                if (SaveAsIFCZIP == true)
                                    ifcZipArchive.Dispose();
                                File.Delete(path);
                                Grasshopper.Instances.ActiveCanvas.ModifiersEnabled = true;
                                return;
                            }
                            prog.Update();
                        }

                        var e = data.streamedGeometries[i];
                        if (e != null)
                        {
                            var entityAsString = e.ToString();
                            if (entityAsString != "")
                            {
                                stp.WriteLine(entityAsString);
                            }
                        }
                    }
                    prog.Close();
                }
                else
                {
                    for (int i = 1; i < data.streamedGeometries.Count; i++)
                    {
                        var e = data.streamedGeometries[i];
                        if (e != null)
                        {
                            var entityAsString = e.ToString();
                            if (entityAsString != "")
                            {
                                stp.WriteLine(entityAsString);
                            }
                        }
                    }
                }

                // required for valid soup file.
                stp.WriteLine(data.FileEnd());
                // Closing the writer also closes the zip entry stream, which must finish before
                // the archive is disposed further down.
                stp.Close();

                // destoy set unchanged objects
                if (StreamedObjectIDs.Count > 0)
                {
                    // For the Revit model, Destruct is called on the recorded indices in data
                    // itself; for any other data, the same indices are applied to MyPlugIn.STP's
                    // list.
                    if (data == MyPlugIn.STPRevit)
                        for (int ii = 0; ii < StreamedObjectIDs.Count; ii++)
                            data.streamedGeometries[StreamedObjectIDs[ii]].Destruct(false);
                    else
                    {
                        for (int ii = 0; ii < StreamedObjectIDs.Count; ii++)
                        {
                            MyPlugIn.STP.streamedGeometries[StreamedObjectIDs[ii]].Destruct(false);
                        }
                    }
                }

                if (SaveAsIFCZIP == true)
                {
                    ifcZipArchive.Dispose();
                }

            }
            catch (Exception ex)
            {
                // Write errors are only printed; the map export below still runs.
                ggBasic.printMessage(Text.CE.messagePrefix + ex.Message);
            }

            // Failures in this pass are swallowed without a message, and control still falls
            // through to re-enable modifiers.
            try
            {
                bool DestructAbsTol = false;
                double AbsTolerance = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
                Rhino.RhinoDoc.ActiveDoc.Objects.UnselectAll();

                // set the rhino model path to where the IFC file will be saved
                string dir = System.IO.Path.GetDirectoryName(path);

                // use this to keep track or model additions
                List<System.Guid> newModelAdditions = new List<System.Guid>();

                // NONE means no representation-map export, so the method ends here after
                // re-enabling modifiers.
                if (data.IFCRhino_Rep == IfcGeometricRepresentationItem.IFCRepMapExport.NONE)
                {
                    Grasshopper.Instances.ActiveCanvas.ModifiersEnabled = true;
                    return;
                }

                Rhino.DocObjects.ObjectAttributes Att = Rhino.RhinoDoc.ActiveDoc.CreateDefaultAttributes();

                // The dialog is always created, but it is shown only when ShowProgress is true.
                var prog = new DALSALIO.dialogs.Progress();
                if (ShowProgress)
                {
                    prog.Max = data.streamedGeometries.Count;
                    prog.Show();

                }

                for (int i = 1; i < data.streamedGeometries.Count; i++)
                {
                    var o = data.streamedGeometries[i];
                    // Type products export their maps, representation maps are passed over, and
                    // buildings export their representation items; other entities are ignored.
                    if (o is IfcTypeProduct)
                    {
                        // Progress is refreshed and cancellation checked once per map, not per
                        // entity; cancelling here keeps the IFC file already written.
                        var reps = (o as IfcTypeProduct).RepresentationMaps;
                        for (var n = 0; n < reps.Count; n++)
                        {
                            prog.State = i;
                            if (prog.cancel == true)
                            {
                                prog.Close();
                                Grasshopper.Instances.ActiveCanvas.ModifiersEnabled = true;
                                return;
                            }
                            prog.Update();

                            // Each non-null map is exported with the IFC file's directory, the
                            // type's GlobalId and the chosen format.
                            if (reps[n] != null)
                                (reps[n]).ExportMap(dir, (o as IfcTypeProduct).GlobalId, data.IFCRhino_Rep);
                        }
                    }
                    else
                        if (o is IfcRepresentationMap) { }
                    else
                        if (o is IfcBuilding)
                    {
                        (o as IfcBuilding).ExportRepresentationItems(dir, (o as IfcBuilding).GlobalId, data.IFCRhino_Rep);
                    }
                }

                prog.Close();

                if (DestructAbsTol)
                {
                    foreach (System.Guid id in newModelAdditions)
                    {
                        Rhino.RhinoDoc.ActiveDoc.Objects.Delete(id, true);
                    }
                }
                // Att comes from the document's default attributes, so this asks Rhino, without
                // prompting, to delete that layer.
                Rhino.RhinoDoc.ActiveDoc.Layers.Delete(Att.LayerIndex, true);
            }
            catch (Exception) { }

            Grasshopper.Instances.ActiveCanvas.ModifiersEnabled = true;
        }

        protected override void CollectVolatileData_Custom()
        {
            // The parameter always holds exactly one false boolean, whatever is connected; exports
            // happen through bake(), not through this value.
            m_data.Clear();
            m_data.Append(new Grasshopper.Kernel.Types.GH_Boolean(false));
        }

        public override void CreateAttributes()
        {
            // Gives this parameter GH_GGBakeSwitchAttributes in place of the default canvas
            // attributes.
            m_attributes = new GH_GGBakeSwitchAttributes(this);
        }

        /// <summary>
        /// The saved state string is ignored; loading only expires the solution so the parameter
        /// recomputes.
        /// </summary>
        public void LoadState(string state)
        {
            this.ExpireSolution(false);
        }

        /// <summary>
        /// bake is virtual, so derived components run their own export from this handler.
        /// </summary>
        protected void Menu_Clicked(object sender, EventArgs e)
        {
            bake();
        }

        /// <summary>
        /// These handlers forward to static methods on ggGHComp and keep no state in this object.
        /// </summary>
        protected void SelectSSI(object sender, EventArgs e)
        {
            ggGHComp.SelectSSI();
        }
        protected void DisableSSI(object sender, EventArgs e)
        {
            ggGHComp.enableSSI(false);
        }
        protected void EnableSSI(object sender, EventArgs e)
        {
            ggGHComp.enableSSI(true);
        }
        protected void DisablePreviewSSI(object sender, EventArgs e)
        {
            ggGHComp.previewStatusSSI(true);
        }
        protected void EnablePreviewSSI(object sender, EventArgs e)
        {
            ggGHComp.previewStatusSSI(false);
        }
        protected void MinimizeUniqueIDs(object sender, EventArgs e)
        {
            ggGuidComp.MinimizeUniqueIds();
        }

        protected void SetRole(object sender, EventArgs e)
        {
            // If sender is not a ToolStripMenuItem, item is null and the resulting exception is
            // swallowed, leaving the role unchanged; otherwise the item's text becomes the owner
            // role.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            try
            {
                OwnerHistorySettings.Default.OwnerRole = item.Text;
            }
            catch (Exception) { }
        }

        public void UIKeyDownEventHandler(Grasshopper.GUI.GH_MenuCustomControl sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Always returns the same constant, so no per-object state passes through SaveState and
        /// LoadState.
        /// </summary>
        public string SaveState()
        {
            return Text.CE.SaveState;
        }

        public override GH_ParamData DataType
        {
            get
            {
                return GH_ParamData.remote;
            }
        }

        /// <summary>
        /// A floating kind means the parameter sits on the canvas on its own rather than belonging
        /// to a component.
        /// </summary>
        public override GH_ParamKind Kind
        {
            get
            {
                return GH_ParamKind.floating;
            }
        }

        /// <summary>
        /// Hidden keeps this base parameter off the toolbar; the Revit subclass overrides it to
        /// primary.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        /// <summary>
        /// The GUID comes from a resource string, and Grasshopper uses it to recognise saved
        /// instances, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(Text.CE.StructureGuid); }
        }

        protected override Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.BakeIcon;
            }
        }

        /// <summary>
        /// Returning false keeps the parameter from switching to icon display.
        /// </summary>
        public override bool IconCapableUI
        {
            get
            {
                return false;
            }
        }
    }
}
