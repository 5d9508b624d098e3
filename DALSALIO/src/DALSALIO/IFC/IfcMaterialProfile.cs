/*
 * Models one material profile entity that pairs a material with a profile definition. Both are
 * held as entity indices into the model's entity table and resolved again on every property read.
 * Name, description and category are kept in stored form, and the LookupString(6139) value marks a
 * field as unset. parseFields reads the fields in a fixed order and STPData writes them back in
 * that same order. Derived profiles for cardinal points are built on demand, cached per instance
 * and destroyed with it, while ProfileSet records the owning set, which IfcMaterialProfileSet
 * assigns and clears.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcMaterialProfile : IfcMaterialDefinition
    {
        /// <summary>
        /// An IfcMaterial instance that the profile consists of.
        /// </summary>
        public override IfcMaterial Material
        {
            get
            {
                // The as-cast yields null instead of throwing when the indexed entity is not an
                // IfcMaterial.
                return m.Entities[MaterialIndex] as IfcMaterial;
            }
        }
        /// <summary>
        /// Name of the material according to a supplier specification.
        /// </summary>
        public override string Name { get { return StoredName == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(StoredName); } set { StoredName = (string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), ""))); } }
        /// <summary>
        /// Textual description of the material profile.
        /// </summary>
        public string Description { get { return StoredDescription == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(StoredDescription); } set { StoredDescription = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }
        /// <summary>
        /// Reference to the IfcProfileDef that holds the profile information, this is typically a
        /// parameterized profile definition.
        /// </summary>
        public IfcProfileDef Profile
        {
            get
            {
                return m.Entities[ProfileIndex] as IfcProfileDef;
            }
        }
        internal IfcMaterialProfileSet ProfileSet
        {
            get { return mProfileSet; }
            set { mProfileSet = value; }
        }
        /// <summary>
        /// The LookupString(6139) value is the unset marker: the getters turn it into an empty
        /// string, and STPData writes a separate token for it instead of quoted text.
        /// </summary>
        internal string StoredName = ResourceStrings.LookupString(6139);
        internal string StoredDescription = ResourceStrings.LookupString(6139);
        /// <summary>
        /// These are entity indices of the material and the profile. 0 means none was given, which
        /// is why the tree-node methods test for values above 0.
        /// </summary>
        internal int MaterialIndex, ProfileIndex;
        internal double Priority;
        internal string Category = ResourceStrings.LookupString(6139);
        private IfcMaterialProfileSet mProfileSet;

        public override string KeyWord
        {
            get { return ProfileKeyWord; }
        }

        internal IfcMaterialProfile() { }
        /// <summary>
        /// The copy shares the same material and profile, because only the indices are copied.
        /// mProfileSet and the derived-profile cache are not carried over.
        /// </summary>
        internal IfcMaterialProfile(IfcMaterialProfile m) : base(m) { StoredName = m.StoredName; StoredDescription = m.StoredDescription; MaterialIndex = m.MaterialIndex; ProfileIndex = m.ProfileIndex; Priority = m.Priority; Category = m.Category; }
        public IfcMaterialProfile(STPModelData m, string name, IfcMaterial mat, IfcProfileDef p, double priority, string category) : this(m, name, mat, p, priority, category, new List<int>()) { }
        /// <summary>
        /// A null material or profile leaves its index at 0. A category equal to "" keeps the unset
        /// marker. Any other category has LookupString(6137) occurrences removed but, unlike Name,
        /// is not encoded.
        /// </summary>
        internal IfcMaterialProfile(STPModelData m, string name, IfcMaterial mat, IfcProfileDef p, double priority, string category, List<int> genData) : base(m, genData) { this.Name = name; if (mat != null) this.MaterialIndex = mat.mid; if (p != null) this.ProfileIndex = p.mid; this.Priority = priority; if (category != "") this.Category = category.Replace(ResourceStrings.LookupString(6137), "");}

        /// <summary>
        /// After the base fields, the order is name, description, material ref, profile ref,
        /// priority, category. STPData emits the same order, so both must change together. ipos
        /// advances by ref, so the caller continues at the next unread field.
        /// </summary>
        protected static void parseFields(IfcMaterialProfile l, List<string> arrFields, ref int ipos) { IfcMaterialDefinition.parseFields(l, arrFields, ref ipos); l.StoredName = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), ""); l.StoredDescription = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), ""); l.MaterialIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]); l.ProfileIndex = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]); l.Priority = UtilityIFC.Options.ParseReal(arrFields[ipos++]); l.Category = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), ""); }
        internal static IfcMaterialProfile Parse(string strDef) { IfcMaterialProfile l = new IfcMaterialProfile(); int ipos = 0; parseFields(l, UtilityIFC.Options.Split(strDef), ref ipos); return l; }
        internal override string STPData()
        {
            // Under the IFC2x3 export schema the entity produces no output at all.
            if (m.ExportFlag == Schema.IFC2x3) return "";
            // Each text field is written either as its own unset token or wrapped in delimiter
            // strings. The two references and the priority are separated by LookupString(5752).
            return base.STPData() + (this.StoredName == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : (ResourceStrings.LookupString(6027) + this.StoredName + ResourceStrings.LookupString(6068))) + (this.StoredDescription == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(2937) : (ResourceStrings.LookupString(6137) + this.StoredDescription + ResourceStrings.LookupString(6068))) + UtilityIFC.Options.FormatRefValue(MaterialIndex) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ProfileIndex) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(Priority) + (this.Category == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6051) : (ResourceStrings.LookupString(6027) + this.Category + ResourceStrings.LookupString(6137)));
        }
        /// <summary>
        /// Cache of derived profiles keyed by cardinal point; it is filled only by
        /// GetDerivedProfile.
        /// </summary>
        Dictionary<IfcCardinalPointReference, IfcDerivedProfileDef> mDerivedProfiles = new Dictionary<IfcCardinalPointReference, IfcDerivedProfileDef>();
        public override bool Destruct(bool children)
        {
            // Cached derived profiles are destroyed with their children before the base teardown
            // runs.
            foreach (IfcDerivedProfileDef i in mDerivedProfiles.Values) i.Destruct(true);
            return base.Destruct(children);
        }
        /// <summary>
        /// Repeated calls with the same cardinal point return the same cached instance. To build a
        /// new one, the plane at that cardinal point of the profile is computed in world XY. Its
        /// origin gives a 2D offset, which becomes a CartesianTransform2D applied to the profile.
        /// Profile must resolve to a non-null profile, since p.Name is read.
        /// </summary>
        internal IfcDerivedProfileDef GetDerivedProfile(IfcCardinalPointReference cardinalPoint)
        {
            if (mDerivedProfiles.ContainsKey(cardinalPoint)) return mDerivedProfiles[cardinalPoint];
            // The same positions list is passed as generation data to both new entities.
            var positions = new List<int>();
            var p = Profile;
            var pillarPosXY = IfcElement.PlaneAtCardinalPoint(Rhino.Geometry.Plane.WorldXY, p, cardinalPoint, m.Tolerance);
            var tempMatrix = new CartesianTransform2D(m, null, null, new Rhino.Geometry.Point2d(pillarPosXY.OriginX, pillarPosXY.OriginY), 1, positions);
            var peShp = new IfcDerivedProfileDef(m, p.Name + ResourceStrings.LookupString(6385) + cardinalPoint.ToString(), p, tempMatrix, "", positions);
            mDerivedProfiles.Add(cardinalPoint, peShp);
            return peShp;
        }
        public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
        {
            // The node is expanded when either reference is set, so that RequestNodes has children
            // to add.
            base.RequestRootNode(node, expand || MaterialIndex > 0 || ProfileIndex > 0);
        }

        public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Each referenced entity becomes a child node only when its index is above 0.
            if (MaterialIndex > 0)
            {
                m.Entities[MaterialIndex].RequestRootNode(node, false);
            }
            if (ProfileIndex > 0)
            {
                m.Entities[ProfileIndex].RequestRootNode(node, false);
            }
        }
        static internal string ProfileKeyWord = ResourceStrings.LookupString(10062);
    }

}
