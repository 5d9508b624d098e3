/*
 * Groups material profiles into a set, stored as entity indices together with an optional
 * composite profile built from their shapes. Constructors attach each profile through
 * IfcMaterialProfile.ProfileSet and refuse profiles that already belong to a set. Destruct
 * destroys the usages and detaches the profiles again. getUsage creates usages for a cardinal
 * point and reference extent on demand, caching them in mUsages, and chooses the tapering kind
 * when mTaperEnd is set. Parse, parseFields and STPData handle name, description, profile
 * references and composite reference in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.IFC
{
    public class IfcMaterialProfileSet : IfcMaterialDefinition
    {
        /// <summary>
        /// Uses the same LookupString(6139) unset marker as IfcMaterialProfile: the getters map it
        /// to an empty string.
        /// </summary>
        internal string mName = ResourceStrings.LookupString(6139);
        internal string mDescription = ResourceStrings.LookupString(6139);
        /// <summary>
        /// Entity indices of the member profiles, in order. The first one supplies GetProfile and
        /// GetMaterialProfile, and it supplies Material when it is the only member.
        /// </summary>
        internal List<int> mMaterialProfiles = new List<int>();
        /// <summary>
        /// Index of the composite profile; it is 0 when none was built or parsed.
        /// </summary>
        internal int mCompositeProfile;
        /// <summary>
        /// When set, getUsage returns and creates only tapering usages that end at this set.
        /// </summary>
        internal IfcMaterialProfileSet mTaperEnd;
        private List<IfcMaterialProfileSetUsage> mUsages = new List<IfcMaterialProfileSetUsage>();
        public override string KeyWord
        {
            get { return IfcMaterialProfileSet.ProfileSetKeyWord; }
        }
        internal IfcMaterialProfileSet() { }
        /// <summary>
        /// Copies the name, the description, the profile index list as a new list, and the
        /// composite index. mTaperEnd and the usage cache are not copied.
        /// </summary>
        internal IfcMaterialProfileSet(IfcMaterialProfileSet m) : base(m) { this.mName = m.mName; this.mDescription = m.mDescription; this.mMaterialProfiles = new List<int>(m.mMaterialProfiles.ToArray()); this.mCompositeProfile = m.mCompositeProfile; }
        IfcMaterialProfileSet(STPModelData m, string name, List<int> genData) : base(m, genData) { this.Name = name; }
        public IfcMaterialProfileSet(string name, IfcMaterialProfile profile) : this(name, profile, new List<int>()) { }
        /// <summary>
        /// The profile is linked back to this set before its index is stored.
        /// </summary>
        internal IfcMaterialProfileSet(string name, IfcMaterialProfile profile, List<int> genData) : this(profile.m, name, genData) { if (profile != null) { if (profile.ProfileSet != null) throw new Exception(ResourceStrings.LookupString(10083)); profile.ProfileSet = this; mMaterialProfiles.Add(profile.mid); } }
        /// <summary>
        /// As with a single profile, a profile that already has a set throws; the others get this
        /// set as theirs. Profiles without a shape are still listed but give nothing to the
        /// composite. A composite is made only when at least one shape exists. An empty list throws
        /// at profiles[0].
        /// </summary>
        internal IfcMaterialProfileSet(string name, List<IfcMaterialProfile> profiles, List<int> genData) : this(profiles[0].m, name, genData) { if (profiles.Exists(p => p.ProfileSet != null)) throw new Exception(ResourceStrings.LookupString(10083)); var geoData = new List<IfcProfileDef>(profiles.Count); for (var i = 0; i < profiles.Count; ++i) { var p1 = profiles[i]; p1.ProfileSet = this; mMaterialProfiles.Add(p1.mid); if (p1.ProfileIndex > 0) geoData.Add(m.Entities[p1.ProfileIndex] as IfcProfileDef); }if (geoData.Count > 0) mCompositeProfile = new IfcCompositeProfileDef(profiles[0].m, name, geoData, "", genData).mid; }
        internal static IfcMaterialProfileSet Parse(string strDef) { IfcMaterialProfileSet m = new IfcMaterialProfileSet(); int iPos = 0; parseFields(m, UtilityIFC.Options.Split(strDef), ref iPos); return m; }
        /// <summary>
        /// After the base fields, the order is name, description, the list of profile references,
        /// composite reference. mTaperEnd is not read here.
        /// </summary>
        internal static void parseFields(IfcMaterialProfileSet m, List<string> arrFields, ref int ipos) { IfcMaterialDefinition.parseFields(m, arrFields, ref ipos); m.mName = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), ""); m.mDescription = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), ""); m.mMaterialProfiles = UtilityIFC.Options.ParseRefs(arrFields[ipos++]); m.mCompositeProfile = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]); }
        internal override string STPData()
        {
            if (m.ExportFlag == Schema.IFC2x3) return "";
            // A set with no profiles writes nothing, which also keeps mMaterialProfiles[0] below
            // from being read on an empty list.
            if (mMaterialProfiles.Count == 0) return "";
            var data = base.STPData() + (this.mName == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : (ResourceStrings.LookupString(6027) + this.mName + ResourceStrings.LookupString(6068))) + (this.mDescription == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(16136) : (ResourceStrings.LookupString(6137) + mDescription + ResourceStrings.LookupString(16132))) + UtilityIFC.Options.FormatRefValue(mMaterialProfiles[0]);
            // The remaining references follow the first, each preceded by LookupString(5752). For
            // example, indices [12, 15, 20] give the first reference, then two
            // separator-and-reference pairs.
            for (int i = 1; i < mMaterialProfiles.Count; ++i) data = data + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(mMaterialProfiles[i]);
            // The composite reference is appended after the LookupString(3962) token. A value of 0
            // is still formatted and written.
            return data + ResourceStrings.LookupString(3962) + UtilityIFC.Options.FormatRefValue(mCompositeProfile);
        }
        public override bool Destruct(bool children)
        {
            // Usages are destroyed first. Each member profile is then released so that it can join
            // another set.
            for (var i = 0; i < mUsages.Count; ++i) mUsages[i].Destruct(children);
            // Slots that no longer hold an IfcMaterialProfile are skipped by the as-cast null
            // check.
            for (var i = 0; i < mMaterialProfiles.Count; ++i) { var p1 = m.Entities[mMaterialProfiles[i]] as IfcMaterialProfile; if (p1 != null) p1.ProfileSet = null; }
            return base.Destruct(children);
        }
        /// <summary>
        /// A cached usage matches only with the same cardinal point and an exactly equal extent,
        /// compared as doubles with !=. So (cp, 3.0) twice gives one usage, but (cp, 3.0000001)
        /// creates a second. With mTaperEnd set, non-tapering matches are skipped, so a plain usage
        /// cached earlier is not returned. Otherwise a new usage is made, cached and returned.
        /// </summary>
        internal IfcMaterialProfileSetUsage getUsage(IfcCardinalPointReference cp, double extent)
        {
            for (int i = 0; i < mUsages.Count; ++i) {
                IfcMaterialProfileSetUsage u = mUsages[i];
                if (u.mCardinalPoint != cp || u.mReferenceExtent != extent) continue;
                if (mTaperEnd != null && !(u is IfcMaterialProfileSetUsageTapering)) continue;
                return u;
            }
            // The tapering usage is given cp for both its start and its end cardinal point.
            IfcMaterialProfileSetUsage mpsu = mTaperEnd==null?new IfcMaterialProfileSetUsage(m, this, cp, extent, new List<int>()):new IfcMaterialProfileSetUsageTapering(m, this, cp, extent, mTaperEnd, cp, new List<int>());
            mUsages.Add(mpsu);
            return mpsu;
        }
        internal IfcProfileDef GetProfile()
        {
            // An empty set gives null; otherwise the result is the first profile's shape, which
            // may itself be null.
            if (mMaterialProfiles.Count < 1) return null;
            return (m.Entities[mMaterialProfiles[0]] as IfcMaterialProfile).Profile;
        }
        internal List<IfcProfileDef> GetProfiles()
        {
            // Only member profiles that have a shape contribute, so the result can be shorter than
            // mMaterialProfiles.
            List<IfcProfileDef> lst = new List<IfcProfileDef>();
            List<IfcMaterialProfile> mp = GetMaterialProfiles();
            foreach (IfcMaterialProfile l in mp)
            {
                var p = l.Profile;
                if (p != null) lst.Add(p);
            }
            return lst;
        }
        internal List<IfcMaterialProfile> GetMaterialProfiles()
        {
            // Each index is resolved through the entity table. A slot that is not an
            // IfcMaterialProfile becomes null, so positions stay aligned with mMaterialProfiles.
            return mMaterialProfiles.ConvertAll<IfcMaterialProfile>(x=>m.Entities[x] as IfcMaterialProfile);
        }
        internal IfcMaterialProfile GetMaterialProfile()
        {
            return mMaterialProfiles.Count == 0 ? null : (m.Entities[mMaterialProfiles[0]] as IfcMaterialProfile); 
        }
        /// <summary>
        /// An IfcMaterial instance that the complete set of profiles consist of.
        /// </summary>
        public override IfcMaterial Material
        {
            get
            {
                // Only a set with exactly one profile reports a material; with none or with two or
                // more, the result is null.
                return mMaterialProfiles.Count == 1 ? MaterialProfiles[0].Material : null;
            }
        }
        /// <summary>
        /// Name of the material according to a supplier specification.
        /// </summary>
        public override string Name
        {
            get
            {
                return mName == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mName);
            }
            set
            {
                mName = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), ""));
            }
        }
        /// <summary>
        /// Textual description of the material profile.
        /// </summary>
        public string Description
        {
            get
            {
                return mDescription == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(mDescription);
            }
            set
            {
                mDescription = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), ""));
            }
        }
        public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
        {
            // The node is expanded when the set has profiles or a composite, so that RequestNodes
            // has children to add.
            base.RequestRootNode(node, expand || mMaterialProfiles.Count > 0 || mCompositeProfile > 0);
        }
        public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Every member profile is added as a child node, followed by the composite when its
            // index is above 0.
            for (int i = 0; i < mMaterialProfiles.Count; ++i)
            {
                m.Entities[mMaterialProfiles[i]].RequestRootNode(node, false);
            }
            if (mCompositeProfile > 0)
            {
                m.Entities[mCompositeProfile].RequestRootNode(node, false);
            }
        }
        static internal string ProfileSetKeyWord = ResourceStrings.LookupString(10017);
        /// <summary>
        /// list of IfcMaterialProfile instances.
        /// </summary>
        public List<IfcMaterialProfile> MaterialProfiles
        {
            get
            {
                // A new list is built on every read, so changes to it do not alter
                // mMaterialProfiles.
                return GetMaterialProfiles();
            }
        }
    }
}
