using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class ElementAction : StructuralActivityBase
{
	#region Name

	/// <summary>
	/// Carries only the base activity fields and adds no attributes.
	/// </summary>
	internal static string ElementActionKeyword = ResourceStrings.LookupString(17863);
	public override string KeyWord
	{
		get
		{
			return ElementActionKeyword;
		}
	}
	#endregion

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal ElementAction()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal ElementAction(ElementAction other) : base(other)
	{
	}

	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static ElementAction Parse(string strDef)
	{
		ElementAction ent = new ElementAction();
		int ipos = 0;
		ParseElementFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	internal static void ParseElementFields(ElementAction ent, List<string> arrFields, ref int ipos)
	{
		// Any field after the base fields is ignored.
		StructuralActivityBase.ParseBaseFields(ent, arrFields, ref ipos);
	}
	#endregion

}
