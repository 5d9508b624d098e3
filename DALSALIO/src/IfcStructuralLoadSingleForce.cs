/*
 * Holds two 3D vectors, Axis and RefDirection, on a named STEP entity. Each vector is read and
 * written as three real fields after the label. ParseAxisFields and STPData use the same order:
 * label, then Axis X, Y, Z, then RefDirection X, Y, Z. Subclasses extend the record by calling
 * ParseAxisFields first and appending their own values after base.STPData().
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class IfcStructuralLoadSingleForce : NamedStpEntity
{
	#region Name

	internal static string AxisPlacementKeyword = "IFCSTRUCTURALLOADSINGLEFORCE";
	public override string KeyWord
	{
		get
		{
			return AxisPlacementKeyword;
		}
	}

	#endregion

	/// <summary>
	/// Both vectors default to the Z axis, so an instance built with the parameterless constructor
	/// has non-zero vectors before parsing fills them.
	/// </summary>
	internal Vector3d Axis = Vector3d.ZAxis;
	internal Vector3d RefDirection = Vector3d.ZAxis;

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal IfcStructuralLoadSingleForce()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal IfcStructuralLoadSingleForce(IfcStructuralLoadSingleForce other) : base(other)
	{
		Axis = other.Axis;
		RefDirection = other.RefDirection;
	}

	/// <summary>
	/// STPEntity constructor: 
	/// <para>Use this when instantiating via an API</para>
	/// </summary>
	internal IfcStructuralLoadSingleForce(DALSALIO.IFC.STPModelData p, string n, Rhino.Geometry.Vector3d dx,
	Rhino.Geometry.Vector3d dy, List<int> lines)
	  : base(p, n,  lines)
	{
		Axis = dx;
		RefDirection = dy;
	}


	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static IfcStructuralLoadSingleForce Parse(string strDef)
	{
		IfcStructuralLoadSingleForce ent = new IfcStructuralLoadSingleForce();
		int ipos = 0;
		ParseAxisFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	internal static void ParseAxisFields(IfcStructuralLoadSingleForce ent, List<string> arrFields, ref int ipos)
	{
		NamedStpEntity.ParseLabel(ent, arrFields, ref ipos);
		// ParseLabel has advanced ipos past the label; six consecutive reals follow, and a shorter
		// list makes the indexer throw.
		double x = DALSALIO.IFC.UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		double y = DALSALIO.IFC.UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		double z = DALSALIO.IFC.UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.Axis = new Rhino.Geometry.Vector3d(x, y, z);

		x = DALSALIO.IFC.UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		y = DALSALIO.IFC.UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		z = DALSALIO.IFC.UtilityIFC.Options.ParseReal(arrFields[ipos++]);
		ent.RefDirection = new Rhino.Geometry.Vector3d(x, y, z);
	}
	#endregion


	#region STEP File Creation
	internal override string STPData()
	{
		// The thirteen pieces are the base text and six values, with the looked-up separator
		// before each value, giving six separators in total.
		var dataFields = new string[]
		{
			base.STPData(), ResourceStrings.LookupString(5752),

			// X
			DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.Axis.X), ResourceStrings.LookupString(5752),
			// Y
			DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.Axis.Y), ResourceStrings.LookupString(5752),
			// Z
			DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.Axis.Z), ResourceStrings.LookupString(5752),
			// X
			DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.RefDirection.X), ResourceStrings.LookupString(5752),
			// Y
			DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.RefDirection.Y), ResourceStrings.LookupString(5752),
			// Z
			DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.RefDirection.Z)
		};
		return string.Concat(dataFields);
	}
	#endregion


}
