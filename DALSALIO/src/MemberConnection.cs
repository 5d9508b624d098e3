/*
 * Connects one structural member to one structural connection and can also refer to a boundary
 * condition, a load and an axis placement. It also holds an eccentricity value. Every reference is
 * stored as a step id and resolved through the model's Entities on each access. Both ends keep
 * back-lists of these records: the member's Subordinates and the connection's ConnectedMembers.
 * The constructor and PreSaveProcessing add the record to these lists, and Destruct removes it.
 * Fields are read and written in one fixed order: member, connection, boundary condition, load,
 * eccentricity, axis placement.
 */
using System.Collections.Generic;

using DALSALIO.IFC;

internal class MemberConnection
  : IfcRelConnects
{
	internal int MemberId;
	internal int ConnectionId;
	/// <summary>
	/// For the three optional references, zero means unset. Their setters store 0 for null, and
	/// RequestNodes skips any id that is not positive.
	/// </summary>
	internal int BoundaryConditionId;
	internal int LoadId;
	private double eccentricity;
	internal int AxisPlacementId;

	internal IfcStructuralMember Member
	{
		get { return mModel.Entities[MemberId] as IfcStructuralMember; }
	}
	internal IfcStructuralConnection Connection
	{
		get { return mModel.Entities[ConnectionId] as IfcStructuralConnection; }
	}
	internal IfcBoundaryCondition BoundaryCondition
	{
		get { return mModel.Entities[BoundaryConditionId] as IfcBoundaryCondition; }
		set { BoundaryConditionId = value == null ? 0 : value.StepId; }
	}
	internal StepStringEntity Load
	{
		get { return mModel.Entities[LoadId] as StepStringEntity; }
		set { LoadId = value == null ? 0 : value.StepId; }
	}
	internal double Eccentricity
	{
		get { return eccentricity; }
		set { eccentricity = value; }
	}
	internal IfcAxis2Placement3D AxisPlacement
	{
		get { return mModel.Entities[AxisPlacementId] as IfcAxis2Placement3D; }
		set { AxisPlacementId = value == null ? 0 : value.StepId; }
	}

	/// <summary>
	/// Each end is updated only if its id resolves to the expected type. The base PreSaveProcessing
	/// is not called here.
	/// </summary>
	internal override void PreSaveProcessing()
	{
		IfcStructuralMember member = mModel.Entities[MemberId] as IfcStructuralMember;
		if (member != null)
			member.Subordinates.Add(this);
		IfcStructuralConnection connection = mModel.Entities[ConnectionId] as IfcStructuralConnection;
		if (connection != null)
			connection.ConnectedMembers.Add(this);
	}
	/// <summary>
	/// The record is detached from both back-lists first. Only then, and only when children is
	/// true, is the connection itself destructed. After that, the base result is returned.
	/// </summary>
	public override bool Destruct(bool children)
	{
		IfcStructuralConnection connection = mModel.Entities[ConnectionId] as IfcStructuralConnection;
		if (connection != null)
			connection.ConnectedMembers.Remove(this);
		IfcStructuralMember member = mModel.Entities[MemberId] as IfcStructuralMember;
		if (member != null)
			member.Subordinates.Remove(this);
		if (children && connection != null)
			connection.Destruct(true);
		return base.Destruct(children);
	}

	internal MemberConnection() : base() { }
	internal MemberConnection(MemberConnection p) : base(p)
	{
		MemberId = p.MemberId;
		ConnectionId = p.ConnectionId;
		BoundaryConditionId = p.BoundaryConditionId;
		LoadId = p.LoadId;
		eccentricity = p.eccentricity;
		AxisPlacementId = p.AxisPlacementId;
	}
	/// <summary>
	/// The record registers itself with both ends at construction, in the same lists that
	/// PreSaveProcessing adds to.
	/// </summary>
	internal MemberConnection(IfcStructuralMember member, IfcStructuralConnection connection, List<int> ids) : base(member.mModel, ids)
	{
		MemberId = member.StepId;
		member.Subordinates.Add(this);
		ConnectionId = connection.StepId;
		connection.ConnectedMembers.Add(this);
	}

	internal static MemberConnection Parse(string strDef)
	{
		MemberConnection theSE = new MemberConnection();
		int ipos = 0;
		ParseFields(theSE, UtilityIFC.Options.Split(strDef), ref ipos);
		return theSE;
	}

	/// <summary>
	/// Six fields in a fixed order after the base fields; eccentricity is read with ParseReal and the
	/// rest with ParseRefValue, matching STPData.
	/// </summary>
	internal static void ParseFields(MemberConnection ptr, List<string> lststr, ref int ipos)
	{
		IfcRelConnects.parseFields(ptr, lststr, ref ipos);
		ptr.MemberId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
		ptr.ConnectionId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
		ptr.BoundaryConditionId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
		ptr.LoadId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
		ptr.eccentricity = UtilityIFC.Options.ParseReal(lststr[ipos++]);
		ptr.AxisPlacementId = UtilityIFC.Options.ParseRefValue(lststr[ipos++]);
	}

	/// <summary>
	/// Six fields are written, each preceded by the separator, in exactly the order ParseFields
	/// reads them. Eccentricity is formatted as a real and the others as references.
	/// </summary>
	internal override string STPData()
	{
		return base.STPData() +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(MemberId) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ConnectionId) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(BoundaryConditionId) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(LoadId) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(eccentricity) +
			ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(AxisPlacementId);
	}

	internal static string MemberKeyword = ResourceStrings.LookupString(19325);
	public override string KeyWord { get { return MemberKeyword; } }
	/// <summary>
	/// The expand argument is ignored, and the node is always requested expanded.
	/// </summary>
	public override void RequestRootNode(
		 DALSALIO.Forms.TreeNodeBase node,
		 bool expand) //RequestRoot
	{
		base.RequestRootNode(node, true); //expand
	} //RequestRoot
	public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView,
		DALSALIO.Forms.TreeNodeBase node) //RequestChildren
	{
		// The member and the connection are always added as collapsed children. The boundary
		// condition, load and axis placement are added only when their ids are greater than zero.
		mModel.Entities[MemberId].RequestRootNode(node, false); //no expand
		mModel.Entities[ConnectionId].RequestRootNode(node, false); //no expand
		if (BoundaryConditionId > 0)
			mModel.Entities[BoundaryConditionId].RequestRootNode(node, false);
		if (LoadId > 0)
			mModel.Entities[LoadId].RequestRootNode(node, false);
		if (AxisPlacementId > 0)
			mModel.Entities[AxisPlacementId].RequestRootNode(node, false);
	} //RequestChildren

} //class MemberConnection
