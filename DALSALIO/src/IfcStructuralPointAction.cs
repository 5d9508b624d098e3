using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class IfcStructuralPointAction : StructuralLoadItem
{
	#region Name

	/// <summary>
	/// Adds no fields of its own; it only reads and writes the shared load item values.
	/// </summary>
	internal static string LoadActionKeyword = "IFCSTRUCTURALPOINTACTION";
	public override string KeyWord
	{
		get
		{
			return LoadActionKeyword;
		}
	}
	#endregion

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal IfcStructuralPointAction()
	{
	}

	/// <summary>
	/// STPEntity constructor: 
	/// </summary>
	internal IfcStructuralPointAction(DALSALIO.IFC.IfcStructuralLoadCase p, IStepObject o,
		IfcStructuralLoadSingleForce surf, bool bSelf,
		System.Collections.Generic.List<int> lines)
	  : base(p, o, surf, bSelf, lines)
	{
	}

	/// <summary> Copy Constructor </summary>
	internal IfcStructuralPointAction(IfcStructuralPointAction other) : base(other)
	{
	}

	/// <summary>
	/// Overload for a directed placement; behaves the same as the axis placement overload.
	/// </summary>
	internal IfcStructuralPointAction(DALSALIO.IFC.IfcStructuralLoadCase p, IStepObject o,
		DirectedPlacement surf, bool bSelf,
		System.Collections.Generic.List<int> lines)
	  : base(p, o, surf, bSelf, lines)
	{
	}

	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static IfcStructuralPointAction Parse(string strDef)
	{
		IfcStructuralPointAction ent = new IfcStructuralPointAction();
		int ipos = 0;
		ParseLoadFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	internal static void ParseLoadFields(IfcStructuralPointAction ent, List<string> arrFields, ref int ipos)
	{
		StructuralLoadItem.ReadValues(ent, arrFields, ref ipos);
	}
	#endregion

}
