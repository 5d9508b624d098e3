/*
 * Rhino plug-in entry point that loads at startup, registers .ifc and .ifczip import, and forwards
 * load, shutdown, import and property-panel requests to GGRhinoUtil. It also stores a list of id
 * strings in the saved document: on save it gets them from GGRhinoUtil.writeDoc and writes them
 * after a version header. On open it reads them back and passes the non-empty ones to
 * GGRhinoUtil.ReadDocument.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.FileIO;
using Rhino.PlugIns;
using Rhino.UI;

namespace DALSALIO
{
    [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers=true)]
    public class ggPlugin : FileImportPlugIn
    {
        #region Overrides

        public override PlugInLoadTime LoadTime      {get{return Rhino.PlugIns.PlugInLoadTime.AtStartup;}}
        protected override LoadReturnCode OnLoad(ref string errorMessage)
        {
			// A failure in init is only written to the command line, so the plug-in still finishes
			// loading through the base call.
			try {
                DALSALIO.GGRhinoUtil.init(this);
			}
			catch (Exception ex) {
				Rhino.RhinoApp.Write(ex.Message);
			}
			return base.OnLoad(ref errorMessage);
        }

        /// <summary>
        /// Called by Rhino when the plug-in is shutting down
        /// </summary>
        protected override void OnShutdown()
        {
            DALSALIO.GGRhinoUtil.unload();
        }
		
		protected override FileTypeList AddFileTypes(FileReadOptions options)
        {
            FileTypeList list = new FileTypeList();
            list.AddFileType( "IFC BIM (*.ifc)", ".ifc" );
            list.AddFileType( "IFC BIM (*.ifczip)", ".ifczip" );
            return list;
        }
        /// <summary>
        /// The file-type index is ignored, so both extensions share one import path, and true is
        /// returned whatever ImportModel does.
        /// </summary>
        protected override bool ReadFile(string filename, int index, RhinoDoc doc, FileReadOptions options)
        {
            DALSALIO.GGRhinoUtil.ImportModel(filename, true);
            // Tell Rhino that everything went well
            return true;
        }

        protected override bool ShouldCallWriteDocument(FileWriteOptions options)
        {
            // We don't want to save these IFC objects
            if (options.WriteSelectedObjectsOnly) return false;
            return true;
        }

        protected override void WriteDocument(RhinoDoc doc, BinaryArchiveWriter archive, FileWriteOptions options)
        {
            List<string> ids = DALSALIO.GGRhinoUtil.writeDoc();
            // The layout is chunk version 1.0, the count, then each string; for example, ids "a"
            // and "b" give 1.0, 2, "a", "b". With a null or empty list nothing is written.
            if (null != ids  &&  ids.Count>0) {
                archive.Write3dmChunkVersion(1, 0);
                archive.WriteInt(ids.Count);
                for(int i=0;i<ids.Count;i++) {
                    archive.WriteString(ids[i]);
                }
            }
        }
        protected override void ReadDocument(RhinoDoc doc, BinaryArchiveReader archive, FileReadOptions options)
        {
            int major = 0;
            int minor = 0;
            // The version read is not checked, and any exception while reading is discarded, so it
            // never aborts opening the document.
            try {
                archive.Read3dmChunkVersion(out major, out minor);
                int nIds = archive.ReadInt();
                if (nIds>0) {
                    List<string> ids = new List<string>(nIds);
                    string readId = "";
                    for(int i=0;i<nIds;i++) {
                        readId =   archive.ReadString();
                        if (!string.IsNullOrEmpty(readId)) ids.Add(readId);
                    }
                    if (ids.Count>0)  DALSALIO.GGRhinoUtil.ReadDocument(ids);
                }
            }
            catch (Exception) {
            }
        }

        protected override void ObjectPropertiesPages(List<ObjectPropertiesPage> pages) {
            // Through reflection, the panel is added only when the running ObjectPropertiesPage
            // type has a SelectedObjects property.
            if (null != pages   &&   typeof(ObjectPropertiesPage).GetProperty("SelectedObjects") != null) {
                // We have a user interface panel that can display data about the selected object.
                pages.Add(DALSALIO.GGRhinoUtil.GetIFCPanel());
            }
        }
        #endregion
    }
}
