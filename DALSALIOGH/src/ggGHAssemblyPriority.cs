/*
 * At Grasshopper load, registers icons, short names and symbols for two categories, sets scales,
 * and wires one static GHDocumentReceptor to Rhino document-property changes and to Grasshopper
 * documents being added and removed. The receptor keeps one IFC and one RVT model entry per
 * document, keyed by RuntimeID. Each time a document is added or the canvas switches to a
 * document, it points the shared GHConstants.ifcModel and rvtModel at that document's entries,
 * creating them the first time. It also hooks each document's solution start and end, to hold back
 * components of the ggStreamBake and ggModelExtract types until a second pass.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Rhino;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.GH;
using DocumentModelData = ModelDataEntry;

namespace DALSALIO.GH
{
    public class ggGHInit: GH_AssemblyPriority
    {
        /// <summary>
        /// One receptor for the whole session; its per-document dictionaries live as long as the
        /// plugin is loaded.
        /// </summary>
        internal static GHDocumentReceptor ggiGreceptor = new GHDocumentReceptor();

        /// <summary>
        /// Any exception during registration is shown in a message box and turns the result into
        /// Abort.
        /// </summary>
        public override GH_LoadingInstruction PriorityLoad()
        {
            try
            {
                Instances.ComponentServer.AddCategoryIcon(GHConstants.categoryIfc, DALSALIO.Properties.Resources.qed);
                Instances.ComponentServer.AddCategoryShortName(GHConstants.categoryIfc, "qed");

                Instances.ComponentServer.AddCategorySymbolName(GHConstants.categoryIfc, 'I');

                Instances.ComponentServer.AddCategoryIcon(GHConstants.categoryRhino, DALSALIO.Properties.Resources.qed);
                Instances.ComponentServer.AddCategoryShortName(GHConstants.categoryRhino, "qef");

                Instances.ComponentServer.AddCategorySymbolName(GHConstants.categoryRhino, 'R');

                DALSALIO.DALSALIORhino.GGRhino.setScales();
                // Rhino document property changes, such as units, re-run setScales through the
                // receptor.
                RhinoDoc.DocumentPropertiesChanged += ggGHInit.ggiGreceptor.ggmGRhiDocVarChan;

                // The canvas-switch handler is not attached here; ggmGHDocAdded attaches it on the
                // first added document, when an active canvas exists.
                Instances.DocumentServer.DocumentAdded += ggiGreceptor.ggmGHDocAdded;
                Instances.DocumentServer.DocumentRemoved += ggiGreceptor.ggmGHDocRemoved;
                return GH_LoadingInstruction.Proceed;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Exception in prireVik.PriorityLoad...\n" + GHConstants.geometryPath + "\n" + e.Message + "\n" + e.StackTrace);
            }
            return GH_LoadingInstruction.Abort;
        }
    }
}

/// <summary>
/// Keeps per-document model entries and runs the two-pass locking of the bake and extract
/// components; its static flags and lists are shared by every document.
/// </summary>
internal class GHDocumentReceptor
{
    /// <summary>
    /// giggiGBakeIFCCompReady stays true from the start that locks components until an end pass
    /// finds nothing left to unlock; ggiGDestructIFCCompParams false turns the locking off;
    /// ggiGdocRemoved records whether the last document event was a removal.
    /// </summary>
    internal static bool giggiGBakeIFCCompReady = false, ggiGDestructIFCCompParams = true, ggiGdocRemoved = false;
    internal static bool ggiGwereErrors = false;

    internal static List<GH_Component> ggiGdestructIFCCompList = new List<GH_Component>();
    internal static List<GH_Component> ggiGampDestructIFCCompList = new List<GH_Component>();
    internal static List<GH_Component> ggiGampDestructIFCCompRemainsList = new List<GH_Component>();
    internal static List<GH_Component> ggiGampBakeIFCCompList = new List<GH_Component>();
    /// <summary>
    /// Holds only components that ggGHSolnStart itself locked, so ggGHSolutionEnd unlocks exactly
    /// those.
    /// </summary>
    internal static List<GH_Component> ggiGLockedBakeCompList = new List<GH_Component>();

    internal static HashSet<Guid> ggiGDestructIFCModelsProcessing = new HashSet<Guid>();
    internal static HashSet<Guid> ggiGwhatcharewanting = new HashSet<Guid>();

    public static void ggiGresetErrors()
    {
    }

    /// <summary>
    /// Skips when locking is off or a locking cycle is already under way; otherwise it locks every
    /// unlocked bake or extract component, so this solution runs without them.
    /// </summary>
    public void ggGHSolnStart(object sender, GH_SolutionEventArgs e)
    {
        if (!ggiGwereErrors)
            ggiGresetErrors();

        if (!ggiGDestructIFCCompParams)
            return;
        
        if (giggiGBakeIFCCompReady)
            return;

        ggiGLockedBakeCompList.Clear();

        // New instances are created only to read each type's ComponentGuid, which is then compared
        // against every document object.
        Guid bakeIFCComponentGuid = new ggStreamBake().ComponentGuid;
        Guid extrModelDestructIFCComponentGuid = new ggModelExtract().ComponentGuid;

        GH_DocumentObject docObj;
        GH_Component comp;
        foreach (IGH_DocumentObject item in e.Document.Objects)
        {
            docObj = item as GH_DocumentObject;
            if (docObj == null)
                continue;
            comp = docObj as GH_Component;
            if (comp != null)
            {
                if (comp.ComponentGuid == bakeIFCComponentGuid || comp.ComponentGuid == extrModelDestructIFCComponentGuid)
                {
                    // Components the user has already locked are left out of the list, so the end
                    // pass never unlocks them.
                    if (!comp.Locked)
                    {
                        ggiGLockedBakeCompList.Add(comp);
                        comp.Locked = true;
                        giggiGBakeIFCCompReady = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Trace: solution 1 starts, locks component A and sets the flag; it ends, A is unlocked and
    /// expired, and a new solution is scheduled. Solution 2 starts, sees the flag and locks
    /// nothing, so A runs; it ends with an empty list and clears the flag, so the next solution
    /// locks again.
    /// </summary>
    public void ggGHSolutionEnd(object sender, GH_SolutionEventArgs e)
    {
        if (!giggiGBakeIFCCompReady)
            return;

        if (ggiGLockedBakeCompList.Count > 0)
        {
            foreach (GH_Component item in ggiGLockedBakeCompList)
            {
                item.Locked = false;
                // Expiring without recomputing marks each component, then the single
                // ScheduleSolution call below runs them all together.
                item.ExpireSolution(false);
            }
            ggiGLockedBakeCompList.Clear();

            // A zero delay asks for the follow-up solution as soon as possible.
            e.Document.ScheduleSolution(0);
        }
        else
        {
            giggiGBakeIFCCompReady = false;
        }
    }

    #region document-section
    /// <summary>
    /// Ensures the canvas DocumentChanged handler is attached only once.
    /// </summary>
    private bool ggiGdetectionNeeded = true;
    /// <summary>
    /// Model entries keyed by the Grasshopper document's RuntimeID; entries are removed only when
    /// the document is removed.
    /// </summary>
    internal Dictionary<ulong, DocumentModelData> ggiGdistinctIFCDocuments = new Dictionary<ulong, DocumentModelData>();
    internal Dictionary<ulong, DocumentModelData> ggiGDistinctRVTDocuments = new Dictionary<ulong, DocumentModelData>();

    internal GHDocumentReceptor()
    {
    }

    /// <summary>
    /// Makes the shared models follow the document shown on the canvas, creating entries for a
    /// document seen for the first time.
    /// </summary>
    public void ggColaCanvasChange(GH_Canvas sender, GH_CanvasDocumentChangedEventArgs e)
    {
        if (e.NewDocument != null)
        {
            ulong rtID = e.NewDocument.RuntimeID;
            // Cleared first so that no other document's RVT model is left in place if creation
            // fails.
            GHConstants.rvtModel = null;
            if (ggiGDistinctRVTDocuments.ContainsKey(rtID))
                GHConstants.rvtModel = ggiGDistinctRVTDocuments[rtID].ModelData;
            else
            {
                // The schema is IFC4A1 when GH_GGBakeRevit.bakeAPI is set, otherwise IFC2x3; a new
                // RVT model also gets a default building and a project in Rhino's active units.
                DocumentModelData RVTM = new DocumentModelData(rtID, GH_GGBakeRevit.bakeAPI ? DALSALIO.IFC.Schema.IFC4A1 : DALSALIO.IFC.Schema.IFC2x3);
                GHConstants.rvtModel = RVTM.ModelData;
                DALSALIO.IFC.IfcBuilding ifcBul = new DALSALIO.IFC.IfcBuilding(GHConstants.rvtModel, "Default Structure", (DALSALIO.IFC.IfcRepresentationItem)null);
                new DALSALIO.IFC.IfcProject(ifcBul, "Default Project", DALSALIO.DALSALIORhino.GGRhino.ActiveUnits());
                GHConstants.rvtModel.isVirtualModel = GH_GGBakeRevit.bakeAPIparams_virtualFunctor;
                GHConstants.rvtModel.modelInstructions = GH_GGBakeRevit.bakeAPIparams;
                ggiGDistinctRVTDocuments.Add(rtID, RVTM);
            }

            // The RVT model is settled before this early return, so both shared models belong to
            // the new document either way.
            if (ggiGdistinctIFCDocuments.ContainsKey(rtID))
            {
                GHConstants.ifcModel = ggiGdistinctIFCDocuments[rtID].ModelData;
                return;
            }

            // A new IFC model takes its schema from GH_GGBakeIFC.bakeAPI and, unlike the RVT
            // model, gets no default building or project here.
            DocumentModelData IFCM = new DocumentModelData(rtID, GH_GGBakeIFC.bakeAPI ? DALSALIO.IFC.Schema.IFC4A1 : DALSALIO.IFC.Schema.IFC2x3);
            GHConstants.ifcModel = IFCM.ModelData;
            GHConstants.ifcModel.isVirtualModel = GH_GGBakeIFC.bakeAPIparams_virtualFunctor;
            GHConstants.ifcModel.modelInstructions = GH_GGBakeIFC.bakeAPIparams;
            ggiGdistinctIFCDocuments.Add(rtID, IFCM);
        }
    }

    /// <summary>
    /// Runs the same model lookup or creation as the canvas handler, and also attaches this
    /// document's solution start and end handlers.
    /// </summary>
    public void ggmGHDocAdded(GH_DocumentServer sender, GH_Document doc)
    {
        ggiGdocRemoved = false;

        if (ggiGdetectionNeeded)
        {
            ggiGdetectionNeeded = false;
            Instances.ActiveCanvas.DocumentChanged += ggColaCanvasChange;
        }

        doc.SolutionStart += ggGHSolnStart;
        doc.SolutionEnd += ggGHSolutionEnd;

        // The added document becomes the owner of the shared models, whichever document the canvas
        // is showing.
        ulong runtimeID = doc.RuntimeID;

        GHConstants.rvtModel = null;
        if (ggiGDistinctRVTDocuments.ContainsKey(runtimeID))
        {
            GHConstants.rvtModel = ggiGDistinctRVTDocuments[runtimeID].ModelData;
        }
        else
        {
            DocumentModelData RVTM = new DocumentModelData(runtimeID, GH_GGBakeRevit.bakeAPI ? DALSALIO.IFC.Schema.IFC4A1 : DALSALIO.IFC.Schema.IFC2x3);
            GHConstants.rvtModel = RVTM.ModelData;
            DALSALIO.IFC.IfcBuilding ifcBul = new DALSALIO.IFC.IfcBuilding(GHConstants.rvtModel, "Default Structure");
            new DALSALIO.IFC.IfcProject(ifcBul, "Default Project", DALSALIO.DALSALIORhino.GGRhino.ActiveUnits());
            GHConstants.rvtModel.isVirtualModel = GH_GGBakeRevit.bakeAPIparams_virtualFunctor;
            GHConstants.rvtModel.modelInstructions = GH_GGBakeRevit.bakeAPIparams;
            ggiGDistinctRVTDocuments.Add(runtimeID, RVTM);
        }

        if (ggiGdistinctIFCDocuments.ContainsKey(runtimeID))
        {
            GHConstants.ifcModel = ggiGdistinctIFCDocuments[runtimeID].ModelData;
            return;
        }

        DocumentModelData IFCM = new DocumentModelData(doc.RuntimeID, GH_GGBakeIFC.bakeAPI ? DALSALIO.IFC.Schema.IFC4A1 : DALSALIO.IFC.Schema.IFC2x3);
        GHConstants.ifcModel = IFCM.ModelData;
        GHConstants.ifcModel.isVirtualModel = GH_GGBakeIFC.bakeAPIparams_virtualFunctor;
        GHConstants.ifcModel.modelInstructions = GH_GGBakeIFC.bakeAPIparams;
        ggiGdistinctIFCDocuments.Add(runtimeID, IFCM);

        // Reached only when the document's IFC entry was created just now, because a known
        // RuntimeID returns above; unlocked GH_IFCCatalogueProfile components then recompute
        // against the new model.
        foreach (IGH_DocumentObject item in doc.Objects)
        {
            DALSALIO.GH.IFC.GH_IFCCatalogueProfile IPro = item as DALSALIO.GH.IFC.GH_IFCCatalogueProfile;
            if (IPro != null)
            {
                if (!IPro.Locked)
                {
                    IPro.ExpireSolution(true);
                    IPro.ggiGupdatehack();
                }
            }
        }
    }

    /// <summary>
    /// Only the dictionary entries are dropped; GHConstants.ifcModel and rvtModel keep whatever
    /// they pointed to until another document is added or shown.
    /// </summary>
    public void ggmGHDocRemoved(GH_DocumentServer sender, GH_Document doc)
    {
        ggiGdocRemoved = true;

        if (ggiGdistinctIFCDocuments.ContainsKey(doc.RuntimeID))
            ggiGdistinctIFCDocuments.Remove(doc.RuntimeID);

        if (ggiGDistinctRVTDocuments.ContainsKey(doc.RuntimeID))
            ggiGDistinctRVTDocuments.Remove(doc.RuntimeID);
    }

    #endregion

    #region rhino-section

    /// <summary>
    /// Recomputes scales whenever Rhino reports changed document properties.
    /// </summary>
    public void ggmGRhiDocVarChan(object sender, DocumentEventArgs e)
    {
        DALSALIO.DALSALIORhino.GGRhino.setScales();
    }
    #endregion
}

/// <summary>
/// The entry of the current document's IFC model, as GHDocumentReceptor keeps it.
/// </summary>
internal static class DocumentModelEntries
{
    /// <summary>
    /// Scans the IFC entries for the one whose ModelData is the shared ifcModel; gives null when
    /// none matches, for example before any document has been added.
    /// </summary>
    internal static ModelDataEntry CurrentIfc
    {
        get
        {
            foreach (ModelDataEntry entry in ggGHInit.ggiGreceptor.ggiGdistinctIFCDocuments.Values)
                if (entry.ModelData == GHConstants.ifcModel)
                    return entry;
            return null;
        }
    }
}
