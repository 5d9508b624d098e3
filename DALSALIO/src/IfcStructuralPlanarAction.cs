/*
 * Represents a constant surface action. Both API constructors pass CONST as the activity type to
 * SurfaceLoadAction. They differ only in the type of load-value entity they take:
 * IfcStructuralLoadPlanarForce or CartesianPoint. Parsing delegates entirely to
 * SurfaceLoadAction.ParseActionFields, and STEP output comes from the inherited writer.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class IfcStructuralPlanarAction : SurfaceLoadAction
{
	#region Name

	internal static string ConstantSurfaceActionKeyword = "IFCSTRUCTURALPLANARACTION";
	public override string KeyWord
	{
		get
		{
			return ConstantSurfaceActionKeyword;
		}
	}

	#endregion

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal IfcStructuralPlanarAction()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal IfcStructuralPlanarAction(IfcStructuralPlanarAction other) : base(other)
	{
		// The activity type is carried over by the base copy constructor.
		this.ProjectedOrTrueLength = other.ProjectedOrTrueLength;
	}

	/// <summary>
	/// STPEntity constructor: 
	/// </summary>
	internal IfcStructuralPlanarAction(DALSALIO.IFC.IfcStructuralLoadCase p, IStepObject o,
		IfcStructuralLoadPlanarForce surf, bool bSelf, bool bLengthPlan,
		System.Collections.Generic.List<int> lines)
	  : base(p, o, surf, bSelf, bLengthPlan, IfcStructuralSurfaceActivityTypeEnum.CONST, lines)
	{
		// Construction is refused when the model's export flag is IfcFinal; the message is the
		// keyword followed by a looked-up string.
		if (mModel.ExportFlag == IfcSchemaStatus.IfcFinal)
			throw new System.Exception(ConstantSurfaceActionKeyword + ResourceStrings.LookupString(17740));
	}
	internal IfcStructuralPlanarAction(DALSALIO.IFC.IfcStructuralLoadCase p, IStepObject o,
		CartesianPoint surf, bool bSelf, bool bLengthPlan,
		System.Collections.Generic.List<int> lines)
	  : base(p, o, surf, bSelf, bLengthPlan, IfcStructuralSurfaceActivityTypeEnum.CONST, lines)
	{
		if (mModel.ExportFlag == IfcSchemaStatus.IfcFinal)
			throw new System.Exception(ConstantSurfaceActionKeyword + ResourceStrings.LookupString(17740));
	}

	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static IfcStructuralPlanarAction Parse(string strDef)
	{
		IfcStructuralPlanarAction ent = new IfcStructuralPlanarAction();
		int ipos = 0;
		ParseConstantFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	internal static void ParseConstantFields(IfcStructuralPlanarAction ent, List<string> arrFields, ref int ipos)
	{
		SurfaceLoadAction.ParseActionFields(ent, arrFields, ref ipos);
	}
	#endregion

}
