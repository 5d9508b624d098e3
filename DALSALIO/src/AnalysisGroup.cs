using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class AnalysisGroup : DALSALIO.IFC.IfcGroup
{
	#region Name

	internal static string AnalysisGroupKeyword = ResourceStrings.LookupString(17793);
	public override string KeyWord
	{
		get
		{
			return AnalysisGroupKeyword;
		}
	}
	#endregion

	/// <summary>
	/// The theory is read as an enumeration literal; an unknown name makes Enum.Parse throw.
	/// </summary>
	internal IfcAnalysisTheoryTypeEnum AnalysisTheory = IfcAnalysisTheoryTypeEnum.NOTDEFINED;
	internal int SequenceNumber;
	internal bool IsActive;

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal AnalysisGroup()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal AnalysisGroup(AnalysisGroup other) : base(other)
	{
		AnalysisTheory = other.AnalysisTheory;
		SequenceNumber = other.SequenceNumber;
		IsActive = other.IsActive;
	}

	/// <summary>
	/// STPEntity constructor: 
	/// <para>Use this when instantiating via an API</para>
	/// </summary>
	internal AnalysisGroup(DALSALIO.IFC.STPModelData p, string n, List<int> lines)
	  : base(p, n, lines)
	{
	}

	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static AnalysisGroup Parse(string strDef)
	{
		AnalysisGroup ent = new AnalysisGroup();
		int ipos = 0;
		ParseGroupFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	internal static void ParseGroupFields(AnalysisGroup ent, List<string> arrFields, ref int ipos)
	{
		DALSALIO.IFC.IfcGroup.parseFields(ent, arrFields, ref ipos);
		// The dots are stripped before parsing, so ".FIRST_ORDER_THEORY." becomes
		// "FIRST_ORDER_THEORY"; a "$" value also throws.
		ent.AnalysisTheory = (IfcAnalysisTheoryTypeEnum)Enum.Parse(typeof(IfcAnalysisTheoryTypeEnum),
			arrFields[ipos++].Replace(".", ""));
		ent.SequenceNumber = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		ent.IsActive = UtilityIFC.Options.ParseFlag(arrFields[ipos++]);
	}
	#endregion


	#region STEP File Creation
	/// <summary>
	/// Output order theory, sequence number, active flag must match ParseGroupFields.
	/// </summary>
	internal override string STPData()
	{
		var dataFields = new string[]
		{
			base.STPData(),
			ResourceStrings.LookupString(5656),
			AnalysisTheory.ToString(),
			ResourceStrings.LookupString(2932),
			UtilityIFC.Options.FormatRefValue(this.SequenceNumber),
			ResourceStrings.LookupString(5752),
			UtilityIFC.Options.FormatBool(this.IsActive)
		};
		return string.Concat(dataFields);
	}
	#endregion

}
