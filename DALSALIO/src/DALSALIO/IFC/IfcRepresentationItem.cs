/*
 * Base for IFC representation items. Holds an item's style, layer assignments, owning
 * representations and its link to a Rhino object. Virtual hooks for geometry, meshing and adding
 * to Rhino return nothing here and are filled in by subclasses. The shared AddRhino copies a Brep,
 * subtracts void Breps whose bounding boxes overlap it, scales the result and adds it to the
 * active document. The remaining methods take part in duplicate detection, destruction and
 * tree-view node building.
 */
using System;
using System.Collections.Generic;
namespace DALSALIO.IFC
{
    public abstract partial class IfcRepresentationItem : STPEntity, IfcLayeredItem
    {
        public List<IfcPresentationLayerAssignment> LayerAssignments { get { return LayerAssignmentList; } }
        internal IfcStyledItem Style = null;
        internal List<IfcPresentationLayerAssignment> LayerAssignmentList = new List<IfcPresentationLayerAssignment>();
        internal List<IfcRepresentation> Representations = new List<IfcRepresentation>();
        /// <summary>
        /// Empty means no linked Rhino object; ExportMapFile skips such parts when collecting live
        /// objects.
        /// </summary>
        internal System.Guid RhinoObjectId = System.Guid.Empty;
        protected IfcRepresentationItem()
            : base() { }
        protected IfcRepresentationItem(IfcRepresentationItem p) : base() { }
        protected IfcRepresentationItem(STPModelData m, List<int> genData)
            : base(m, genData)
        {
        }
        /// <summary>
        /// The style is destroyed only when children are destroyed too. The item's index is always
        /// removed from every layer assignment, so no assignment keeps pointing to it afterwards.
        /// </summary>
        public override bool Destruct(bool children)
        {
            if (children)
            {
                IfcStyledItem s = Style as IfcStyledItem;
                if (s != null)
                {
                    this.Style.Destruct(children);
                }
            }
            for (int i = 0; i < LayerAssignmentList.Count; i++)
            {
                LayerAssignmentList[i].ItemIndices.Remove(Index);
            };
            return base.Destruct(children);
        }
        protected static void parseFields(IfcRepresentationItem i, List<String> arrFields, ref int ipos)
        {
        }
        /// <summary>
        /// Two items can be duplicates only if their styles are the same reference, or both are
        /// non-null and duplicates of each other. One null style and one non-null style fails, as
        /// does a non-representation-item argument.
        /// </summary>
        internal override bool isDuplicate(STPEntity e)
        {
            IfcRepresentationItem e2 = e as IfcRepresentationItem;
            if (e2 != null)
            {
                if (Style != e2.Style)
                {
                    if (Style != null && e2.Style != null)
                    {
                        if (!Style.isDuplicate(e2.Style)) { return false; }
                    }
                    else
                        { return false; }
                }
            }
            else
                { return false; }
            return base.isDuplicate(e);
        }
        internal virtual void Optimize()
        {
        }
        internal virtual Rhino.Geometry.Mesh GetDefaultMesh()
        {
            // Meshes with the Zero option of MeshBuilder.
            return this.getMesh(MeshBuilder.MeshOption.Zero);
        }
        internal virtual Rhino.Geometry.Mesh getMesh(MeshBuilder.MeshOption meshShettings)
        {
            return null;
        }
        public virtual Rhino.Geometry.Brep GetBrep(bool precise)
        {
            // Returns null when the geometry is missing or is not a Brep.
            return this.getGeom(precise) as Rhino.Geometry.Brep;
        }
        public virtual Rhino.Geometry.GeometryBase getGeom(bool precise)
        {
            return null;
        }
        public virtual Rhino.Geometry.BoundingBox GetBoundingBox(bool accurate)
        {
            Rhino.Geometry.GeometryBase g = getGeom(accurate);
            // Items with no geometry report an empty box instead of failing.
            if (g == null) { return Rhino.Geometry.BoundingBox.Empty; }
            return g.GetBoundingBox(accurate);
        }
        /// <summary>
        /// The style's attributes are applied first. The layer then comes from the first layer
        /// assignment only, and only if that assignment has a Rhino layer.
        /// </summary>
        public virtual void SetAtts(Rhino.DocObjects.ObjectAttributes atts)
        {
            IfcStyledItem s = Style;
            if (s != null) { Style.SetAtts(atts); }
            if (LayerAssignmentList.Count > 0 && LayerAssignmentList[0].RhinoLayer != null) { atts.LayerIndex = LayerAssignmentList[0].RhinoLayer.LayerIndex; }
        }

