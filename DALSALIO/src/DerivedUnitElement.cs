/*
 * One factor of a derived unit: the entity label of a named unit plus an integer exponent.
 * NamedUnit resolves the label through the model on each read and gives null if that entity is not
 * an IfcNamedUnit. FillFromFields reads the unit and then the exponent, the order STPData writes
 * them.
 */
using System.Collections.Generic;

using DALSALIO.IFC;
using DALSALIO.Forms;

internal class DerivedUnitElement : STPEntity
{
	#region Properties
	public override string KeyWord { get { return derivedElementKeyword; } }

	internal IfcNamedUnit NamedUnit 
	{ 
		get
		{
			return Model.ModelInstances[unit] as IfcNamedUnit; 
		} 
	}


	/// <summary>
	/// DerivedUnit.GetConversionFactor raises the unit's factor to this power, so a negative
	/// exponent divides; -2 turns a factor of 10 into 0.01.
	/// </summary>
	internal int Exponent 
	{ 
		get{return exponent;} 
	}
	#endregion

	#region Variables
	internal static string derivedElementKeyword = ResourceStrings.LookupString(32485);

	private int unit;
	private int exponent;
	#endregion

	#region Constructors
	internal DerivedUnitElement(DerivedUnitElement u)
	{
		unit = u.unit;
		exponent = u.exponent;
	}

	internal DerivedUnitElement() {}

	internal DerivedUnitElement(IfcNamedUnit u, int exp, List<int> genData)
		: base(u.Model, genData)
	{
		this.unit = u.EntityLabel;
		this.exponent = exp;					
	}
	#endregion

	#region ParseFields
	internal static void FillFromFields(DerivedUnitElement derivedUnitElement, List<string> arrFields, ref int ipos)
	{
		derivedUnitElement.unit = UtilityIFC.Options.parseID(arrFields[ipos++]);
		derivedUnitElement.exponent = UtilityIFC.Options.parseInt(arrFields[ipos++]);
	}

	internal static DerivedUnitElement Parse(string strDef)
	{
		DerivedUnitElement aDerivedUnitElement = new DerivedUnitElement();
		int ipos = 0;
		FillFromFields(aDerivedUnitElement, UtilityIFC.Options.SplitArguments(strDef), ref ipos);
		return aDerivedUnitElement;
	}
	#endregion

	internal override string STPData()
	{
		return base.STPData() + "," + UtilityIFC.Options.streamID(unit) + "," + UtilityIFC.Options.streamInt(exponent);
	}
}
