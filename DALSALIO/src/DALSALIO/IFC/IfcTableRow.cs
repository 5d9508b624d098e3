/*
 * Represents a table row as a list of values plus a heading flag, parsed from a parenthesised
 * value list and written back the same way.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcTableRow : STPEntity
    {
        internal static string KeyWordName = "IFCTABLEROW";
        public override string KeyWord { get { return KeyWordName; } }

        internal List<IfcValue> Values = new List<IfcValue>();
        internal bool IsHeading;

		internal IfcTableRow(){}

		// Copy constructor
		internal IfcTableRow(IfcTableRow a)
		{
			// AddRange copies the references, so the copy has its own list but shares the same
			// IfcValue objects.
			Values.AddRange(a.Values);
			IsHeading = a.IsHeading;
		}

		public IfcTableRow(STPModelData m, IfcValue val) : this(m, new List<IfcValue>() { val }, false, new List<int>()) { }
		public IfcTableRow(STPModelData m, List<IfcValue> vals) : this(m, vals, false, new List<int>()) { }

		internal IfcTableRow(STPModelData m, List<IfcValue> vals, bool isHeading, List<int> guids) : base(m, guids)
		{ Values.AddRange(vals); IsHeading = isHeading; }

		// IFC Constructors/Writers/Parsers
        static internal void ParseFields(IfcTableRow entity, List<string> fields, ref int ptr)
        {
            string strVals = fields[ptr++];
            if (strVals != "$")
            {
                // The outer parentheses are cut off before splitting, so "(A,B)" yields the fields
                // A and B. Values that parse_ifc returns as null are skipped, so the list can end
                // up shorter than the field count.
                List<string> fldVals = UtilityIFC.SplitFields(strVals.Substring(1, (strVals.Length - 2)));
                for (int i = 0; i < fldVals.Count; i++)
                {
                    IfcValue value = UtilityIFC.parse_ifc(fldVals[i]);
                    if (value != null) entity.Values.Add(value);
                }
            }
            entity.IsHeading = UtilityIFC.parse_bool(fields[ptr++]);
        }
        internal static IfcTableRow Parse(string strDef)
        {
            IfcTableRow ent = new IfcTableRow(); int ipos = 0;
            ParseFields(ent, UtilityIFC.SplitFields(strDef), ref ipos);
            return ent;
        }
        internal override string STPData()
        {
            string strVals = "$";
            // An empty value list is written as "$", which the parser reads back as an empty list.
            if (Values.Count > 0)
            {
                strVals = "(" + Values[0].ToString();
                for (int i = 1; i < Values.Count; i++)
                    strVals += "," + Values[i].ToString();
                strVals += ")";
            }
            return base.STPData() + "," + strVals + "," + UtilityIFC.format_bool(IsHeading);
        }

		/// <summary>
		/// Returns the row's own list, so changes made by the caller change the row.
		/// </summary>
		internal List<IfcValue> GetValues() { return Values; }
	}
}