        /// <summary>
        /// Works on a duplicate, so the caller's Brep is never changed. An empty list is returned
        /// when brep is null.
        /// </summary>
        protected List<Guid> AddRhino(Rhino.Geometry.Brep brep, double scale, Rhino.DocObjects.ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            double tol = this.model.Tolerance;
            List<Guid> iGuids = new List<Guid>();
            if (brep != null)
            {
                double at = Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
                /////BREP
                Rhino.Geometry.Brep NBrep = brep.DuplicateBrep();
                {
                    // Splits faces at five times the document angle tolerance and shrinks them
                    // before any boolean step.
                    NBrep.Faces.SplitKinkyFaces(5 * at);
                    NBrep.Faces.ShrinkFaces();
                    Rhino.Geometry.Plane pl = Rhino.Geometry.Plane.Unset;
                    List<Rhino.Geometry.Plane> planes = new List<Rhino.Geometry.Plane>();
                    for (int i = 0; i < NBrep.Faces.Count; i++)
                    {
                        if (NBrep.Faces[i].TryGetPlane(out pl, tol)) { planes.Add(pl); };
                    }
                    Rhino.Geometry.Brep bOpt = null;

                    Rhino.Geometry.Brep[] res = new Rhino.Geometry.Brep[] { NBrep };

                    bool ok = true;
                    // Boolean tolerance is 2.1 times the model tolerance; a model tolerance of
                    // 0.001 gives 0.0021.
                    double tolerance = 2.1 * tol;
                    Rhino.Geometry.BoundingBox b = ((Rhino.Geometry.GeometryBase)brep).GetBoundingBox(true);
                    if (voids != null) { 
                        if (voids.Count > 0)
                        {
                            for (int i = 0; i < voids.Count; i++)
                            {
                                List<Rhino.Geometry.GeometryBase> geoms = voids[i].GetGeometries(true);
                                if (geoms != null)
                                {
                                    if (geoms.Count > 0)
                                    {
                                        for (int ii = 0; ii < geoms.Count; ii++)
                                        {
                                            Rhino.Geometry.Brep other = geoms[ii] as Rhino.Geometry.Brep;
                                            if (other != null)
                                            {
                                                Rhino.Geometry.BoundingBox bO = ((Rhino.Geometry.GeometryBase)other).GetBoundingBox(true);
                                                // Only void Breps whose bounding box overlaps the
                                                // original Brep's box (within the model tolerance)
                                                // are subtracted. Other geometry types are ignored.
                                                if (Geometry.BasicOpenNurbs.BBOverlap(b, bO, tol))
                                                {
                                                    bOpt = other.DuplicateBrep();

                                                    // Inward-facing solids are flipped so the difference
                                                    // removes material rather than adding it.
                                                    if (bOpt.SolidOrientation == Rhino.Geometry.BrepSolidOrientation.Inward)
                                                    { bOpt.Flip(); }
                                                    // Coplanar merging and kink splitting run only on
                                                    // voids with fewer than 50 faces.
                                                    if (bOpt.Faces.Count < 50)
                                                    {
                                                        bOpt.MergeCoplanarFaces(tol);
                                                        bOpt.Faces.SplitKinkyFaces(5 * at);
                                                    }
                                                    ok = false;
                                                    // Each difference starts from the previous accepted
                                                    // result, so voids are subtracted one after another.
                                                    Rhino.Geometry.Brep[] t = Rhino.Geometry.Brep.CreateBooleanDifference(res, new Rhino.Geometry.Brep[] { bOpt }, tolerance);
                                                    if (t != null) { 
                                                    if (t.Length > 0)
                                                    {
                                                        ok = true;
                                                        for (int iii = 0; iii < t.Length; iii++)
                                                        {
                                                            if (t[iii].IsValid == false) { ok = false; break; }
                                                        }
                                                        // A result is accepted only if it is non-null,
                                                        // non-empty and every piece is valid. Otherwise the
                                                        // earlier pieces are kept and the void is reported.
                                                        if (ok) { res = t; }
                                                    }
                                                    }
                                                    if (!ok)
                                                    {
                                                        ggBasic.printMessage("!IfcRepresentationItem.Boolean Difference (" + voids[i].ToString());
                                                    };
                                                };
                                            }
                                        }
                                    }
                                }
                            };
                        }
                    }
                    /////RHINO
                    int count = res.Length;
                    for (int i = 0; i < count; i++)
                    {
                        NBrep = res[i];

                        // Each resulting piece is scaled before being added with the given
                        // attributes; failed additions are reported and left out of the returned
                        // GUIDs.
                        NBrep.Scale(scale);

                        Guid v = Rhino.RhinoDoc.ActiveDoc.Objects.AddBrep(NBrep, atts);
                        if (v != System.Guid.Empty)
                        {
                            iGuids.Add(v);
                        }
                        else
                        {
                            ggBasic.printMessage("!IfcRepresentationItem.AddBrep(from " + ToString());
                        }
                    };
                }
            }
            return iGuids;
        }

        /// <summary>
        /// Default for items with no Rhino form: adds nothing and returns an empty list.
        /// </summary>
        internal virtual List<Guid> AddRhino(IfcProduct product, double scale, Rhino.Geometry.Transform tr, Rhino.DocObjects.ObjectAttributes atts, bool forcedLayer, ref int errorCount)
        {
            return new List<Guid>();
        }
        internal virtual List<Guid> AddRhino(IfcProduct product, double scale, Rhino.Geometry.Transform tr, Rhino.DocObjects.ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
        {
            return new List<Guid>();
        }
        public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
        {
            // Items with a style are always expanded in the tree.
            base.RequestRootNode(node, expand || Style != null);
        }
        /// <summary>
        /// Layer assignments become collapsed child nodes. Presentation style assignments are shown
        /// through their resolved styles, and other style selects directly, each looked up by Index
        /// in the model's entity list.
        /// </summary>
        public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            int count = LayerAssignmentList.Count;
            if (count > 0)
            {
                foreach (IfcPresentationLayerAssignment la in this.LayerAssignmentList)
                {
                    la.RequestRootNode(node, false);
                }
            };
            if (Style != null)
            {
                List<IfcStyleAssignmentSelect> actuals = Style.Styles;
                foreach (IfcStyleAssignmentSelect a in actuals)
                {
                    PresentationStyleAssignment psa = a as PresentationStyleAssignment;
                    if (psa != null)
                    {
                        List<IStepSerializable2> ps = psa.ResolvedStyles;
                        foreach (IStepSerializable2 p in ps)
                        { model.Entities[p.Index].RequestRootNode(node, false); }
                    }
                    else
                    { model.Entities[a.Index].RequestRootNode(node, false); }
                };
            }
        }
    }
}
