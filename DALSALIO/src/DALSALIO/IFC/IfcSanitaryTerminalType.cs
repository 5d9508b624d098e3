/*
 * Models a sanitary terminal type that adds one predefined-type enum after the distribution flow
 * element type fields. Parse fills a blank instance from a split STEP line, and STPData writes the
 * same field order back. genMappedItemElement creates a placed terminal instance that reuses this
 * type's first representation map.
 */
using System.Collections.Generic;
using System;
using Rhino.Geometry;
namespace DALSALIO.IFC
{
	/// <summary>
	/// toilet pans, urinals, wash hand basins, bidets
	/// </summary>
	public class IfcSanitaryTerminalType : IfcFlowTerminalType // IFC4
	{
		internal static string SanitaryTypeKeyword = "IFCSANITARYTERMINALTYPE";
		public override string KeyWord => SanitaryTypeKeyword;
		internal IfcSanitaryTerminalTypeEnum PredefinedTypeValue = IfcSanitaryTerminalTypeEnum.NOTDEFINED;
		/// <summary>
		/// Used by Parse only; the predefined type stays NOTDEFINED unless the line sets it.
		/// </summary>
		internal IfcSanitaryTerminalType() { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a">IfcSanitaryTerminalType to duplicate</param>
		internal IfcSanitaryTerminalType(IfcSanitaryTerminalType a) : base(a)
		{
			PredefinedTypeValue = a.PredefinedTypeValue;
		}
		/// <summary>
		/// Public constructor: starts a fresh genData list and stores the given predefined type.
		/// </summary>
		public IfcSanitaryTerminalType(STPModelData m, string name, IfcSanitaryTerminalTypeEnum at) : base(m, name, new List<int>())
		{
			PredefinedTypeValue = at;
		}
		internal IfcSanitaryTerminalType(STPModelData a, string b, IfcSanitaryTerminalTypeEnum c, List<int> d) : base(a, b, d)
		{
			PredefinedTypeValue = c;
		}
		internal static void ParseSanitaryTypeFields(IfcSanitaryTerminalType c, List<string> arrFields, ref int ipos)
		{
			// The base type fields come first; ipos then points at the predefined-type field.
			IfcDistributionFlowElementType.parseFields(c, arrFields, ref ipos);
			// "$" and the dots are removed before the enum lookup; an unset value keeps the default.
			string s = arrFields[ipos++].Replace("$", "").Replace(".", "");
			if (!string.IsNullOrEmpty(s))
				c.PredefinedTypeValue = (IfcSanitaryTerminalTypeEnum)Enum.Parse(typeof(IfcSanitaryTerminalTypeEnum), s);
		}
		internal static IfcSanitaryTerminalType Parse(string strDef)
		{
			IfcSanitaryTerminalType ret = new IfcSanitaryTerminalType();
			int at = 0;
			ParseSanitaryTypeFields(ret, UtilityIFC.Options.SplitLineFields(strDef), ref at);
			return ret;
		}
		internal override string STPData()
		{
			// The enum is always written between dots, so NOTDEFINED comes out as ".NOTDEFINED."
			// and never as "$".
			return base.STPData() + ",." +  PredefinedTypeValue.ToString() + ".";
		}
		/// <summary>
		/// Places an instance: the plane becomes a 3D transformation operator, and the mapped item
		/// joins RepresentationMaps[0] with that transformation.
		/// </summary>
		internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
		{
			IfcCartesianTransformationOperator3D mi = new IfcCartesianTransformationOperator3D(stp, pln, genData);
			// RepresentationMaps must have at least one entry, or the indexer throws; no
			// distribution system is attached to the new terminal.
			return new IfcSanitaryTerminal(container, this, new IfcMappedItem(RepresentationMaps[0], mi, genData), null, genData);
		}
	}
}
