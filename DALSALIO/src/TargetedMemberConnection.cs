/*
 * Extends the member connection with one more reference, a target entity, stored as a step id.
 * ParseFields runs the member connection parser first, so ipos already points past the inherited
 * fields when the target id is read. STPData appends the target after the base output, in the same
 * place.
 */
using System.Collections.Generic;

using DALSALIO.IFC;

internal class TargetedMemberConnection
  : MemberConnection
{
	internal int TargetId;

	public override string KeyWord { get { return ConnectionKeyword; } }

	internal StpEntityBase Target
	{
		get { return mModel.Entities[TargetId] as StpEntityBase; }
		set { TargetId = value.StepId; }
	}

	internal TargetedMemberConnection() : base() { }

	internal TargetedMemberConnection(TargetedMemberConnection p) : base(p)
	{
		TargetId = p.TargetId;
	}

	/// <summary>
	/// The base constructor registers the record with the member and the connection before TargetId
	/// is set.
	/// </summary>
	internal TargetedMemberConnection(IfcStructuralMember member, IfcStructuralConnection connection, StpEntityBase target, List<int> ids) : base(member, connection, ids)
	{
		TargetId = target.StepId;
	}

	internal static TargetedMemberConnection Parse(string strDef)
	{
		TargetedMemberConnection theSE = new TargetedMemberConnection();
		int ipos = 0;
		ParseFields(theSE, UtilityIFC.Options.Split(strDef), ref ipos);
		return theSE;
	}

	internal static void ParseFields(TargetedMemberConnection ptr, List<string> lststr, ref int ipos)
	{
		MemberConnection.ParseFields(ptr, lststr, ref ipos);
		ptr.TargetId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
	}

	internal override string STPData()
	{
		return base.STPData() +
				ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(TargetId);
	}

	internal static string ConnectionKeyword = ResourceStrings.LookupString(19226);
} //class TargetedMemberConnection
