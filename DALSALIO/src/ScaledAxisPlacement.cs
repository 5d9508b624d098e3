using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class ScaledAxisPlacement : IfcStructuralLoadSingleForce
{
	#region Name

	/// <summary>
	/// Subclass of IfcStructuralLoadSingleForce that adds one trailing Scale value after the six vector
	/// components.
	/// </summary>
	internal static string ScaledAxisPlacementKeyword = "IFCVECTOR";
	public override string KeyWord
	{
		get
		{
			return ScaledAxisPlacementKeyword;
		}
	}

	#endregion

	internal double Scale;

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal ScaledAxisPlacement()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal ScaledAxisPlacement(ScaledAxisPlacement other) : base(other)
	{
		Scale = other.Scale;
	}


	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static ScaledAxisPlacement Parse(string strDef)
	{
		ScaledAxisPlacement ent = new ScaledAxisPlacement();
		int ipos = 0;
		ParseScaledFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	internal static void ParseScaledFields(ScaledAxisPlacement ent, List<string> arrFields, ref int ipos)
	{
		// Base fields must be consumed first so that ipos points at the Scale field.
		IfcStructuralLoadSingleForce.ParseAxisFields(ent, arrFields, ref ipos);
		ent.Scale = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
	}
	#endregion


	#region STEP File Creation
	internal override string STPData()
	{

		// Scale is appended last to match the parse order.
		return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(this.Scale);
	}
	#endregion


}
