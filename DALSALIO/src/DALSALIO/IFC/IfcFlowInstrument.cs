/*
 * Models a flow instrument element that is read from a parsed field list and written back as step
 * text. Parse creates a blank instance and calls ReadFlowInstrumentFields. That method first lets
 * IfcDistributionControlElement.parseFields advance lineIndx past the shared fields, then reads
 * the kind. Both the keyword and the written kind depend on UseIfc4, so the same object produces
 * different output in the two schema modes.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
	public class IfcFlowInstrument : IfcDistributionControlElement
	{
		public override string KeyWord
		{
			get
			{
                // Outside IFC4 the entity is written under the generic distribution control
                // element keyword.
                if (UseIfc4)
                    return FlowInstrumentKeyWord;
                else
                    return IfcDistributionControlElement.ControlElementKeyWord;
			}
		}
		/// <summary>
		/// Starts as NOTDEFINED and changes only through parsing, the copy constructor or direct
		/// assignment.
		/// </summary>
		internal IfcFlowInstrumentTypeEnum FlowInstrumentKind = IfcFlowInstrumentTypeEnum.NOTDEFINED;

		#region constructors
		internal IfcFlowInstrument(IfcFlowInstrument o) : base(o)
		{
			this.FlowInstrumentKind = o.FlowInstrumentKind;
		}
		internal IfcFlowInstrument() : base()
		{ }
		internal IfcFlowInstrument(IfcProduct container, IfcFlowInstrumentType type,
			IfcRepresentationItem body, IfcDistributionSystem sys, List<int> genData)
			: base(container, type, body, sys, genData)
		{ }

		#endregion

		#region Parser
		internal static void ReadFlowInstrumentFields(IfcFlowInstrument i, List<String> strList, ref int lineIndx)
		{
			IfcDistributionControlElement.parseFields(i, strList, ref lineIndx);
			string fieldStr = strList[lineIndx++];
			// The kind field is always consumed, but it is applied only when it starts with
			// resource string 8080. That string is removed everywhere in the field before
			// Enum.Parse, which throws on a name that does not match.
			if (fieldStr.StartsWith(ResourceStrings.LookupString(8080)))
			{
				i.FlowInstrumentKind = (IfcFlowInstrumentTypeEnum)Enum.Parse(typeof(IfcFlowInstrumentTypeEnum), fieldStr.Replace(ResourceStrings.LookupString(8080), ""));
			}
		}
		internal static IfcFlowInstrument Parse(string strDef)
		{
			IfcFlowInstrument i = new IfcFlowInstrument();
			int lineIndx = 0;
			ReadFlowInstrumentFields(i, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
			return i;
		}
		#endregion

		#region Write Step File
		internal override string STPData()
		{
			// In IFC4 a NOTDEFINED kind writes resource string 6051. Any other kind writes its
			// enum name between resources 5656 and 8080. Outside IFC4 the base output is returned
			// unchanged.
			return base.STPData() + (UseIfc4 == false ? "" : (FlowInstrumentKind == IfcFlowInstrumentTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + FlowInstrumentKind.ToString() + ResourceStrings.LookupString(8080)));
		}
		#endregion

		internal static string FlowInstrumentKeyWord = ResourceStrings.LookupString(8556);
	}
}
