using System;
using System.Collections.Generic;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using RMA.OpenNURBS;
using DALSALIO.Forms;
using DALSALIO.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Class <c>IfcShellBasedSurfaceModel</c>
    /// </summary>
    public class IfcShellBasedSurfaceModel : IfcGeometricRepresentationItem
    {
        /// <summary>
        /// Entity Key Word.
        /// </summary>
        public override string KeyWord
        {
            get { return ShellKeyword; }
        }

        /// <summary>
        /// List of <c>IfcShell</c>s
        /// </summary>
        internal List<IfcShell> Shells
        {
            // Resolved on every access, so a missing or wrong-type index gives a null entry in the
            // list rather than an error.
            get { return ShellIndices.ConvertAll<IfcShell>(GetShell); }
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        internal IfcShellBasedSurfaceModel()
        {
        }

        /// <summary>
        /// Copy-Constructor.
        /// </summary>
        /// <param name="sbsm">Source IfcShellBasedSurfaceModel.</param>
        internal IfcShellBasedSurfaceModel(IfcShellBasedSurfaceModel sbsm)
          : base(sbsm)
        {
            // The index list is copied so the two models do not share one list.
            ShellIndices = new List<int>(sbsm.ShellIndices.ToArray());
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="shell">Source <c>IfcShell</c>.</param>
        public IfcShellBasedSurfaceModel(IfcShell shell)
            : this(shell, new List<int>())
        { 
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="shell">Source <c>IfcShell</c>.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShellBasedSurfaceModel(IfcShell shell, List<int> genData)
          : base(shell.Model, genData)
        {
            this.ShellIndices.Add(shell.Index);
        }

        internal IfcShellBasedSurfaceModel(STPModelData m, Brep brep, List<int> genData)
          : this(new IfcClosedShell(m, brep, genData), genData)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// </summary>
        /// <param name="shells">Source List of <c>IfcShell</c>s.</param>
        /// <param name="genData">List of generic data.</param>
        internal IfcShellBasedSurfaceModel(List<IfcShell> shells, List<int> genData)
          : base(shells[0].Model, genData)
        {
            // shells[0] supplies the model, so an empty list throws here.
            this.ShellIndices = shells.ConvertAll<int>(GetShellIndex);
        }

        /// <summary>
        /// Override STEP Implementation.
        /// </summary>
        /// <returns>Generated STEP File Line.</returns>
        internal override string STPData()
        {
            // The first index is written outside the loop, so an empty index list throws. With
            // indices 5 and 9 the tail is ",(#5,#9)".
            string strSBSM = base.STPData() + "," + '(' + UtilityIFC.Options.FormatRefValue(this.ShellIndices[0]);
            for (int i = 1; i < this.ShellIndices.Count; ++i)
                strSBSM += ',' + UtilityIFC.Options.FormatRefValue(this.ShellIndices[i]);
            return strSBSM + ')';
        }

        /// <summary>
        /// Parse Implementation.
        /// </summary>
        /// <param name="ifcsbsm">Destination <c>IfcShellBasedSurfaceModel</c>.</param>
        /// <param name="arrFields">Source tokens.</param>
        /// <param name="ipos">Source positions.</param>
        internal static void ReadFields(IfcShellBasedSurfaceModel ifcsbsm, List<string> arrFields, ref int ipos)
        {
            IfcGeometricRepresentationItem.parseFields(ifcsbsm, arrFields, ref ipos);
            // The shell list is one token, split into the index list.
            ifcsbsm.ShellIndices = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
        }

        /// <summary>
        /// Parse Definition.
        /// </summary>
        /// <param name="strDef">Source data.</param>
        /// <returns>An instance of <c>IfcShellBasedSurfaceModel</c>.</returns>
        internal static IfcShellBasedSurfaceModel Parse(string strDef)
        {
            IfcShellBasedSurfaceModel ifcsbsm = new IfcShellBasedSurfaceModel();
            int ipos = 0;
            IfcShellBasedSurfaceModel.ReadFields(ifcsbsm, UtilityIFC.Options.Split(strDef), ref ipos);
            return ifcsbsm;
        }

        /// <summary>
        /// Adds the <see cref="IfcGeometricRepresentationItem"/> to the current Rhino Document.
        /// </summary>
        /// <param name="product">Owner <see cref="IfcProduct"/>.</param>
        /// <param name="scale">IFC Scale Factor.</param>
        /// <param name="atts">Rhino <see cref="ObjectAttributes"/> for Rhino <c>Geometry</c>.</param>
        /// <param name="forcedLayer">Indicates whether the layer is forced to be changed.</param>
        /// <param name="errorCount">Counter for the number of items with errors.</param>
        /// <param name="tr">Build3D Coordinate Transformation.</param>
        /// <returns>A list of <c>Guid</c> if succesful.</returns>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr,
            ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            List<Guid> guids = new List<Guid>();
            // When MeshOnly is set, output is a mesh only, with no B-rep attempt and no per-face
            // fallback.
            if (ModelContext.MeshOnly)
            {
                Mesh msh = this.BuildMesh();
                if (msh != null && msh.IsValid)
                {
                    // Transform first, then scale, so the placement offset is scaled too.
                    msh.Transform(tr);
                    msh.Scale(scale);
                    Guid guid = RhinoDoc.ActiveDoc.Objects.AddMesh(msh, atts);
                    if (guid != Guid.Empty)
                        guids.Add(guid);
                }
                return guids;
            }
            Brep brep = this.BuildBrep(true);
            if (brep != null)
            {
                brep.Transform(tr);
                brep.Scale(scale);
                // An invalid brep is passed through OpenNURBS to rebuild tolerances, boxes and
                // flags. It is then added whether or not it became valid.
                if (!brep.IsValid)
                {
                    OnBrep obrep = GeometryConverter.BrepToOn(brep);
                    obrep.SetTolerancesBoxesAndFlags();
                    brep = GeometryConverter.OnToBrep(obrep);
                }
                Guid guid = RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);
                if (guid != Guid.Empty)
                {
                    guids.Add(guid);
                    return guids;
                }
            }
            bool bSuccesful = true;
            // Reached when no brep was built or the document refused it. Each face is then added
            // alone, so partial geometry can still appear.
            foreach (IfcShell sh in Shells)
            {
                foreach (IfcFace cfc in sh.CfsFaces)
                {
                    Brep br = cfc.getBrep();
                    if (br != null)
                    {
                        br.Transform(tr);
                        br.Scale(scale);
                        Guid guid = RhinoDoc.ActiveDoc.Objects.AddBrep(br, atts);
                        if (guid != Guid.Empty)
                        {
                            guids.Add(guid);
                            continue;
                        }
                        // A face whose brep is null is skipped without marking failure; only a
                        // face the document refuses does.
                        bSuccesful = false;
                    }
                }
            }
            if (!bSuccesful)
                ggBasic.printMessage("Failed to Add BRep for " + this.ToString() + ResourceStrings.LookupString(12643));
            return guids;
        }

        /// <summary>
        /// Adds the <see cref="IfcGeometricRepresentationItem"/> to the current Rhino Document.
        /// </summary>
        /// <param name="product">Owner <see cref="IfcProduct"/>.</param>
        /// <param name="scale">IFC Scale Factor.</param>
        /// <param name="atts">Rhino <see cref="ObjectAttributes"/> for Rhino <c>Geometry</c>.</param>
        /// <param name="voids">Voids to be subtracted.</param>
        /// <param name="forcedLayer">Indicates whether the layer is forced to be changed.</param>
        /// <param name="errorCount">Counter for the number of items with errors.</param>
        /// <param name="tr">Build3D Coordinate Transformation.</param>
        /// <returns>A list of <c>Guid</c> if succesful.</returns>
        internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr,
            ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer,
            ref int errorCount)
        {
            List<Guid> guids = new List<Guid>();
            // Unlike the other overload, this one does not check MeshOnly, so voids always go through
            // B-rep subtraction. Scale is applied by the called overload.
            Brep brep = this.BuildBrep(true);
            if (brep != null)
            {
                brep.Transform(tr);
                return this.AddRhino(brep, scale, atts, voids, forcedLayer, ref errorCount);
            }
            else
                ggBasic.printMessage("Failed to Add BRep for " + this.ToString() + ResourceStrings.LookupString(12643));
            return guids;
        }

        public override GeometryBase getGeom(bool precise)
        {
            // The MeshOnly flag forces a mesh whatever precise says. Otherwise a mesh is used only when
            // no brep can be built.
            if (ModelContext.MeshOnly)
            {
                return this.BuildMesh();
            }
            Brep brp = this.BuildBrep(precise);
            if (brp != null)
                return brp;
            return this.BuildMesh();
        }
        /// <summary>
        /// Instantiates a new instance of <see cref="Mesh"/>
        /// </summary>
        /// <returns>A <see cref="Mesh"/>.</returns>
        internal Mesh BuildMesh()
        {
            List<IfcShell> li = this.Shells;
            Mesh msh = new Mesh();
            // One octree is shared by all shells so vertices they share merge within the model
            // tolerance.
            NodeOctTree not = new NodeOctTree(ModelContext.Tolerance);
            foreach (IfcShell shell in li)
                shell.setMesh(ref msh, not);
            return msh;
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="Brep"/>
        /// </summary>
        /// <param name="precise">Indicates whether the shells are joined before merging.</param>
        /// <returns>A <see cref="Brep"/>.</returns>
        internal Brep BuildBrep(bool precise)
        {
            // The cache is handed out as a copy so callers can transform the result without
            // changing it. After the first build, precise no longer has any effect.
            if (this.CachedBrep != null)
                return this.CachedBrep.DuplicateBrep();
            List<IfcShell> li = this.Shells;
            OnBrep brep = new OnBrep();
            NodeOctTree not = new NodeOctTree(ModelContext.Tolerance);
            List<List<ETopo>> tz = new List<List<ETopo>>();
            foreach (IfcShell shell in li)
                shell.setBrep(ref brep, not, tz, ModelContext.Tolerance);
            // The cache is set even when the result is invalid. The check below then falls back,
            // and the fallback branches overwrite the cache.
            this.CachedBrep = GeometryConverter.OnToBrep(brep);
            if (this.CachedBrep != null && this.CachedBrep.IsValid)
                return this.CachedBrep.DuplicateBrep();

            // Fallback Solution if the shell does not form a valid BRep
            List<Brep> brs = new List<Brep>();
            Brep dcb = null;
            foreach (IfcShell shell in li)
            {
                if (shell != null)
                {
                    // Each shell is built alone, limited by maxFaces.
                    dcb = shell.getBrep(VersionInfo.Options.maxFaces);
                    if (dcb != null && dcb.IsValid)
                        brs.Add(dcb);
                }
            }
            // The fallback is used only if every shell gave a valid brep. One failed shell makes
            // the result null while an invalid brep stays in the cache.
            if (li.Count == brs.Count)
            {
                if (brs.Count == 1)
                {
                    // The single brep is cached and a copy is returned, so later edits by the
                    // caller do not touch the cache.
                    this.CachedBrep = brs[0];
                    return this.CachedBrep.DuplicateBrep();
                }
                if (precise)
                {
                    Brep[] ar = Brep.JoinBreps(brs, ModelContext.Tolerance);
                    // A join that returns nothing gives null even though the shells built.
                    if (ar == null || ar.Length == 0)
                        return null;
                    if (ar.Length == 1)
                    {
                        this.CachedBrep = ar[0];
                        return this.CachedBrep.DuplicateBrep();
                    }
                    // Pieces still separate after joining are merged into one brep that has
                    // disjoint pieces.
                    this.CachedBrep = Brep.MergeBreps(ar, ModelContext.Tolerance);
                    if (this.CachedBrep != null)
                        return this.CachedBrep.DuplicateBrep();
                }
                else
                {
                    this.CachedBrep = Brep.MergeBreps(brs, ModelContext.Tolerance);
                    if (this.CachedBrep != null)
                        return this.CachedBrep.DuplicateBrep();
                }
            }
            // End Of Fallback Code
            return null;
        }

        /// <summary>
        /// Request Root Node Implementation for STEP File Viewer.
        /// </summary>
        /// <param name="node">Root <see cref="TreeNodeBase"/> of this Entity. <seealso cref="TreeNodeBase"/></param>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The root node is always expanded, whatever the caller asks.
            base.RequestRootNode(node, true);
        }

        /// <summary>
        /// Request Nodes Implementation for STEP File Viewer.
        /// </summary>
        /// <param name="treeView">Master <see cref="TreeViewStrategy"/> of this Entity. <seealso cref="TreeViewStrategy"/></param>
        /// <param name="node">Root <see cref="TreeNodeBase"/> of this Entity. (It will be subordinate to the existing one.) <seealso cref="TreeNodeBase"/></param>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            for (int i = 0; i < this.ShellIndices.Count; ++i)
                ModelContext.Entities[this.ShellIndices[i]].RequestRootNode(node, false);
        }

        /// <summary>
        /// Conversion from local Integer Index to <c>IfcShell</c> in the global entities collection.
        /// </summary>
        /// <param name="ri">Local Index.</param>
        /// <returns>Instance of <c>IfcShell</c>.</returns>
        private IfcShell GetShell(int ri)
        {
            return ModelContext.Entities[ri] as IfcShell;
        }

        /// <summary>
        /// Conversion from IfcShell to it's Index
        /// </summary>
        /// <param name="l">Instance f <c>IfcShell</c>.</param>
        /// <returns>Local Index.</returns>
        private static int GetShellIndex(IfcShell l)
        {
            return l.Index;
        }

        #region Variables
        /// <summary>
        /// Entity Key Word.
        /// </summary>
        internal static string ShellKeyword = "IFCSHELLBASEDSURFACEMODEL";
        internal List<int> ShellIndices = new List<int>();
        #endregion

        #region Instance Variables
        internal Brep CachedBrep = null;
        #endregion

        // End of IfcShellBasedSurfaceModel Implementation.
    }
}
