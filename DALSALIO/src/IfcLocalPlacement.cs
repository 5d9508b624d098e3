/*
 * Models a local placement, which positions geometry relative to an optional parent placement
 * through an axis placement. Both links are stored as indices into Parent.ItemsIfc, and 0 means no
 * link. Constructors either take ready-made entities or derive the axis from a product's placement
 * transform, and ResolveLocation picks the parent. Parse reads fields in the same order that
 * STPData writes them, and RegisterReferences links the placement into its parent's Dependents.
 * The Transform property combines the parent chain with the local axis and caches the result until
 * AxisPlacement is reassigned.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Display;
using Rhino;
using System;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal class IfcLocalPlacement : DALSALIO.IFC.IfcObjectPlacement
{
	internal static string PlacementKeyword = "IFCLOCALPLACEMENT";

	public override string KeyWord
	{
		get
		{
			return PlacementKeyword;
		}
	}

	/// <summary>
	/// Index of the parent placement in Parent.ItemsIfc. A value of 0 means relative to nothing:
	/// the ParentPlacement setter stores it for null, and RegisterWithPlacement and the tree code
	/// only follow the link when it is greater than 0.
	/// </summary>
	int PlacementRel_to_local;
	internal DALSALIO.IFC.IfcObjectPlacement ParentPlacement
	{
		get
		{
			return Parent.ItemsIfc[PlacementRel_to_local] as DALSALIO.IFC.IfcObjectPlacement;
		}
		set
		{
			PlacementRel_to_local = value == null ? 0 : value.Index;
		}
	}
	/// <summary>
	/// Index of the axis placement. When it is 0, STPData writes the world coordinate system's
	/// index in its place.
	/// </summary>
	int RelativePlacement_local;
	internal DALSALIO.IFC.IfcAxis2Placement AxisPlacement
	{
		get
		{
			return Parent.ItemsIfc[RelativePlacement_local] as DALSALIO.IFC.IfcAxis2Placement;
		}
		set
		{
			RelativePlacement_local = value.Index;
			transformSet = false;
		}
	}
	/// <summary>
	/// Cache flag for _transform. The Transform getter fills the cache on its first read, and the
	/// AxisPlacement setter clears the flag so that the next read recomputes it.
	/// </summary>
	bool transformSet;
	Transform _transform = Transform.Unset;

	internal IfcLocalPlacement()
		: base()
	{
	}
	internal IfcLocalPlacement(IfcLocalPlacement obj)
		: base(obj)
	{
		PlacementRel_to_local = obj.PlacementRel_to_local;
		RelativePlacement_local = obj.RelativePlacement_local;
	}
	internal IfcLocalPlacement(IfcAxis2Placement P, List<int> refs)
		: base(P.Model, (IfcProduct)null, refs)
	{
		RelativePlacement_local = P.Index;
	}
	internal IfcLocalPlacement(IfcObjectPlacement P, IfcAxis2Placement RP, List<int> refs)
		: this(RP, refs)
	{
		PlacementRel_to_local = P.Index;
	}
	internal IfcLocalPlacement(IfcProduct prod, IfcObjectPlacement P, IfcAxis2Placement RP, List<int> refs)
		: base(RP.Model, prod, refs)
	{
		if (P != null)
		{
			PlacementRel_to_local = P.Index;
		}
		RelativePlacement_local = RP.Index;
	}
	internal IfcLocalPlacement(
		STPModelData modelData, 
		IfcProduct toCopy, 
		Point3d p,
		List<int> refs)
		: base(modelData, (IfcProduct)null, refs)
	{
		// The origin and the two unit points are pushed through the product's transform to give
		// three points of its placement plane, and p is projected onto that plane. Example: a
		// transform that only moves up 5 along z gives the plane z = 5, so p = (2, 3, 0) projects
		// to (2, 3, 5), which becomes the location of a new axis placement.
		Transform obT = toCopy.PlacementTransform;
		Point3d origin = new Point3d(0, 0, 0);
		Point3d xDir = new Point3d(1, 0, 0);
		Point3d yDir = new Point3d(0, 1, 0);

		origin.Transform(obT);
		xDir.Transform(obT);
		yDir.Transform(obT);

		Plane obplane = new Plane(origin, xDir, yDir);
		Point3d closestPt = obplane.ClosestPoint(p);

		RelativePlacement_local = toCopy.Placement.Index;
		RelativePlacement_local = new DALSALIO.IFC.IfcAxis2Placement3D(modelData, closestPt, refs).Index;
	}

	internal IfcLocalPlacement(
		STPModelData modelData,
		IfcProduct toCopy,
		IfcProduct placementRelTo,
		List<int> refs)
		: base(modelData, placementRelTo, refs)
	{
		// The axis placement is set before ResolveLocation runs; that method may set the parent
		// link but never touches the axis.
		AxisPlacement = modelData.DefaultAxisPlacement;
		ResolveLocation(toCopy, placementRelTo, refs);
	}

	internal IfcLocalPlacement(
		STPModelData modelData,
		IfcProduct toCopy,
		IfcProduct placementRelTo,
		Plane p,
		List<int> refs)
		: base(modelData, placementRelTo, refs)
	{
		AxisPlacement = new IfcAxis2Placement3D(modelData, p, refs);
		ResolveLocation(toCopy, placementRelTo, refs);
	}

	internal IfcLocalPlacement(
		STPModelData modelData,
		Plane p,
		IfcProduct toCopy,
		List<int> refs)
		: base(modelData, toCopy, refs)
	{
		// Unlike the constructors above, this one hands toCopy to the base as the product and sets
		// no parent link, so PlacementRel_to_local stays 0.
		RelativePlacement_local = new IfcAxis2Placement3D(modelData, p, refs).Index;
	}

	internal static IfcLocalPlacement Parse(string strDef)
	{
		IfcLocalPlacement placement = new IfcLocalPlacement();
		int i = 0;
		ParseFieldsInto(placement, UtilityIFC.Options.SplitArguments(strDef), ref i);
		return placement;
	}

	internal static void ParseFieldsInto(
		IfcLocalPlacement placement,
		List<string> args,
		ref int i)
	{
		// Base fields come first, then the parent link, then the axis link, matching the order in
		// which STPData appends them. Each read advances i, so a caller can continue parsing after
		// them.
		IfcObjectPlacement.parseFields(placement, args, ref i);
		placement.PlacementRel_to_local = UtilityIFC.Options.ParseLink(args[i++]);
		placement.RelativePlacement_local = UtilityIFC.Options.ParseLink(args[i++]);
	}

	internal override string STPData()
	{
		// Placement output can be switched off model-wide. A placement used by no product and no
		// dependent is also written as an empty string.
		if (Parent.SkipPlacementOutput)
		{
			return "";
		}
		if (Products.Count == 0 && Dependents.Count == 0)
		{
			return "";
		}
		return base.STPData() + "," + UtilityIFC.Options.FormatLink(PlacementRel_to_local) + ","
			+ UtilityIFC.Options.FormatLink(RelativePlacement_local == 0 ? Parent.WorldCoordinateSystem.Index : RelativePlacement_local);
	}

	internal void ResolveLocation(IfcProduct toCopy, IfcProduct placementRelTo, List<int> refs)
	{
		// With no product to copy, the parent becomes a new placement on the world coordinate
		// system, built for placementRelTo and with no parent of its own.
		if (toCopy == null)
		{
			ParentPlacement = new IfcLocalPlacement(placementRelTo, null, Parent.WorldCoordinateSystem, refs);
			return;
		}

		Transform productTransform = toCopy.PlacementTransform;
		Point3d origin = new Point3d(0, 0, 0);
		Point3d xDir = new Point3d(1, 0, 0);
		Point3d yDir = new Point3d(0, 1, 0);

		origin.Transform(productTransform);
		xDir.Transform(productTransform);
		yDir.Transform(productTransform);

		// A product counts as unplaced only if its transform maps the origin and the x and y unit
		// points onto themselves within 1e-12. In that case its own placement becomes the parent
		// and this placement joins that placement's Dependents. Any other transform leaves the
		// parent link unchanged.
		double tolerance = 1e-12;
		if (origin.DistanceTo(Point3d.Origin) < tolerance
			&& xDir.DistanceTo(new Point3d(1, 0, 0)) < tolerance
			&& yDir.DistanceTo(new Point3d(0, 1, 0)) < tolerance)
		{
			IfcObjectPlacement productPlacement = toCopy.Placement;
			if (productPlacement != null)
			{
				ParentPlacement = productPlacement;
				productPlacement.Dependents.Add(this);
			}
		}
	}

	/// <summary>
	/// Adds this placement to the parent's Dependents when the parent index is set and resolves to
	/// a placement. The counts that STPData and Destruct check rely on these lists.
	/// </summary>
	internal void RegisterWithPlacement()
	{
		if (PlacementRel_to_local > 0)
		{
			IfcObjectPlacement parentPlacement = Parent.ItemsIfc[PlacementRel_to_local] as IfcObjectPlacement;
			if (parentPlacement != null)
			{
				parentPlacement.Dependents.Add(this);
			}
		}
	}

	internal override void RegisterReferences()
	{
		RegisterWithPlacement();
		base.RegisterReferences();
	}

	internal IfcAxis2Placement GetAxisPlacement()
	{
		return Parent.ItemsIfc[RelativePlacement_local] as IfcAxis2Placement;
	}

	public override Transform Transform
	{
		get
		{ 
			// The flag is raised before the computation starts. A missing parent falls back to the
			// world coordinate system's transform. Otherwise the parent's own Transform is read,
			// which resolves the chain of parents recursively.
			if (!transformSet)
			{
				transformSet = true;
				Plane parentPlane, localPlane;

				Point3d origin = new Point3d(0, 0, 0), xDir = new Point3d(1, 0, 0), yDir = new Point3d(0, 1, 0);
				Transform toOrigin = ParentPlacement == null ? Parent.WorldCoordinateSystem.Transform : ParentPlacement.Transform;

				origin.Transform(toOrigin);
				xDir.Transform(toOrigin);
				yDir.Transform(toOrigin);
				// The parent plane is rebuilt from the transformed points; subtracting origin
				// turns xDir and yDir back into direction vectors.
				parentPlane = new Plane(origin, xDir - origin, yDir - origin);

				var relPlacement = AxisPlacement;
				localPlane = relPlacement == null ? Plane.WorldXY : relPlacement.Plane;

				// Two change-of-basis transforms are multiplied with the parent factor on the
				// left, and Rhino applies the right-hand factor of a product first. If the parent
				// plane is invalid, for example because its axes collapsed, only the local factor
				// is used.
				_transform = parentPlane.IsValid ? Transform.ChangeBasis(parentPlane, Plane.WorldXY) * Transform.ChangeBasis(localPlane, Plane.WorldXY) :  Transform.ChangeBasis(localPlane, Plane.WorldXY);
			}
			return _transform;
		}
	}

	public override bool Destruct(bool children)
	{
		// Deletion is refused, returning false, for the world coordinate system and for any
		// placement still used by dependents, products or a product.
		if (Index == Parent.WorldCoordinateSystem.Index)
		{
			return false;
		}
		if (Dependents.Count > 0)
		{
			return false;
		}
		else if (Products.Count > 0)
		{
			return false;
		}
		else if (Product != null)
		{
			return false;
		}

		// The link is removed from the parent's Dependents, and the parent is then asked to
		// destruct with the same flag. This lets an unused parent be removed too, provided its own
		// checks allow it.
		IfcObjectPlacement PlacementRel_to = Parent.ItemsIfc[PlacementRel_to_local] as IfcObjectPlacement;
		if (PlacementRel_to != null)
		{
			PlacementRel_to.Dependents.Remove(this);
			PlacementRel_to.Destruct(children);

			List<int> refs = new List<int>();

			var relPlacement = AxisPlacement;
			if (relPlacement != null)
			{
				var axis = relPlacement.Transform;
				Point3d tx = new Point3d(1, 0, 0), ty = new Point3d(0, 1, 0);

				tx.Transform(axis);
				ty.Transform(axis);

				if (
					(tx.DistanceTo(new Point3d(1, 0, 0)) < Parent.Tolerance)
					&&
					(ty.DistanceTo(new Point3d(0, 1, 0)) < Parent.Tolerance)
				)
				{
					for (int i = 0; i < Dependents.Count; i++)
					{
						var dependent = Dependents[i];
						dependent.PlacementRel_to_local = PlacementRel_to_local;
						PlacementRel_to.Dependents.Add(dependent);
					}
				}
				else
				{
					for (int i = 0; i < Dependents.Count; i++)
					{
						var dependent = Dependents[i];

						dependent.PlacementRel_to_local = PlacementRel_to_local;
						relPlacement = Parent.ItemsIfc[dependent.RelativePlacement_local] as IfcAxis2Placement;

						var trans = axis * relPlacement.Transform;
						var apOrigin = new Point3d(0, 0, 0);
						var xDir = new Point3d(1, 0, 0);
						var yDir = new Point3d(0, 1, 0);

						apOrigin.Transform(trans);
						xDir.Transform(trans);
						yDir.Transform(trans);

						Parent.ItemsIfc[relPlacement.Index].Destruct(true);
						dependent.RelativePlacement_local = new IfcAxis2Placement3D(this.Parent, new Plane(apOrigin, xDir - apOrigin, yDir - apOrigin), refs).Index;
						PlacementRel_to.Dependents.Add(Dependents[i]);
					}
				}
			}
		}
		else
		{
			int currentPlacement = 0;
			while (currentPlacement < Dependents.Count)
			{
				Dependents[currentPlacement].PlacementRel_to_local = 0;
				currentPlacement++;
			}
		}

		return base.Destruct(children);
	}
	public override void RequestRootNode(TreeNodeBase node, bool expand)
	{
		// The node is forced open whenever either link is set, so that RequestNodes can list the
		// parent and axis entries under it.
		base.RequestRootNode(node, expand || PlacementRel_to_local > 0 || RelativePlacement_local > 0);
	}
	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		// The parent node is added only when a parent is linked, while the axis node is always
		// requested.
		if (PlacementRel_to_local > 0)
		{
			Parent.ItemsIfc[PlacementRel_to_local].RequestRootNode(node, false);
		}
		Parent.ItemsIfc[RelativePlacement_local].RequestRootNode(node, false);
	}
}
