using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Base of every STEP entity: its id in the model's table (ann), the model (anr) and the
    /// written line "#id=KEYWORD(fields);". The other names are aliases of these two.
    /// </summary>
    public abstract partial class STPEntity : IfcInterface
    {
        internal const string NULL = "$";
        internal const string DOLLAR = "$";
        internal static string anq = "«anq»";

        internal int ann;
        internal STPModelData anr;
        // The field text the entity was read from.
        internal string args = "";

        // Aliases of the id.
        public int Index { get { return ann; } set { ann = value; } }
        internal int iPos { get { return ann; } set { ann = value; } }
        internal int id { get { return ann; } set { ann = value; } }
        internal int StepId { get { return ann; } set { ann = value; } }
        internal int EntityLabel { get { return ann; } set { ann = value; } }
        internal int STPfileInstanceName { get { return ann; } set { ann = value; } }
        internal int n { get { return ann; } }
        internal int Id { get { return ann; } }
        internal int ID { get { return ann; } }
        internal int index { get { return ann; } }
        internal int lid { get { return ann; } }
        internal int self { get { return ann; } }
        internal int STEPGuid { get { return ann; } }
        internal int STPnr { get { return ann; } }
        internal int recordIndex { get { return ann; } }
        internal int lineNumber { get { return ann; } }
        internal int m_EntityLabel { get { return ann; } }
        internal int mEntLabel { get { return ann; } }
        internal int iInstance { get { return ann; } }
        internal int mInstanceIndex { get { return ann; } }
        internal int mStpID { get { return ann; } }
        internal int mnSTPLineNumber { get { return ann; } }
        internal int EntityIndex { get { return ann; } }
        internal int mid { get { return ann; } }
        internal int mID { get { return ann; } }
        internal int mIndex { get { return ann; } }
        internal int iInstanceID { get { return ann; } }
        internal int _ID { get { return ann; } }
        internal int __ID { get { return ann; } }

        // Aliases of the model.
        public STPModelData Model { get { return anr; } }
        internal STPModelData ModelContext { get { return anr; } set { anr = value; } }
        internal STPModelData mModel { get { return anr; } set { anr = value; } }
        internal STPModelData StpMdl { get { return anr; } set { anr = value; } }
        internal STPModelData modelData { get { return anr; } set { anr = value; } }
        internal STPModelData model { get { return anr; } set { anr = value; } }
        internal STPModelData m { get { return anr; } }
        internal STPModelData m_Model { get { return anr; } }
        internal STPModelData m_IfcModel { get { return anr; } }
        internal STPModelData ModelData { get { return anr; } }
        internal STPModelData ifcStep { get { return anr; } }
        internal STPModelData ifcProject { get { return anr; } }
        internal STPModelData schema { get { return anr; } }
        internal STPModelData pModel { get { return anr; } }
        internal STPModelData stp { get { return anr; } }
        internal STPModelData _model { get { return anr; } }
        internal STPModelData mDoc { get { return anr; } }
        internal STPModelData nTmodel { get { return anr; } }
        internal STPModelData Parent { get { return anr; } }
        // True when the model is written in a schema newer than IFC2x3 (the later entities and
        // their predefined types are written then).
        internal bool UseIfc2x3 { get { return anr != null && anr.ExportFlag != Schema.IFC2x3; } }

        protected STPEntity() { }
        protected STPEntity(STPEntity e) { anr = e.anr; args = e.args; }
        /// <summary>
        /// Adds the new entity to the model's table under the next free id, and that id to genData
        /// (the ids a component made, removed again when its data is cleared).
        /// </summary>
        protected STPEntity(STPModelData m) : this(m, null) { }
        protected STPEntity(STPModelData m, List<int> genData)
        {
            if (m != null) m.AddEntity(this);
            if (m != null && genData != null) genData.Add(ann);
        }

        public virtual string KeyWord { get { return GetType().Name.ToUpperInvariant(); } }
        internal string getKW { get { return KeyWord; } }
        public virtual string Name { get { return ""; } set { } }

        /// <summary>
        /// The fields between the brackets of the written line; the base has none.
        /// </summary>
        internal virtual string STPData() { return ""; }

        /// <summary>
        /// The Part 21 line; empty when the entity writes no fields (it is then left out of the
        /// file). Subclasses start their fields with or without a comma after base.STPData(), so
        /// a leading comma is dropped here.
        /// </summary>
        public override string ToString()
        {
            string data = STPData();
            if (string.IsNullOrEmpty(data)) return "";
            if (data.StartsWith(",")) data = data.Substring(1);
            return "#" + ann + "=" + KeyWord + "(" + data + ");";
        }

        public virtual void RequestRootNode(TreeNodeBase node, bool expand)
        {
            if (node != null) node.AddEntityNode(this, expand);
        }
        public void RequestRootNode(TreeNodeBase node) { RequestRootNode(node, false); }
        public virtual void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) { }

        /// <summary>
        /// An inline typed value (IFCREAL(2.5), IFCLABEL('x')); anything else gives null.
        /// </summary>
        internal static IfcValue anz(string s) { return s != null && s.Trim().StartsWith("IFC", StringComparison.OrdinalIgnoreCase) ? UtilityIFC.parse_ifc(s) : null; }
        // Inline values of a given type: a boolean, a derived measure, a colour (a ratio or the id
        // of an RGB colour).
        internal static IfcBoolean any(string s) { return new IfcBoolean(UtilityIFC.Options.ParseFlag(Inner(s))); }
        internal static IfcValue anw(string s)
        {
            double v = UtilityIFC.Options.ParseReal(s);
            return s.TrimStart().StartsWith(IfcLinearStiffnessMeasure.KeywordText) ? (IfcValue)new IfcLinearStiffnessMeasure(v) : new IfcRotationalStiffnessMeasure(v);
        }
        internal static IfcValue ParseValue(string s) { return UtilityIFC.parse_ifc(s); }
        internal static ColourSpecification ParseColourSpecification(string s)
        {
            STPEntity e = UtilityIFC.ModelData == null ? null : UtilityIFC.ModelData.get_ent_from_name(UtilityIFC.Options.ParseRefValue(s));
            return s.Trim().StartsWith("#") ? e as ColourSpecification : new MeasureValue05(UtilityIFC.Options.ParseReal(s));
        }
        static string Inner(string s) { int b = s.IndexOf('('); return b >= 0 && s.EndsWith(")") ? s.Substring(b + 1, s.Length - b - 2) : s; }

        /// <summary>
        /// Takes the entity out of its model's table; false when it was not there.
        /// </summary>
        public virtual bool Destruct(bool children)
        {
            if (anr == null || ann <= 0 || ann >= anr.Entities.Count || anr.Entities[ann] != this) return false;
            anr.Entities[ann] = null;
            return true;
        }

        internal virtual bool isDuplicate(STPEntity e) { return e != null && e.GetType() == GetType() && e.STPData() == STPData(); }
        internal virtual void repair() { }
        internal virtual void TranslateSchema(Schema schema) { }
        internal virtual int CountItems() { return 1; }
        // Called once the whole table is read, to link entities to those they name.
        internal virtual void RegisterReferences() { }
    }
}
