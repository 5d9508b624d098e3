/*
 * Represents a table entity as lists of row and column entity ids, which Rows, Columns and
 * FindColumn resolve through the model on demand. Parsing reads name, rows and columns in that
 * order, and STPData writes them back, dropping the columns attribute for IFC2x3 exports. AddRow
 * and AddColumn store only the StepId, so the entities must already have one. The tree view
 * members show the rows and then the columns as child nodes of the table.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcTable : STPEntity, IfcMetricValueSelect, IfcInterface
    {
        internal static string KeyWordName = "IFCTABLE";
        public override string KeyWord { get { return KeyWordName; } }

        /// <summary>
        /// "$" marks an unset name; any other value is stored without quotes and quoted again on
        /// output, so Costs is written as 'Costs'.
        /// </summary>
        internal string Name3 = "$";
        List<int> RowIds = new List<int>();
        List<int> ColumnIds = new List<int>();

        /// <summary>
        /// Each call builds a new list by looking up every id; an entity of another type comes back
        /// as null through the as cast.
        /// </summary>
        internal List<IfcTableRow> Rows { get { return this.RowIds.ConvertAll(a => Model.get_ent_from_name(a) as IfcTableRow); } }
        internal List<IfcTableColumn> Columns { get { return this.ColumnIds.ConvertAll(a => Model.get_ent_from_name(a) as IfcTableColumn); } }

		internal IfcTable() { }

		// Copy constructor
		internal IfcTable(IfcTable a)
		{
			Name3 = a.Name3;
			RowIds.AddRange(a.RowIds);
			ColumnIds.AddRange(a.ColumnIds);
		}

		public IfcTable(STPModelData m, string name, List<IfcTableRow> rows, List<IfcTableColumn> cols) : this(m, name, rows, cols, new List<int>()) { }

        internal IfcTable(STPModelData m, string name, List<IfcTableRow> rows, List<IfcTableColumn> cols, List<int> guids) : base(m, guids)
		{
			if (!string.IsNullOrEmpty(name))
				Name3 = name.Replace("'", "");
			if (rows != null && rows.Count > 0)
				RowIds = rows.ConvertAll(ind => ind.StepId);
			if (cols != null && cols.Count > 0)
				ColumnIds = cols.ConvertAll(ind => ind.StepId);
		}

		// IFC Constructors/Writers/Parsers
        static internal void ParseFields(IfcTable entity, List<string> fields, ref int ptr)
        {
            // Name has its quotes removed, as in the constructor.
            entity.Name3 = fields[ptr++].Replace("'", "");
            entity.RowIds = UtilityIFC.ent_ids(fields[ptr++]);
            entity.ColumnIds = UtilityIFC.ent_ids(fields[ptr++]);
        }
        internal static IfcTable Parse(string strDef)
        {
            IfcTable ent = new IfcTable(); int ipos = 0;
            ParseFields(ent, UtilityIFC.SplitFields(strDef), ref ipos);
            return ent;
        }
        internal override string STPData()
		{
			string strName = (Name3 == "$" ? "$" : ("'" + Name3 + "'"));
			// An empty row list is written as "$" rather than as empty parentheses.
			string strRows = "$";
			if (RowIds.Count > 0)
			{
				strRows = "(" + UtilityIFC.ref_entity(RowIds[0]);
				for (int i = 1; i < RowIds.Count; i++)
					strRows += "," + UtilityIFC.ref_entity(RowIds[i]);
				strRows += ")";
			}

			string strField = "";
            // Columns are written only for schemas other than IFC2x3, so an IFC2x3 table has one
            // attribute fewer after the rows.
            if (ModelContext.ExportFlag != Schema.IFC2_3)
            {
				if (ColumnIds.Count == 0)
					strField = ",$";
				else
				{
					strField = ",(" + UtilityIFC.ref_entity(ColumnIds[0]);
					for (int i = 1; i < ColumnIds.Count; i++)
						strField = strField + "," + UtilityIFC.ref_entity(ColumnIds[i]);
					strField += ")";
				}
            }
			return base.STPData() + "," + strName + "," + strRows + strField;
		}

		internal IfcTableColumn FindColumn(string name)
		{
			foreach (var guid in ColumnIds)
			{
				IfcTableColumn col = Model.get_ent_from_name(guid) as IfcTableColumn;
				// Names match case-insensitively, so "Cost" finds a column named "COST"; null is
				// returned when no column matches.
				if (string.Compare(col.Name, name, true) == 0) return col;
			} return null;
		}

		internal void AddColumn(IfcTableColumn col) { ColumnIds.Add(col.StepId); }
		internal void AddRow(IfcTableRow row) { RowIds.Add(row.StepId); }

		/// <summary>
		/// The table node is always expanded, whatever the caller passes.
		/// </summary>
		public override void RequestRootNode(Forms.TreeNodeBase node, bool expand) { base.RequestRootNode(node, true); }

		public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			foreach (int row in this.RowIds) Model.get_ent_from_name(row).RequestRootNode(node, false);
			foreach (int col in this.ColumnIds) Model.get_ent_from_name(col).RequestRootNode(node, false);
		}

	}
}
