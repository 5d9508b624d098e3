/*
 * Models an IFC product representation as a STEP entity that holds a name, a description and a
 * list of integer labels that point at representation entities in the owning model's entity table.
 * Constructors and Parse fill those labels and STPData writes them back out. Most other members
 * resolve the labels through mModel.mEntities and hand work to each representation: meshes, breps,
 * bounding boxes, styles, tree nodes and document objects. Name and description share one sentinel
 * string meaning unset, which reads back as empty and is written as its own token. The material
 * subclass adds one more label, for an IfcMaterial, and links that material back to itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;


using DALSALIO;
using DALSALIO.IFC;
using DALSALIO.Forms;

using static DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
    public class IfcProductRepresentation : STPEntity
    {
        public override string KeyWord { get { return ProductKeyword; } }

        /// <summary>
        /// The getter maps the unset sentinel to an empty string and otherwise decodes the stored
        /// text. The setter stores the sentinel for null or empty input, and otherwise strips one
        /// resource token and encodes the rest, so mName always holds either encoded text or the
        /// sentinel.
        /// </summary>
        public override string Name
        {
            get { return mName == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mName); }
            set { mName = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); }
        }

        /// <summary>
        /// Read-only view with the same sentinel-to-empty mapping as Name; the description can only
        /// be set by the constructors or by parsing.
        /// </summary>
        internal string Description
        {
            get { return mDescription == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mDescription); }
        }

        /// <summary>
        /// The getter casts every stored label, in order, through the model's entity table and
        /// builds a new list on each call, so a label pointing at another entity type throws here.
        /// The setter replaces all labels with those of the given representations.
        /// </summary>
        public List<IfcRepresentation> Representations
        {
            get { return RepresentationIds.ConvertAll(i => (IfcRepresentation)mModel.mEntities[i]); }
            set { RepresentationIds = value.ConvertAll(r => r.mEntLabel); }
        }

        private string mName = ResourceStrings.LookupString(6139);
        private string mDescription = ResourceStrings.LookupString(6139);
        /// <summary>
        /// Keys into mModel.mEntities, in file order; position matters to isDuplicate, STPData and
        /// the first-slot logic of AddGeometryItem and AddTopologyItem.
        /// </summary>
        internal List<int> RepresentationIds = new List<int>();

        internal IfcProductRepresentation()
        {
        }

        /// <summary>
        /// Copies the raw stored name and description and copies the labels into this instance's
        /// own list, so later edits to one list leave the other unchanged.
        /// </summary>
        internal IfcProductRepresentation(IfcProductRepresentation p)
        {
            mName = p.mName;
            mDescription = p.mDescription;
            RepresentationIds.AddRange(p.RepresentationIds.ToArray());
        }

        #region Cconstructors

        #region Pprivate
        /// <summary>
        /// Shared body for the internal constructors. The name goes through the Name setter, so an
        /// empty name becomes the sentinel. A null or empty pdsz keeps the sentinel description;
        /// any other value is stored with the token removed but without encoding.
        /// </summary>
        IfcProductRepresentation(STPModelData model, string name, string pdsz, List<int> next)
            : base(model, next)
        {
            Name = name.Replace(ResourceStrings.LookupString(6137), "");
            if (!string.IsNullOrEmpty(pdsz))
                mDescription = pdsz.Replace(ResourceStrings.LookupString(6137), "");
        }
        #endregion Pprivate

        #region Iinternal
        /// <summary>
        /// Wraps the representation map in a new IfcShapeRepresentation and stores only that new
        /// entity's label.
        /// </summary>
        internal IfcProductRepresentation(IfcRepresentationMap rep, List<int> next) : base(rep.mModel, next)
        {
            if (rep != null)
                RepresentationIds.Add(new IfcShapeRepresentation(rep, next).mEntLabel);
        }

        internal IfcProductRepresentation(string name, string pdsz, IfcRepresentation rep, List<int> next)
            : this(rep.mModel, name, pdsz, next)
        {
            RepresentationIds.Add(rep.mEntLabel);
        }

        /// <summary>
        /// Builds one representation around the single item through
        /// IfcRepresentation.CreateRepresentation; a null item leaves the label list empty.
        /// </summary>
        internal IfcProductRepresentation(string name, string pdsz, IfcRepresentationItem item, List<int> next)
            : this(item.mModel, name, pdsz, next)
        {
            if (item != null)
                RepresentationIds.Add(IfcRepresentation.CreateRepresentation(item, next).mEntLabel);


        }

        /// <summary>
        /// Creates one representation per non-null item, in item order, with the model taken from
        /// the first item. For example, items [a, null, b] give two labels.
        /// </summary>
        internal IfcProductRepresentation(string name, string pdsz, List<IfcRepresentationItem> items, List<int> next)
            : this(items[0].mModel, name, pdsz, next)
        {
            if (items != null)
                for (int i = 0; i < items.Count; i++)
                    if (items[i] != null)
                        RepresentationIds.Add(IfcRepresentation.CreateRepresentation(items[i], next).mEntLabel);

        }

        /// <summary>
        /// Stores the labels of existing representations as given, skipping nulls; no new entities
        /// are created.
        /// </summary>
        internal IfcProductRepresentation(string name, string pdsz, List<IfcRepresentation> reps, List<int> next)
            : this(reps[0].mModel, name, pdsz, next)
        {
            if (reps != null)
                for (int i = 0; i < reps.Count; i++)
                    if (reps[i] != null)
                        RepresentationIds.Add(reps[i].mEntLabel);

        }
        #endregion Iinternal

        #endregion Cconstructors

        #region Methods

        /// <summary>
        /// With children set, each resolved representation is destructed before the base destructs
        /// this entity.
        /// </summary>
        public override bool Destruct(bool children)
        {
            if (children)
                foreach (var r in Representations)
                    if (r != null)
                        r.Destruct(children);

            return base.Destruct(children);
        }
        #region i/o
        /// <summary>
        /// Fills a blank entity from the split attribute list of one record body.
        /// </summary>
        internal static IfcProductRepresentation Parse(string strDef)
        {
            var e = new IfcProductRepresentation();

            int strInd = 0;
            ParseAttributes(e, UtilityIFC.Options.Split(strDef), ref strInd);
            return e;
        }

        /// <summary>
        /// Reads three consecutive attributes from ind and leaves ind just past them, which lets
        /// ParseMaterialAttributes continue reading from there. Name and description are stored raw
        /// apart from removing one token, and the third attribute becomes the label list.
        /// </summary>
        internal static void ParseAttributes(IfcProductRepresentation p, List<string> str, ref int ind)
        {
            p.mName = str[ind++].Replace(ResourceStrings.LookupString(6137), "");
            p.mDescription = str[ind++].Replace(ResourceStrings.LookupString(6137), "");
            p.RepresentationIds = UtilityIFC.Options.ParseRefs(str[ind++]);
        }

        /// <summary>
        /// Appends to the base text the name and the description, each either as a fixed token when
        /// unset or wrapped otherwise, then the labels. The first label is written alone and each
        /// later one is preceded by the same resource string the material subclass writes before
        /// its material label, so [5, 9, 12] gives three references and two separators. An empty
        /// list writes nothing before the closing string.
        /// </summary>
        internal override string STPData()
        {
            return
                base.STPData() +
                (mName == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + mName + ResourceStrings.LookupString(6068)) +
                (mDescription == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(16136) : ResourceStrings.LookupString(6137) + mDescription + ResourceStrings.LookupString(16132)) +
                (RepresentationIds.Count == 0 ? "" :
                UtilityIFC.Options.FormatRefValue(RepresentationIds[0]) +

                (RepresentationIds.Count == 1 ? "" : RepresentationIds.GetRange(1, RepresentationIds.Count - 1).ConvertAll(i =>
                ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(i)).Aggregate((s0, s1) => s0 + s1))) +
                ResourceStrings.LookupString(5920);

        }
        #endregion io

        #region override methods

        /// <summary>
        /// Two entities match only if both are of this type, have the same label count, and have
        /// name and description equal ignoring case. Each representation must also duplicate the
        /// one at the same position, so equal sets in a different order do not match. The base
        /// check comes last.
        /// </summary>
        internal override bool isDuplicate(STPEntity e)
        {
            var ent = e as IfcProductRepresentation;

            if (ent == null ||
                RepresentationIds.Count != ent.RepresentationIds.Count ||
                string.Compare(ent.mName, mName, true) != 0 ||
                string.Compare(ent.mDescription, mDescription, true) != 0)
                return false;

            var reps = Representations;
            var others = ent.Representations;
            for (int i = 0; i < reps.Count; i++)
                if (!reps[i].isDuplicate(others[i]))
                    return false;

            return base.isDuplicate(e);
        }

        #endregion override

        #region NonRegister

        /// <summary>
        /// Resolves with "as", so a label that is not an IfcRepresentation is skipped instead of
        /// throwing; items keep the representation order.
        /// </summary>
        internal List<IfcRepresentationItem> GetRepresentationItems()
        {
            var items = new List<IfcRepresentationItem>();
            for (int i = 0; i < RepresentationIds.Count; i++)
            {
                var rep = mModel.mEntities[RepresentationIds[i]] as IfcRepresentation;
                if (rep != null)
                    items.AddRange(rep.Items);
            }
            return items;
        }

        /// <summary>
        /// Adds this entity to each non-null representation's ProductRepresentations, giving the
        /// back-links that the constructors and Parse do not set up.
        /// </summary>
        internal virtual void RegisterWithRepresentations()
        {
            var reps = Representations;
            foreach (var r in reps)
                if (r != null) r.ProductRepresentations.Add(this);
        }




        #endregion Nonregister

        #region Brep
        /// <summary>
        /// Returns a brep only when exactly one shape representation yields one; zero or several
        /// results give null, and non-shape representations are ignored.
        /// </summary>
        internal virtual Brep getBrep(bool accurate)
        {
            var breps = new List<Brep>();

            foreach (var rep in Representations)
            {
                var shape = rep as IfcShapeRepresentation;
                if (shape == null)
                    continue;
                var brep = shape.GetSingleBrep(accurate);
                if (brep != null)
                    breps.Add(brep);
            }
            return breps.Count == 1 ? breps[0] : null;
        }
        #endregion Brep

        #region Mesh
        /// <summary>
        /// Same single-result rule as getBrep: two shape representations that each return a mesh
        /// give null.
        /// </summary>
        internal virtual Mesh getMesh(MeshBuilder.MeshOption meshSettings)
        {
            var meshes = new List<Mesh>();

            foreach (var rep in Representations)
            {
                var shape = rep as IfcShapeRepresentation;
                if (shape == null)
                    continue;
                var mesh = shape.GetSingleMesh(meshSettings);
                if (mesh != null)
                    meshes.Add(mesh);
            }
            return meshes.Count == 1 ? meshes[0] : null;
        }

        /// <summary>
        /// Unlike getMesh, appends the meshes of every shape representation into one mesh; returns
        /// null when the merged mesh has no faces, as when every BuildMesh returns null.
        /// </summary>
        internal Mesh BuildMesh()
        {
            var mesh = new Mesh();
            foreach (var rep in Representations)
            {
                if (!(rep is IfcShapeRepresentation))
                    continue;
                var m = rep.BuildMesh();
                if (m != null)
                    mesh.Append(m);
            }
            return mesh.Faces.Count > 0 ? mesh : null;
        }


        #endregion Mesh

        #region Geometry
        /// <summary>
        /// Collects geometry from shape and topology representations only, ignoring null results;
        /// the returned list is never null but may be empty.
        /// </summary>
        internal List<GeometryBase> GetGeometries()
        {
            var g = new List<GeometryBase>();

            foreach (var rep in Representations)
            {
                if (rep is IfcShapeRepresentation)
                {
                    var geoms = ((IfcShapeRepresentation)rep).GetGeometries();
                    if (geoms != null) g.AddRange(geoms);
                }
                else if (rep is IfcTopologyRepresentation)
                {
                    var geoms = ((IfcTopologyRepresentation)rep).GetGeometries();
                    if (geoms != null) g.AddRange(geoms);
                }
            }
            return g;
        }

        #region BBox
        /// <summary>
        /// Starts from BoundingBox.Empty and unions the combined bounds of each shape
        /// representation, so with none the result stays the invalid empty box.
        /// </summary>
        internal BoundingBox GetBoundingBox(bool accurate)
        {

            var bbox = BoundingBox.Empty;

            for (int i = 0; i < RepresentationIds.Count; i++)
                if (mModel.mEntities[RepresentationIds[i]] is IfcShapeRepresentation)
                {
                    var sg = (IfcShapeRepresentation)mModel.mEntities[RepresentationIds[i]];
                    if (sg != null)
                        bbox.Union(sg.GetCombinedBounds(accurate));
                }
            return bbox;
        }

        #endregion BBox
        #endregion Geometry

        /// <summary>
        /// Applies styled representations in order onto the same attributes, so a later one can
        /// overwrite what an earlier one set.
        /// </summary>
        internal void ApplyStyles(ObjectAttributes atts)
        {
            var reps = Representations;
            for (int i = 0; i < reps.Count; i++)
                if (reps[i] is IfcStyledRepresentation)
                    ((IfcStyledRepresentation)reps[i]).ApplyAttributes(atts);
        }
        /// <summary>
        /// Every shape representation is asked to swap in an extrusion for the profile, even after
        /// one succeeds; the result is true if any of them did.
        /// </summary>
        internal bool ContainsProfile(Transform xform, IfcProfileDef p)
        {
            var result = false;
            for (int i = 0; i < RepresentationIds.Count; i++)
                if (mModel.mEntities[RepresentationIds[i]] is IfcShapeRepresentation)
                {
                    var sg = (IfcShapeRepresentation)mModel.mEntities[RepresentationIds[i]];
                    if (sg.ReplaceWithExtrusion(xform, p)) result = true;
                }

            return result;
        }
        #region Instance

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // if there are representations, expand is OK
            base.RequestRootNode(node, expand || RepresentationIds.Count > 0);
        }

        /// <summary>
        /// Adds a collapsed root node for each representation under node before the base adds its
        /// own nodes.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // request nodes for all representations
            for (int i = 0; i < RepresentationIds.Count; i++)
            {
                var u = mModel.mEntities[RepresentationIds[i]] as IfcRepresentation;
                u.RequestRootNode(node, false);
            }

            base.RequestNodes(treeView, node);
        }

        /// <summary>
        /// When there are two or more representations, any whose RepTypeValue matches the resource
        /// string ignoring case is skipped; a lone representation is always added. mSubCounter is
        /// passed by reference through each call, so its updates carry across representations.
        /// </summary>
        internal List<Guid> CreateObjects(IfcProduct p, double scale, Transform xform, ObjectAttributes a, bool lastRep, ref int mSubCounter)
        {
            var guids = new List<Guid>();
            var reps = Representations;
            for (int i = 0; i < reps.Count; i++)
            {
                var typeRep = reps[i];
                if (typeRep != null)
                    if (reps.Count <= 1 || string.Compare(typeRep.RepTypeValue, ResourceStrings.LookupString(9325), true) != 0)
                        guids.AddRange(typeRep.AddToDocument(p, scale, xform, a, lastRep, ref mSubCounter));
            }
            return guids;
        }
        /// <summary>
        /// Same as CreateObjects but passes the subtraction features along and adds every non-null
        /// representation, with no type filter.
        /// </summary>
        internal List<Guid> CreateObjectsWithSubtractions(IfcProduct p, double scale, Transform xform, ObjectAttributes a, List<IfcFeatureElementSubtraction> subs, bool lastRep, ref int mSubCounter)
        {
            var guids = new List<Guid>();
            var reps = Representations;
            for (int i = 0; i < reps.Count; i++)
            {
                var typeRep = reps[i];
                if (typeRep != null)
                    guids.AddRange(typeRep.AddToDocumentWithCutouts(p, scale, xform, a, subs, lastRep, ref mSubCounter));
            }

            return guids;
        }

        internal bool IsVoid()
        {
            bool valid = false;
            return valid;
        }

        /// <summary>
        /// Only the first representation is used, and an empty list gives false. A shape
        /// representation replaces its item. A topology representation is swapped out: a new shape
        /// representation built from g takes slot 0, and the old one is destructed without its
        /// children. Any other type gives false.
        /// </summary>
        internal bool AddGeometryItem(IfcGeometricRepresentationItem g, bool scale)
        {
            if (RepresentationIds.Count == 0) return false;
            var e = Representations[0];
            if (e is IfcShapeRepresentation)
                return ((IfcShapeRepresentation)e).ReplaceItem(g, scale);
            var topology = e as IfcTopologyRepresentation;
            if (topology == null)
                return false;
            var temp = new IfcShapeRepresentation(g, new List<int>());
            RepresentationIds[0] = temp.mEntLabel;
            topology.Destruct(false);
            return true;
        }

        /// <summary>
        /// Binds the item when the first representation is a topology representation; returns false
        /// only when there are no labels, and true with no change for any other type.
        /// </summary>
        internal bool AddTopologyItem(IfcTopologicalRepresentationItem e, bool scale)
        {
            if (RepresentationIds.Count == 0) return false;
            var r = mModel.mEntities[RepresentationIds[0]];
            if (r is IfcTopologyRepresentation)
                return ((IfcTopologyRepresentation)r).BindTopologyItem(e, scale);
            return true;
        }

        /// <summary>
        /// Casts each label and concatenates each representation's meshes for the given scale and
        /// transform, in label order.
        /// </summary>
        internal List<Mesh> GetMeshes(double scale, Transform xform)
        {
            var meshes = new List<Mesh>();

            for (int i = 0; i < RepresentationIds.Count; i++)
            {
                var item = (IfcRepresentation)mModel.mEntities[RepresentationIds[i]];
                meshes.AddRange(item.GetMeshes(scale, xform));
            }

            return meshes;
        }
        #endregion Instance

        #endregion Methods

        /// <summary>
        /// Looked up once when the type initializes and returned by KeyWord.
        /// </summary>
        internal static string ProductKeyword = ResourceStrings.LookupString(9241);
    }

    #region Material

    public partial class IfcMaterialDefinitionRepresentation : IfcProductRepresentation
    {
        /// <summary>
        /// Key of the IfcMaterial in mModel.mEntities; written after the product attributes and
        /// read back right after them.
        /// </summary>
        internal int MaterialId;

        public override string KeyWord { get { return MaterialKeyword; } }

        internal IfcMaterialDefinitionRepresentation()
        {
        }

        internal IfcMaterialDefinitionRepresentation(IfcMaterialDefinitionRepresentation r) : base(r)
        {
            MaterialId = r.MaterialId;
        }

        /// <summary>
        /// The first styled representation goes through the internal constructor and the rest are
        /// appended by StepId, so the list must hold at least one element.
        /// </summary>
        public IfcMaterialDefinitionRepresentation(string name, string desc, List<IfcStyledRepresentation> representations, IfcMaterial mat)
            : this(name, desc, representations[0], mat, new List<int>()) { for (int i = 1; i < representations.Count; i++) RepresentationIds.Add(representations[i].StepId); }

        /// <summary>
        /// Stores the material label and sets the material's mHasRepresentation to this entity,
        /// linking both ways.
        /// </summary>
        internal IfcMaterialDefinitionRepresentation(string name, string desc, IfcStyledRepresentation r, IfcMaterial mat, List<int> next) : base(name, desc, (IfcRepresentation)r, next)
        {
            MaterialId = mat.mEntLabel;
            mat.mHasRepresentation = this;
        }

        /// <summary>
        /// Resolves with "as", so labels that are not styled representations give null entries and
        /// the list length always equals the label count.
        /// </summary>
        internal List<IfcStyledRepresentation> StyledRepresentations { get { return RepresentationIds.ConvertAll(i => mModel.mEntities[i] as IfcStyledRepresentation); } }


        internal static IfcMaterialDefinitionRepresentation Parse(string strDef)
        {
            var e = new IfcMaterialDefinitionRepresentation();

            int strInd = 0;
            ParseMaterialAttributes(e, UtilityIFC.Options.Split(strDef), ref strInd);
            return e;
        }

        /// <summary>
        /// Reads the three product attributes first, then the material reference at the next
        /// position.
        /// </summary>
        internal static void ParseMaterialAttributes(IfcMaterialDefinitionRepresentation e, List<string> str, ref int ind)
        {
            IfcProductRepresentation.ParseAttributes(e, str, ref ind);
            e.MaterialId = UtilityIFC.Options.ParseRefValue(str[ind++]);
        }

        /// <summary>
        /// Appends a separator and the material reference after the product text produced by the
        /// base.
        /// </summary>
        internal override string STPData()
        {
            return
                base.STPData() +
                ResourceStrings.LookupString(5752) +
                UtilityIFC.Options.FormatRefValue(MaterialId);
        }

        /// <summary>
        /// Repeats the material back-link after the base registration, which Parse alone does not
        /// set; nothing happens if the label does not resolve to an IfcMaterial.
        /// </summary>
        internal override void RegisterWithRepresentations()
        {
            base.RegisterWithRepresentations();
            var m = Material; if (m == null) return; m.mHasRepresentation = this;
        }

        internal IfcMaterial Material { get { return mModel.mEntities[MaterialId] as IfcMaterial; } }

        internal static string MaterialKeyword = ResourceStrings.LookupString(9264);
    }
    #endregion Material
}
