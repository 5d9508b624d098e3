/*
 * Represents a surface made by revolving a profile's outer curve about an axis placement entity,
 * taking profile and placement handling from SweptSurface. The axis reference is the only extra
 * field, and it follows the inherited ones when parsing and writing. GetSurface revolves the
 * profile about the axis line in local coordinates and then applies the placement transform. The
 * tree view lists the axis under the inherited nodes.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;

internal class IfcSurfaceOfRevolution : SweptSurface
{
	internal static string RevolvedKeyWord = "IFCSURFACEOFREVOLUTION";

	internal int AxisId;

	public override string KeyWord
	{
		get
		{
			return RevolvedKeyWord;
		}
	}

	internal IfcSurfaceOfRevolution()
	{
	}

	internal IfcSurfaceOfRevolution(IfcSurfaceOfRevolution other)
		: base((SweptSurface)other)
	{
		AxisId = other.AxisId;
	}

	internal IfcSurfaceOfRevolution(DALSALIO.IFC.STPModelData model, DALSALIO.IFC.IfcProfileDef profile, Plane position, IfcAxis1Placement axis, List<int> ids)
		: base(model, profile, position, ids)
	{
		// Only the entity number of the given axis is kept. Unlike the placement, no new entity is
		// made here.
		AxisId = axis.StepId;
	}

	internal static void ReadRevolutionAttributes(IfcSurfaceOfRevolution entity, List<string> fields, ref int index)
	{
		SweptSurface.ReadSurfaceAttributes(entity, fields, ref index);
		entity.AxisId = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(fields[index++]);
	}

	internal static IfcSurfaceOfRevolution Parse(string strDef)
	{
		IfcSurfaceOfRevolution surface = new IfcSurfaceOfRevolution();
		int startIndex = 0;
		ReadRevolutionAttributes(surface, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref startIndex);
		return surface;
	}

	internal override string STPData()
	{
		return base.STPData() + "," + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(AxisId);
	}

	internal IfcAxis1Placement GetAxis()
	{
		return mModel.Entities[AxisId] as IfcAxis1Placement;
	}

	internal override Surface GetSurface()
	{
		Curve curve = GetProfileCurve();
		// This is the same lookup as GetAxis. The axis line is taken in the profile's local
		// coordinates, because the placement is applied only afterwards.
		IfcAxis1Placement axis = mModel.Entities[AxisId] as IfcAxis1Placement;
		Surface surface = RevSurface.Create(curve, axis.AxisLine());
		surface.Transform(GetPlacementTransform());
		return surface;
	}

	public override void RequestRootNode(TreeNodeBase node, bool expand)
	{
		base.RequestRootNode(node, expand: true);
	}

	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		mModel.Entities[AxisId].RequestRootNode(node, expand: false);
	}
}
