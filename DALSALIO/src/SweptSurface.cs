/*
 * Shared base for surfaces made by sweeping a profile in local coordinates. It keeps references to
 * the profile definition and to a 3D axis placement, both read and written just after the
 * inherited surface fields. Subclasses build their surface from GetProfileCurve and then move it
 * with GetPlacementTransform. A placement number of 0 stands for no placement, which gives the
 * world XY plane or the identity.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;

internal abstract class SweptSurface : DALSALIO.IFC.IfcSurface
{
	internal int ProfileId;

	internal int PlacementId;

	protected SweptSurface()
	{
	}

	protected SweptSurface(SweptSurface other)
		: base((DALSALIO.IFC.IfcSurface)other)
	{
		ProfileId = other.ProfileId;
		PlacementId = other.PlacementId;
	}

	protected SweptSurface(DALSALIO.IFC.STPModelData model, DALSALIO.IFC.IfcProfileDef profile, Plane position, List<int> ids)
		: base(model, ids)
	{
		ProfileId = profile.StepId;
		// A new placement entity is built from the plane using the caller's id list, and only its
		// entity number is kept.
		PlacementId = new DALSALIO.IFC.IfcAxis2Placement3D(model, position, ids).StepId;
	}

	protected static void ReadSurfaceAttributes(SweptSurface entity, List<string> fields, ref int index)
	{
		DALSALIO.IFC.IfcSurface.parseFields(entity, fields, ref index);
		entity.ProfileId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
		entity.PlacementId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
	}

	internal override string STPData()
	{
		string[] array = new string[5];
		array[0] = base.STPData();
		array[1] = ",";
		array[2] = DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(ProfileId);
		array[3] = ",";
		array[4] = DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(PlacementId);
		return string.Concat(array);
	}

	internal DALSALIO.IFC.IfcProfileDef GetProfile()
	{
		return mModel.Entities[ProfileId] as DALSALIO.IFC.IfcProfileDef;
	}

	internal override Plane GetPlane()
	{
		if (PlacementId == 0)
		{
			return Plane.WorldXY;
		}
		return ((DALSALIO.IFC.IfcAxis2Placement3D)mModel.Entities[PlacementId]).Plane;
	}

	internal Curve GetProfileCurve()
	{
		// Only the outer profile curve is used, so a swept surface follows the profile's outer
		// boundary.
		return ((DALSALIO.IFC.IfcProfileDef)mModel.Entities[ProfileId]).getOuterProfileCurve(true);
	}

	internal Transform GetPlacementTransform()
	{
		// Entity number 0 means no placement, and identity is used; GetPlane does the same.
		if (PlacementId != 0)
		{
			return ((DALSALIO.IFC.IfcAxis2Placement3D)mModel.Entities[PlacementId]).Transform;
		}
		return Transform.Identity;
	}

	public override void RequestRootNode(TreeNodeBase node, bool expand)
	{
		base.RequestRootNode(node, expand: true);
	}

	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		mModel.Entities[ProfileId].RequestRootNode(node, expand: false);
		// The profile node is always requested, while a placement of 0 is skipped because it names
		// no entity.
		if (PlacementId != 0)
		{
			mModel.Entities[PlacementId].RequestRootNode(node, expand: false);
		}
	}
}
