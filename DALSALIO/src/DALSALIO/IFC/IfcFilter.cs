/*
 * Models a filter element that rebuilds itself from a parsed field list and writes itself back as
 * step text. Its filter kind is written only in IFC4 mode. Parse creates an empty instance and
 * hands the field list to ReadFilterFields. That method lets IfcElement.parseFields consume the
 * shared element fields first, then takes the next field as the kind. STPData adds the kind after
 * the base output.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
	public class IfcFilter : IfcFlowTreatmentDevice
	{
		public override string KeyWord
		{
			get
			{
				// Outside IFC4 the inherited flow treatment device keyword is used instead of
				// FilterKeyWord.
				if (UseIfc4)
					return FilterKeyWord;
				else
					return IfcFlowTreatmentDevice.FlowTreatmentDeviceKeyword;
			}
		}
		public IfcFilterTypeEnum PredefinedType
		{
			get { return FilterKind; }
			set { FilterKind = value; }
		}
		internal IfcFilterTypeEnum FilterKind = IfcFilterTypeEnum.NOTDEFINED;

		internal IfcFilter(IfcFilter f) : base(f)
		{
			FilterKind = f.FilterKind;
		}
		internal IfcFilter() : base()
		{
		}

		internal IfcFilter(IfcProduct container, FilterType type, IfcRepresentationItem optRep, IfcDistributionSystem optMepSys, List<int> genData)
			: base(container, type, optRep, optMepSys, genData)
		{
		}

		#region Parser

		internal static void ReadFilterFields(IfcFilter s, List<String> strList, ref int lineIndx)
		{
			IfcElement.parseFields(s, strList, ref lineIndx);
			string fieldStr = strList[lineIndx++];
			// Only a field that starts with resource string 8080 sets the kind. Any other field is
			// still consumed, and FilterKind stays NOTDEFINED. Enum.Parse throws if the text left
			// after removing the resource string is not a member name.
			if (fieldStr.StartsWith(ResourceStrings.LookupString(8080)))
			{
				s.FilterKind = (IfcFilterTypeEnum)Enum.Parse(typeof(IfcFilterTypeEnum), fieldStr.Replace(ResourceStrings.LookupString(8080), ""));
			}
		}
		internal static IfcFilter Parse(string strDef)
		{
			IfcFilter s = new IfcFilter();
			int lineIndx = 0;
			ReadFilterFields(s, UtilityIFC.Options.ParseLineIntoFields(strDef), ref lineIndx);
			return s;
		}
		#endregion

		#region StepFileWriter
		internal override string STPData()
		{
			// There are three outcomes. Outside IFC4 nothing is appended. A NOTDEFINED kind
			// appends resource string 6051. Any other kind appends resource 5656, then the enum
			// name, then resource 8080.
			return base.STPData() + (UseIfc4 == false ? "" : (FilterKind == IfcFilterTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + FilterKind.ToString() + ResourceStrings.LookupString(8080)));
		}
		#endregion

		internal static string FilterKeyWord = ResourceStrings.LookupString(11962);
	}
}
