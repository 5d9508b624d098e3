/*
 * Provides the shared base for product type records and the element-type layer on top of it. It
 * reads and writes their step fields, compares two types for duplicates, and walks the typed
 * objects to find a profile or material layer set they all share. Related instances are held as
 * integer indices into the model's instance table and resolved on each access. Parsing chains
 * through the hierarchy: each level calls its parent's reader before consuming its own tokens
 * through the shared position counter, so the call order must match the field order in the record.
 */
using System.Collections.Generic;
using System.Reflection;
using Rhino.Geometry;
using System;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcTypeProduct : IfcTypeObject, IfcProductSelect, IfcInterface
    {
        #region Attributes
        internal static string KeyWordText = "IFCTYPEPRODUCT";
        public override string KeyWord { get { return KeyWordText; } }
        private List<int> mRepresentationMaps = new List<int>();
        /// <summary>
        /// The getter resolves each stored index through mDoc.Instances into a new list, giving
        /// null for an entry that is not a representation map; assigning null clears the list.
        /// </summary>
        public List<IfcRepresentationMap> RepresentationMaps { get { return mRepresentationMaps.ConvertAll<IfcRepresentationMap>(delegate (int i) { return mDoc.Instances[i] as IfcRepresentationMap; }); } set { mRepresentationMaps = null == value ? new List<int>() : value.ConvertAll(delegate (IfcRepresentationMap x) { return x.Index; }); } }
        private string mTag = "$";
        /// <summary>
        /// "$" marks an unset tag: the getter turns it into an empty string, and the setter turns
        /// null or empty back into it.
        /// </summary>
        public string Tag { get { return mTag == "$" ? "" : mTag; } set { mTag = string.IsNullOrEmpty(value) ? "$" : value.Replace("'", ""); } }
        #endregion
        #region Inverse
        public List<IfcRelAssignsToProduct> ReferencedBy { get { return ReferencedByList; } }
        internal List<IfcRelAssignsToProduct> ReferencedByList = new List<IfcRelAssignsToProduct>();
        #endregion

        #region Inverses
        STPModelData IfcProductSelect.Model { get { return mDoc; } }
        #endregion

        protected IfcTypeProduct() { }
        /// <summary>
        /// The index list is copied, so adding maps to the copy leaves the source's list unchanged.
        /// </summary>
        protected IfcTypeProduct(IfcTypeProduct o) : base(o) { mRepresentationMaps = new List<int>(o.mRepresentationMaps.ToArray()); mTag = o.mTag; }
        internal IfcTypeProduct(STPModelData m, string name, List<int> genData) : base(m, name, genData)
        {
            // The new type is registered with the project only when the model already has one.
            if (mDoc.Project != null)
                mDoc.Project.AddDeclared(this);
        }

        #region Methods
        public IfcElement GenerateMappedItemElement(IfcProduct container, Plane pln)
        {
            return genMappedItemElement(container, pln, new List<int>());
        }
        /// <summary>
        /// The base throws with the keyword in the message; a type that can be placed as an element
        /// must override this.
        /// </summary>
        internal virtual IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
        {
            throw new Exception(KeyWord + ": not available as element.");
        }

        internal static IfcTypeProduct Parse(string strDef)
        {
            IfcTypeProduct ifcRoot = new IfcTypeProduct();
            int pos = 0;
            ParseProductFields(ifcRoot, UtilityIFC.Options.SplitParameters(strDef), ref pos);
            return ifcRoot;
        }
        internal static void ParseProductFields(IfcTypeProduct p, List<string> arrFields, ref int pos)
        {
            IfcTypeObject.parseFields(p, arrFields, ref pos);
            // The tag keeps "$" as read, because only quotes are stripped, and it is therefore
            // written back as $.
            p.mRepresentationMaps = UtilityIFC.Options.ParseIDList(arrFields[pos++]);
            p.mTag = arrFields[pos++].Replace("'", "");
        }
        internal override string STPData()
        {
            string str = base.STPData() + ",";
            // An empty map list is written as $, and a non-empty one as a parenthesised list of
            // formatted ids, e.g. indices 4 and 9 give (#4,#9) if FormatID prefixes #.
            if (mRepresentationMaps.Count > 0)
            {
                str += "(" + UtilityIFC.Options.FormatID(mRepresentationMaps[0]);
                for (int i = 1; i < mRepresentationMaps.Count; i++)
                    str += "," + UtilityIFC.Options.FormatID(mRepresentationMaps[i]);
                str += ")";
            }
            else
                str += "$";
            return str + (mTag == "$" ? ",$" : ",'" + mTag + "'");
        }

        public override bool Destruct(bool children)
        {
            if (children)
            {
                // Maps are destructed before the base; the ?. skips entries that did not resolve
                // to a map.
                foreach (IfcRepresentationMap a in RepresentationMaps)
                    a?.Destruct(children);
            }
            return base.Destruct(children);
        }

        /// <summary>
        /// The tags must match ignoring case, and the maps must match pairwise in order, so the
        /// same maps in another order count as different; only when all of these pass does the base
        /// comparison decide.
        /// </summary>
        internal override bool isDuplicate(STPEntity e)
        {
            if (e is IfcTypeProduct o)
            {
                if (string.Compare(o.mTag, mTag, true) != 0)
                    return false;
                List<IfcRepresentationMap> repMaps = RepresentationMaps;
                List<IfcRepresentationMap> lst = o.RepresentationMaps;
                if (repMaps.Count != lst.Count)
                    return false;
                for (int i = 0; i < repMaps.Count; i++)
                {
                    if (!repMaps[i].isDuplicate(lst[i]))
                        return false;
                }
            }
            else
                return false;
            return base.isDuplicate(e);
        }

        internal void AddRepresentationMap(IfcRepresentationMap a)
        {
            mRepresentationMaps.Add(a.mIndex);
        }

        /// <summary>
        /// The first typed object whose solid is an extruded area solid fixes the profile. The
        /// result is null if there is no type relation, no extrusion, or any later extrusion with
        /// another profile index. Example: objects A, B and C where A gives no extrusion and B and
        /// C use profile 12 return 12; if C used 15 the result would be null.
        /// </summary>
        protected IfcProfileDef checkConsistentExtrusionProfile()
        {
            IfcRelDefinesByType t = ObjectTypeRelation;
            if (null == t)
                return null;
            List<IfcObject> lst = ObjectTypeRelation.TypedObjects;
            IfcProfileDef p = null;
            Plane pln = Plane.WorldXY;
            IfcSweptAreaSolid extrd = null;
            List<IfcBooleanOperand> boolOps = new List<IfcBooleanOperand>();
            int i = 0;
            for (; i < lst.Count; i++)
            {
                (lst[i] as IfcProduct).FindBoundedCurve(ref pln, ref extrd, boolOps);
                if (extrd is IfcExtrudedAreaSolid)
                {
                    p = extrd.Profile;
                    break;
                }
            }
            if (null == p)
                return p;

            // The loop resumes at the object that supplied the profile, so that object is checked
            // again against itself before the rest.
            for (; i < lst.Count; i++)
            {
                (lst[i] as IfcProduct).FindBoundedCurve(ref pln, ref extrd, boolOps);
                if (extrd is IfcExtrudedAreaSolid && p.Index != extrd.Profile.Index)
                    return null;
            }
            return p;
        }

        /// <summary>
        /// Uses the same two-pass scheme as the profile check. The first element whose material is
        /// a layer set, or a usage of one, fixes the set, and any later element pointing to a
        /// different set index makes the result null. Elements with no material or another material
        /// kind are ignored.
        /// </summary>
        internal IfcMaterialLayerSet GetMaterialLayerSet()
        {
            IfcRelDefinesByType t = ObjectTypeRelation;
            if (null == t)
                return null;
            List<IfcObject> lst = ObjectTypeRelation.TypedObjects;
            IfcMaterialLayerSet l = null;
            int i = 0;
            for (; i < lst.Count; i++)
            {
                // Every typed object is expected to be an IfcElement here, since el is read
                // without a null check.
                IfcElement el = lst[i] as IfcElement;
                IfcMaterialSelect matSelect = el.MaterialSelect;
                if (null != matSelect)
                {
                    l = matSelect as IfcMaterialLayerSet;
                    if (null == l && matSelect is MaterialLayerSetUsage u)
                        l = u.LayerSet;
                    if (null != l)
                        break;
                }
            }
            if (null == l)
                return null;

            for (; i < lst.Count; i++)
            {
                IfcElement el = lst[i] as IfcElement;
                IfcMaterialSelect matSelect = el.MaterialSelect;
                if (null != matSelect)
                {
                    if (matSelect is IfcMaterialLayerSet m)
                    {
                        if (m.Index != l.Index)
                            return null;
                    }
                    else if (matSelect is MaterialLayerSetUsage u)
                    {
                        if (u.LayerSet.Index != l.Index)
                            return null;
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Collects the material selection, the profile properties and each representation map
        /// instance, in that order, into a new list; a missing material or missing profile is
        /// simply left out.
        /// </summary>
        internal List<STPEntity> CollectRelatedEntities()
        {
            List<STPEntity> hasAssoc = new List<STPEntity>();
            IfcMaterialSelect m = GetMaterialSelect();
            if (null != m)
                hasAssoc.Add((STPEntity)m);
            IfcProfileProperties prop = GetProfileProperties();
            if (null != prop)
                hasAssoc.Add(prop);
            if (mRepresentationMaps.Count > 0)
                hasAssoc.AddRange(mRepresentationMaps.ConvertAll<STPEntity>((int x) => (mDoc.Instances[x])));
            return hasAssoc;
        }
       
        /// <summary>
        /// Defines one instance per map. The first keeps the type name and later ones get their
        /// position appended, e.g. name Beam with three maps gives Beam, Beam1 and Beam2. An index
        /// that is not a map is skipped but still uses up its position number.
        /// </summary>
        internal void AddToLayer(Rhino.DocObjects.Layer layer, double defaultThickness)
        {
            for (int i = 0; i < mRepresentationMaps.Count; i++)
            {
                if (mDoc.Instances[mRepresentationMaps[i]] is IfcRepresentationMap repMap)
                    repMap.DefineInstance(layer, Name + (i > 0 ? i.ToString() : ""), Description, defaultThickness);
            }
        }
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Expand is passed as true whenever the type has representation maps.
            base.RequestRootNode(node, expand || mRepresentationMaps.Count > 0);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Each map adds its own root node under this type's node, collapsed.
            for (int i = 0; i < mRepresentationMaps.Count; i++)
                (mDoc.Instances[mRepresentationMaps[i]]).RequestRootNode(node, false);
        }
        #endregion
    }
    public abstract partial class IfcElementType : IfcTypeProduct
    {
        /// <summary>
        /// "$" marks an unset predefined type: the getter turns it into an empty string, and the
        /// setter turns null or empty back into it.
        /// </summary>
        internal string ElementTypeName { get { return mPredefinedType == "$" ? "" : mPredefinedType; } set { mPredefinedType = string.IsNullOrEmpty(value) ? "$" : value.Replace("'", ""); } }
        // Other names of the element type text.
        internal string ElementType { get { return ElementTypeName; } set { ElementTypeName = value; } }
        /// <summary>
        /// This is another alias over the same stored text as ElementTypeName.
        /// </summary>
        internal string PredefinedType { get { return ElementTypeName; } set { ElementTypeName = value; } }
        private string mPredefinedType = "$";

        protected IfcElementType() { }
        protected IfcElementType(IfcElementType el) : base(el) { mPredefinedType = el.mPredefinedType; }
        internal IfcElementType(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }
        protected static void parseFields(IfcElementType t, List<string> arrFields, ref int pos)
        {
            IfcTypeProduct.ParseProductFields(t, arrFields, ref pos);
            t.mPredefinedType = arrFields[pos++].Replace("'", "");
        }
        /// <summary>
        /// Under IFC2X3TC1 door and window types write no predefined-type field at all, so their
        /// record ends after the product fields; every other case writes $ or the quoted text.
        /// </summary>
        internal override string STPData() { return base.STPData() + (mDoc.FileSchema == FileSchema.IFC2X3TC1 && (this is IfcDoorType || this is IfcWindowType) ? "" :(mPredefinedType == "$" ? ",$" : ",'" + mPredefinedType + "'")); }
        internal virtual string ElementTypeDescription { get { return mPredefinedType == "$" ? "" : mPredefinedType; } }
        public IfcMaterialSelect MaterialSelect { get { return GetMaterialSelect(); } set { AssignMaterial(value); } }
        public IfcMaterial Material
        {
            get
            {
                IfcMaterialSelect select = MaterialSelect;
                if (select == null)
                    return null;
                IfcMaterial m = select as IfcMaterial;
                // A select that is itself a material is returned directly; otherwise the select is
                // asked for its material.
                return m == null ? select.Material : m;
            }
        }

        /// <summary>
        /// Builds a type through reflection. The text before the first dot names the class, with
        /// "Type" appended, and the text after it names the enum member; e.g. "Beam.JOIST" looks
        /// for Schema.BeamType and Schema.BeamTypeEnum, member JOIST. An unknown member falls back
        /// to NOTDEFINED and the original text is kept as ElementTypeName. The result is null if
        /// the class, the enum or a constructor taking model, name and enum is not found.
        /// </summary>
        internal static IfcElementType CreateElementType(STPModelData m, string type, string name, List<int> genData)
        {
            string ns = "Schema";
            string eType = "", tipo = "NOTDEFINED", e = "";
            if (!string.IsNullOrEmpty(type))
            {
                eType = type;
                string[] splitEnum = type.Split('.');
                // Text without a dot keeps tipo as NOTDEFINED, and any parts after a second dot
                // are ignored.
                if (splitEnum.Length > 1)
                {
                    eType = splitEnum[0];
                    tipo = splitEnum[1];
                }
            }
            Type t = Type.GetType(ns + "." + eType + "Type");
            if (null != t)
            {
                Type enumerated = Type.GetType(ns + "." + eType + "TypeEnum");
                if (null != enumerated)
                {
                    FieldInfo fi = enumerated.GetField(tipo);
                    if (null == fi)
                    {
                        e = tipo;
                        fi = enumerated.GetField("NOTDEFINED");
                    }
                    // Unboxing to int needs an int-based enum; Enum.ToObject then turns the number
                    // back into the enum for the constructor.
                    int val = (int)fi.GetValue(enumerated);
                    ConstructorInfo constructInfo = t.GetConstructor(new System.Type[] { typeof(STPModelData), typeof(string),  enumerated });
                    if (null != constructInfo)
                    {
                        IfcElementType rv = constructInfo.Invoke(new object[] { m, name, Enum.ToObject(enumerated, val) }) as IfcElementType;
                        if (!string.IsNullOrEmpty(e))
                            rv.ElementTypeName = e;
                        // The new instance's index is recorded in genData before returning.
                        genData.Add(rv.Index);
                        return rv;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Keywords must match ignoring case first, so different subclasses are never duplicates.
        /// </summary>
        internal override bool isDuplicate(STPEntity e)
        {          
            if (e is IfcElementType o)
            {
                if (string.Compare(KeyWord, e.KeyWord, true) != 0)
                    return false;
                Type t = GetType();
                // GetProperty without binding flags finds only a public property; when none
                // exists, the predefined-type comparison is skipped.
                PropertyInfo prop = t.GetProperty("PredefinedType");
                if (null != prop)
                {
                    string s = prop.GetValue(this).ToString();
                    string os = prop.GetValue(o).ToString();
                    // An empty value on either side is treated as matching, so only two non-empty
                    // texts that differ ignoring case reject the match.
                    if (!string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(os) && string.Compare(s, os, true) != 0)
                        return false;
                }
            }
            else
                return false;
            return base.isDuplicate(e);
        }
    }
    public class IfcDistributionElementType:IfcElementType
    {
        #region Attributes
        internal static string KeyWordText2 = "IFCDISTRIBUTIONELEMENTTYPE";
        public override string KeyWord { get { return KeyWordText2; } }        
        #endregion
        internal IfcDistributionElementType() { }
        protected IfcDistributionElementType(IfcDistributionElementType t) : base(t) { }
        protected IfcDistributionElementType(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }

        /// <summary>
        /// Adds no fields of its own, only the element-type fields.
        /// </summary>
        internal static void ParseDistributionFields(IfcDistributionElementType t, List<string> arrFields, ref int pos)
        {
            IfcElementType.parseFields(t, arrFields, ref pos);
        }
        internal static IfcDistributionElementType Parse(string strDef)
        {
            IfcDistributionElementType ans = new IfcDistributionElementType();
            int pos = 0;
            ParseDistributionFields(ans, UtilityIFC.Options.SplitParameters(strDef), ref pos);
            return ans;
        }

        /// <summary>
        /// The base returns null, meaning no element can be built from the two ports and the
        /// system.
        /// </summary>
        internal virtual IfcDistributionElement CreateDistributionElement(IfcDistributionPort pOrigin, IfcDistributionPort pEnd, IfcDistributionSystem sys, List<int> genData)
        {
            return null;
        }        
    }
    public abstract class IfcDistributionControlElementType:IfcDistributionElementType
    {
        protected IfcDistributionControlElementType() { }
        protected IfcDistributionControlElementType(IfcDistributionControlElementType be) : base(be) { }
        protected IfcDistributionControlElementType(STPModelData m, string name, List<int> genData) : base(m, name, genData) { }

        /// <summary>
        /// Adds no fields of its own; control-element subclasses read through this into the
        /// distribution reader.
        /// </summary>
        protected static void parseFields(IfcDistributionControlElementType t, List<string> arrFields, ref int pos)
        {
            IfcDistributionElementType.ParseDistributionFields(t, arrFields, ref pos);
        }
    }
}
