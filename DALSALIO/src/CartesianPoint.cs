using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class CartesianPoint : NamedStpEntity
{
	#region Name

	internal static string CartesianPointKeyword = "IFCCARTESIANPOINT";
	public override string KeyWord
	{
		get
		{
			return CartesianPointKeyword;
		}
	}

	#endregion

	internal double X;
	internal double Y;
	internal double Z;

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal CartesianPoint()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal CartesianPoint(CartesianPoint other) : base(other)
	{
		X = other.X;
		Y = other.Y;
		Z = other.Z;
	}

	/// <summary>
	/// STPEntity constructor: 
	/// <para>Use this when instantiating via an API</para>
	/// </summary>
	internal CartesianPoint(DALSALIO.IFC.STPModelData p, string n, double x, double y, double z, List<int> lines)
	  : base(p, n, lines)
	{
		X = x;
		Y = y;
		Z = z;
	}


	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static CartesianPoint Parse(string strDef)
	{
		CartesianPoint ent = new CartesianPoint();
		int ipos = 0;
		ParsePointFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	/// <summary>
	/// Reads exactly three coordinates after the base fields, with no optional Z; a two-field point
	/// throws.
	/// </summary>
	internal static void ParsePointFields(CartesianPoint ent, List<string> arrFields, ref int ipos)
	{
		NamedStpEntity.ParseLabel(ent, arrFields, ref ipos);
		ent.X = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.Y = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.Z = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
	}
	#endregion

	#region STEP File Creation
	/// <summary>
	/// Output order X, Y, Z mirrors ParsePointFields.
	/// </summary>
	internal override string STPData()
	{
		var dataFields = new string[]
		{
			base.STPData(),
			ResourceStrings.LookupString(5752),
			UtilityIFC.Options.FormatDouble(this.X),
			ResourceStrings.LookupString(5752),
			UtilityIFC.Options.FormatDouble(this.Y),
			ResourceStrings.LookupString(5752),
			UtilityIFC.Options.FormatDouble(this.Z)
		};
		return string.Concat(dataFields);
	}
	#endregion

}
