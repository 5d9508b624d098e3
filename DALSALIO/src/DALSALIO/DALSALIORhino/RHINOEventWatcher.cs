using System;
using Rhino;

namespace DALSALIO.DALSALIORhino
{
    /// <summary>
    /// Watches the Rhino document for the plug-in: a change of the document's properties (its
    /// units) makes the model dirty, and a dirty model takes the document's scales again; a new or
    /// opened drawing starts a new model, before an opened file's chunk is read into it.
    /// </summary>
    internal partial class RHINOEventWatcher
    {
        internal bool mDirty;

        internal void SubscribeDocumentEvents()
        {
            RhinoDoc.DocumentPropertiesChanged += OnDocumentPropertiesChanged;
            RhinoDoc.NewDocument += OnNewOrOpenDocument;
            RhinoDoc.BeginOpenDocument += OnNewOrOpenDocument;
        }

        internal void SetDirty(bool dirty)
        {
            mDirty = dirty;
            if (mDirty) mDirty = !GGRhino.setScales();
        }

        void OnDocumentPropertiesChanged(object sender, DocumentEventArgs e)
        {
            SetDirty(true);
        }

        void OnNewOrOpenDocument(object sender, DocumentEventArgs e)
        {
            GGRhinoUtil.CleanRhinoFile();
        }
    }
}
