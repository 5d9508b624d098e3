using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Base of every STEP entity: its id in the model's table (StepId), the model (mModel) and the
    /// written line "#id=KEYWORD(fields);". The other names are aliases of these two.
    /// </summary>
    public abstract partial class STPEntity : IfcInterface
    {
        internal const string NULL = "$";
        internal const string DOLLAR = "$";
        internal static string anq = "«anq»";

        internal int StepId;
        internal STPModelData mModel;
        // The field text the entity was read from.
        internal string args = "";

        // Aliases of the id.
        public int Index { get { return StepId; } set { StepId = value; } }
        internal int iPos { get { return StepId; } set { StepId = value; } }
        internal int id { get { return StepId; } set { StepId = value; } }
        internal int EntityLabel { get { return StepId; } set { StepId = value; } }
        internal int STPfileInstanceName { get { return StepId; } set { StepId = value; } }
        internal int n { get { return StepId; } }
        internal int Id { get { return StepId; } }
        internal int ID { get { return StepId; } }
        internal int index { get { return StepId; } }
        internal int lid { get { return StepId; } }
        internal int self { get { return StepId; } }
        internal int STEPGuid { get { return StepId; } }
        internal int STPnr { get { return StepId; } }
        internal int recordIndex { get { return StepId; } }
        internal int lineNumber { get { return StepId; } }
        internal int m_EntityLabel { get { return StepId; } }
        internal int mEntLabel { get { return StepId; } }
        internal int iInstance { get { return StepId; } }
        internal int mInstanceIndex { get { return StepId; } }
        internal int mStpID { get { return StepId; } }
        internal int mnSTPLineNumber { get { return StepId; } }
        internal int EntityIndex { get { return StepId; } }
        internal int mid { get { return StepId; } }
        internal int mID { get { return StepId; } }
        internal int mIndex { get { return StepId; } }
        internal int iInstanceID { get { return StepId; } }
        internal int _ID { get { return StepId; } }
        internal int __ID { get { return StepId; } }

        // Aliases of the model.
        public STPModelData Model { get { return mModel; } }
        internal STPModelData ModelContext { get { return mModel; } set { mModel = value; } }
        internal STPModelData StpMdl { get { return mModel; } set { mModel = value; } }
        internal STPModelData modelData { get { return mModel; } set { mModel = value; } }
        internal STPModelData model { get { return mModel; } set { mModel = value; } }
        internal STPModelData m { get { return mModel; } }
        internal STPModelData m_Model { get { return mModel; } }
        internal STPModelData m_IfcModel { get { return mModel; } }
        internal STPModelData ModelData { get { return mModel; } }
        internal STPModelData ifcStep { get { return mModel; } }
        internal STPModelData ifcProject { get { return mModel; } }
        internal STPModelData schema { get { return mModel; } }
        internal STPModelData pModel { get { return mModel; } }
        internal STPModelData stp { get { return mModel; } }
        internal STPModelData _model { get { return mModel; } }
        internal STPModelData mDoc { get { return mModel; } }
        internal STPModelData nTmodel { get { return mModel; } }
        internal STPModelData Parent { get { return mModel; } }
        // True when the model is written in a schema newer than IFC2x3 (the later entities and
        // their predefined types are written then).
        internal bool UseIfc4 { get { return mModel != null && mModel.ExportFlag != Schema.IFC2x3; } }

        protected STPEntity() { }
        protected STPEntity(STPEntity e) { mModel = e.mModel; args = e.args; }
        /// <summary>
        /// Adds the new entity to the model's table under the next free id, and that id to genData
        /// (the ids a component made, removed again when its data is cleared).
        /// </summary>
        protected STPEntity(STPModelData m) : this(m, null) { }
        protected STPEntity(STPModelData m, List<int> genData)
        {
            if (m != null) m.AddEntity(this);
            if (m != null && genData != null) genData.Add(StepId);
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
            return "#" + StepId + "=" + KeyWord + "(" + data + ");";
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
        internal static IfcValue ParseInlineValue(string s) { return s != null && s.Trim().StartsWith("IFC", StringComparison.OrdinalIgnoreCase) ? UtilityIFC.parse_ifc(s) : null; }
        // Inline values of a given type: a boolean, a derived measure, a colour (a ratio or the id
        // of an RGB colour).
        internal static IfcBoolean ParseInlineBoolean(string s) { return new IfcBoolean(UtilityIFC.Options.ParseFlag(Inner(s))); }
        internal static IfcValue ParseStiffnessValue(string s)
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
            if (mModel == null || StepId <= 0 || StepId >= mModel.Entities.Count || mModel.Entities[StepId] != this) return false;
            mModel.Entities[StepId] = null;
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
