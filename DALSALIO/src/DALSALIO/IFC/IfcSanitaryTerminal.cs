/*
 * Models a sanitary terminal instance whose extra predefined-type field is written, and whose own
 * keyword is used, only when the model's ExportFlag is nonzero. With ExportFlag zero it writes the
 * base flow terminal keyword and fields. Parse reads the base terminal fields through
 * IfcFlowTerminal, then reads one more field for the predefined type.
 */
using System.Collections.Generic;
using System;
namespace DALSALIO.IFC
{
	/// <summary>
	/// sinks, baths, showers, toilet pans, urinals, wash hand basins, bidets
	/// </summary>
	public class IfcSanitaryTerminal : IfcFlowTerminal // IFC4
	{
		internal static string SanitaryTerminalKeyword = "IFCSANITARYTERMINAL";
		/// <summary>
		/// With ExportFlag zero the base keyword is written, which fits STPData leaving out the
		/// predefined-type field in that case.
		/// </summary>
		public override string KeyWord => stp.ExportFlag != 0 ? SanitaryTerminalKeyword : base.KeyWord;
		internal IfcSanitaryTerminalTypeEnum PredefinedTypeValue = IfcSanitaryTerminalTypeEnum.NOTDEFINED;
		public IfcSanitaryTerminalTypeEnum PredefinedType { get => PredefinedTypeValue; set => PredefinedTypeValue = value; }
		internal IfcSanitaryTerminal() { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a">IfcSanitaryTerminal to duplicate</param>
		internal IfcSanitaryTerminal(IfcSanitaryTerminal a) : base(a)
		{
			PredefinedTypeValue = a.PredefinedTypeValue;
		}

		internal IfcSanitaryTerminal(IfcProduct a, IfcSanitaryTerminalType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }
		/// <summary>
		/// Public entry point: no representation item and no distribution system, and a fresh
		/// genData list.
		/// </summary>
		public IfcSanitaryTerminal(IfcProduct container, IfcSanitaryTerminalType t) : this(container, t, null, null, new List<int>()) { }
		internal static void ParseSanitaryFields(IfcSanitaryTerminal c, List<string> arrFields, ref int ipos)
		{
			IfcFlowTerminal.ReadTerminalFields(c, arrFields, ref ipos);
			// The predefined type is the field right after the terminal fields; "$" or any value
			// not starting with a dot leaves NOTDEFINED.
			string pdef = arrFields[ipos++];
			if (pdef[0] == '.')
				c.PredefinedTypeValue = (IfcSanitaryTerminalTypeEnum)Enum.Parse(typeof(IfcSanitaryTerminalTypeEnum), pdef.Substring(1, pdef.Length - 2));
		}
		internal static IfcSanitaryTerminal Parse(string strDef)
		{
			IfcSanitaryTerminal ret = new IfcSanitaryTerminal();
			int at = 0;
			ParseSanitaryFields(ret, UtilityIFC.Options.SplitLineFields(strDef), ref at);
			return ret;
		}
		internal override string STPData()
		{
			// With ExportFlag nonzero, NOTDEFINED is written as ",$" and any other value as
			// ",.NAME."; with ExportFlag zero nothing is added.
			return base.STPData() + (stp.ExportFlag == 0 ? "" : (PredefinedTypeValue == IfcSanitaryTerminalTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedTypeValue.ToString() + "."));
		}
	}
}
