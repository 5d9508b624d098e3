/*
 * Represents one table column with an identifier, name and description, a unit and an optional
 * reference entity, parsed from and written to STEP text in that order. String attributes use "$"
 * for unset and lose single quotes on the way in. The unit and the reference are held as entity
 * ids. Nothing is written for IFC2x3 exports, and the tree view expands and lists the unit only
 * when one is set.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcTableColumn : STPEntity
    {
        internal static string KeyWordName = "IFCTABLECOLUMN";
        public override string KeyWord { get { return KeyWordName; } }

        internal string Identifier = "$";
        internal string Name = "$";
        internal string Description = "$";
        /// <summary>
        /// Holds the unit's Index, which the writer and the tree view both use as an entity id;
        /// zero or less counts as no unit in the tree view.
        /// </summary>
        internal int UnitIndex; // : OPTIONAL IfcUnit;
        private int referenceId;

        internal IfcReference Reference
        {
            get { return Model.get_ent_from_name(referenceId) as IfcReference; }
            // Setting null stores 0 as the id.
            set { referenceId = value == null ? 0 : value.StepId; }
        }

		internal IfcTableColumn() {}

		// Copy constructor
		internal IfcTableColumn(IfcTableColumn i)
		{
			Identifier = i.Identifier;
			Name = i.Name;
			Description = i.Description;
			UnitIndex = i.UnitIndex;
			referenceId = i.referenceId;
		}

		public IfcTableColumn(STPModelData m, string id, string name, string description, IfcUnit unit, IfcReference reference) : this(m, id, name, description, unit, reference, new List<int>()) { }

		/// <summary>
		/// Each argument that is null or empty leaves its field at the default: "$" for strings and
		/// 0 for ids.
		/// </summary>
		internal IfcTableColumn(STPModelData m, string id, string name, string description, IfcUnit unit, IfcReference reference, List<int> guids) : base(m, guids)
		{
			if (!string.IsNullOrEmpty(id))
				Identifier = id.Replace("'", "");
			if (!string.IsNullOrEmpty(name))
				Name = name.Replace("'", "");
			if (!string.IsNullOrEmpty(description))
				Description = description.Replace("'", "");
			if (unit != null)
				UnitIndex = unit.Index;
			if (reference != null)
				referenceId = reference.StepId;
		}

		// IFC Constructors/Writers/Parsers
        static internal void ParseFields(IfcTableColumn entity, List<string> fields, ref int ptr)
        {
            entity.Identifier = fields[ptr++].Replace("'", "");
            // Identifier, name and description have their quotes removed as read.
            entity.Name = fields[ptr++].Replace("'", "");
            entity.Description = fields[ptr++].Replace("'", "");
            entity.UnitIndex = UtilityIFC.ent_id(fields[ptr++]);
            entity.referenceId = UtilityIFC.ent_id(fields[ptr++]);
        }
        internal override string STPData()
		{
			// For IFC2x3 exports, an empty string is returned in place of the attribute list.
			if (ModelContext.ExportFlag == Schema.IFC2_3) return "";
			string strIdentifier = (Identifier == "$" ? "$" : ("'" + Identifier + "'"));
			string strName = (Name == "$" ? "$" : ("'" + Name + "'"));
			string strDescription = (Description == "$" ? "$" : ("'" + Description + "'"));
			return base.STPData() + "," + strIdentifier + "," + strName + "," + strDescription + "," + UtilityIFC.ref_entity(UnitIndex) + "," + UtilityIFC.ref_entity(referenceId);
		}

        internal static IfcTableColumn Parse(string strDef)
        {
            IfcTableColumn ent = new IfcTableColumn(); int ipos = 0;
            ParseFields(ent, UtilityIFC.SplitFields(strDef), ref ipos);
            return ent;
        }

		/// <summary>
		/// A column with a unit is always expanded, so the unit's node shows.
		/// </summary>
		public override void RequestRootNode(Forms.TreeNodeBase node, bool expand) { base.RequestRootNode(node, expand || UnitIndex > 0); }

		public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node) { base.RequestNodes(treeView, node); if (UnitIndex > 0) Model.get_ent_from_name(UnitIndex).RequestRootNode(node, false); }
	}
}
