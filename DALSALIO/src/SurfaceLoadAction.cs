using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// An IfcSchemaEntity.
/// </summary>
internal class SurfaceLoadAction : StructuralLoadItem
{
	#region Name

	internal static string SurfaceLoadActionKeyword = "IFCSTRUCTURALLOADSURFACE";
	public override string KeyWord
	{
		get
		{
			// The IfcFinal schema uses a different entity name for the same record.
			if (mModel.ExportFlag == IfcSchemaStatus.IfcFinal)
				return "IFCSTRUCTURALSURFACEACTION";
			return SurfaceLoadActionKeyword;
		}
	}

	#endregion

	internal IfcProjectedOrTrueLengthEnum ProjectedOrTrueLength = IfcProjectedOrTrueLengthEnum.TRUE_LENGTH;
	internal IfcStructuralSurfaceActivityTypeEnum ActivityType = IfcStructuralSurfaceActivityTypeEnum.NOTDEFINED;

	/// <summary>
	/// STPEntity constructor:
	/// <para>Call this if the inherited classes need to call their own constructor.</para>
	/// </summary>
	internal SurfaceLoadAction()
	{
	}

	/// <summary> Copy Constructor </summary>
	internal SurfaceLoadAction(SurfaceLoadAction other) : base(other)
	{
		ProjectedOrTrueLength = other.ProjectedOrTrueLength;
		ActivityType = other.ActivityType;
	}

	/// <summary>
	/// STPEntity constructor: 
	/// </summary>
	internal SurfaceLoadAction(DALSALIO.IFC.IfcStructuralLoadCase p, IStepObject o,
		NamedStpEntity surf, bool bSelf, bool bLengthPlan, 
		IfcStructuralSurfaceActivityTypeEnum action, System.Collections.Generic.List<int> lines)
	  : base(p, o, surf, bSelf, lines)
	{
		// Creating this entity is refused under IfcFinal; only parsing and writing remain possible
		// there.
		if (mModel.ExportFlag == IfcSchemaStatus.IfcFinal)
			throw new System.Exception(SurfaceLoadActionKeyword + ResourceStrings.LookupString(17740));
		// True means true length, false means projected length.
		ProjectedOrTrueLength = bLengthPlan ? IfcProjectedOrTrueLengthEnum.TRUE_LENGTH : IfcProjectedOrTrueLengthEnum.PROJECTED_LENGTH;
		ActivityType = action;
	}

	#region STEP File Parsing

	/// <summary>
	/// Parse a STEP line into an STPEntity.
	/// </summary>
	internal static SurfaceLoadAction Parse(string strDef)
	{
		SurfaceLoadAction ent = new SurfaceLoadAction();
		int ipos = 0;
		ParseActionFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
		return ent;
	}

	internal static void ParseActionFields(SurfaceLoadAction ent, List<string> arrFields, ref int ipos)
	{

		StructuralLoadItem.ReadValues(ent, arrFields, ref ipos);

		// Projected or true length
		string str = arrFields[ipos++];

		// Only an enumeration literal such as ".TRUE_LENGTH." is parsed; anything else, for
		// example "$", keeps the default.
		if (str.StartsWith("."))
			ent.ProjectedOrTrueLength = (IfcProjectedOrTrueLengthEnum)Enum.Parse(typeof(IfcProjectedOrTrueLengthEnum), str.Replace(".", ""));

		// The activity type field is absent in IFC2x3; this checks the global model flag, not the
		// entity's own model.
		if (UtilityIFC.ModelData.ExportFlag != IfcSchemaStatus.IFC2x3)
			ent.ActivityType = (IfcStructuralSurfaceActivityTypeEnum)Enum.Parse(typeof(IfcStructuralSurfaceActivityTypeEnum),
				arrFields[ipos++].Replace(".", ""));
	}
	#endregion


	#region STEP File Creation
	internal override string STPData()
	{
		// Under IFC2x3 only the length enumeration is closed; otherwise the activity type
		// follows as a second enumeration.
		return base.STPData() + ResourceStrings.LookupString(5656) + ProjectedOrTrueLength.ToString() +
		   ((mModel.ExportFlag == IfcSchemaStatus.IFC2x3) ? "." : 
		   ".,." + ActivityType.ToString() + ".");
	}
	#endregion



}
