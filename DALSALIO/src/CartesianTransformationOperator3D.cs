/*
 * Describes a 3D Cartesian transformation operator as a STEP entity that adds a third-axis
 * reference to the inherited first axis, second axis, origin and scale. Constructors take a plane,
 * a Rhino Transform or explicit axes, and the static factories first turn a mirror, change of
 * basis or rotation into a Transform that toTransform splits into columns. The third axis is kept
 * as an entity id into ModelContext.Entities. ParseFields reads it right after the base attributes
 * and STPData writes it right after the base text, so the two orders must match. BuildAxisRotation
 * places that axis in the matrix's third column.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.Forms;


namespace DALSALIO.IFC
{
internal class IfcCartesianTransformationOperator3D : IfcCartesianTransformationOperator
{
    #region DATAs
    internal static String PlacementKeyWord = ResourceStrings.LookupString(1148); 
	public override string KeyWord { get { return PlacementKeyWord; } }
	/// <summary>
	/// Entity id of the third-axis direction; zero or below means none is set, and AxisDirection2
	/// then gives world Z.
	/// </summary>
	int fixedReferenceIndex = 0;
	internal Vector3d AxisDirection2
	{
		get
		{
			// Ids at or below zero skip the entity lookup entirely.
			if(fixedReferenceIndex <= 0) return Vector3d.ZAxis;
			else return (ModelContext.Entities[fixedReferenceIndex] as IfcDirection).DirectionVector;
		}
	}
    #endregion
	
	#region c&d
	internal IfcCartesianTransformationOperator3D(){}
	internal IfcCartesianTransformationOperator3D(IfcCartesianTransformationOperator3D p) : base(p)
	{
		fixedReferenceIndex = p.fixedReferenceIndex;
	}
	internal IfcCartesianTransformationOperator3D(STPModelData model, List<int> genData) : base(model, genData) { }

	/// <summary>
	/// The base gets the plane's X and Y axes, a new point for its origin and scale 1.0; only the
	/// StepId of the Z-axis direction is kept here.
	/// </summary>
	internal IfcCartesianTransformationOperator3D(STPModelData model, Plane direction, List<int> genData)
        : base(model,
			         IfcDirection.FindOrCreate(model, direction.XAxis, genData),
			         IfcDirection.FindOrCreate(model, direction.YAxis, genData),
			         new IfcCartesianPoint(model, direction.Origin, genData),
			   1.0, genData) 
    { fixedReferenceIndex = IfcDirection.FindOrCreate(model, direction.ZAxis, genData).StepId; }

	/// <summary>
	/// Each direction takes a matrix column, e.g. M00,M10,M20 for the first axis, as toTransform
	/// does, so the two ways of building give the same axes for the same matrix.
	/// </summary>
	internal IfcCartesianTransformationOperator3D(STPModelData model, Transform transform, List<int> genData)
        : base(model,
			         IfcDirection.FindOrCreate(model, new Vector3d(transform.M00, transform.M10, transform.M20), genData),
			         IfcDirection.FindOrCreate(model, new Vector3d(transform.M01, transform.M11, transform.M21), genData),
			         new IfcCartesianPoint(model, new Point3d(transform.M03, transform.M13, transform.M23), genData),
			   1.0, genData)
    { fixedReferenceIndex = IfcDirection.FindOrCreate(model, new Vector3d(transform.M02, transform.M12, transform.M22), genData).StepId; }

	internal IfcCartesianTransformationOperator3D(STPModelData model, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis, Point3d ori, 
					   double plScale, List<int> genData)
        : base(model,
			         IfcDirection.FindOrCreate(model, xAxis, genData),
			         IfcDirection.FindOrCreate(model, yAxis, genData),
			         new IfcCartesianPoint(model, ori, genData),
			         plScale, genData) 
	{ fixedReferenceIndex = IfcDirection.FindOrCreate(model, zAxis, genData).StepId; }

	/// <summary>
	/// All four factories go through toTransform, so they always start with scale 1.0.
	/// </summary>
	internal static IfcCartesianTransformationOperator3D FromMirror(STPModelData model, Plane place, List<int> genData) { return toTransform(model, Transform.Mirror(place), genData); }
	/// <summary>
	/// The planes are handed to Transform.ChangeBasis in swapped order, to before from.
	/// </summary>
	internal static IfcCartesianTransformationOperator3D FromChangeBasis(STPModelData model, Plane from, Plane to, List<int> genData) { return toTransform(model, Transform.ChangeBasis(to, from), genData); }
	internal static IfcCartesianTransformationOperator3D FromRotation(STPModelData model, Plane rotatePose, double angle, List<int> genData) { return toTransform(model, Transform.Rotation(angle, rotatePose.ZAxis, rotatePose.Origin), genData); }
	/// <summary>
	/// The scale is set after the change of basis, replacing the 1.0 that toTransform gave.
	/// </summary>
	internal static IfcCartesianTransformationOperator3D FromPlaneWithScale(STPModelData model, Plane relativePose, double Scale, List<int> genData)
	{ IfcCartesianTransformationOperator3D moveSolid = IfcCartesianTransformationOperator3D.FromChangeBasis(model, relativePose, Plane.WorldXY, genData); moveSolid.ScaleFactor = Scale; return moveSolid; }

	/// <summary>
	/// Columns 0 to 2 become the axes and column 3 the origin; the bottom row is not read. For
	/// example Transform.Translation(5,0,0) gives world X, Y and Z axes with origin (5,0,0).
	/// </summary>
	static IfcCartesianTransformationOperator3D toTransform(STPModelData model, Transform matrix, List<int> genData)
	{
		Vector3d xAxis = new Vector3d(matrix.M00, matrix.M10, matrix.M20);
		Vector3d yAxis = new Vector3d(matrix.M01, matrix.M11, matrix.M21);
		Vector3d zAxis = new Vector3d(matrix.M02, matrix.M12, matrix.M22);
		Point3d ori = new Point3d(matrix.M03, matrix.M13, matrix.M23);
		return new IfcCartesianTransformationOperator3D(model, xAxis, yAxis, zAxis, ori, 1.0, genData);
	}
    #endregion

	#region iN&Out
	internal static void ParseFields(IfcCartesianTransformationOperator3D p, List<string> args, ref int pos)
	{
	    // Base attributes come first, so pos lands on the third-axis reference.
	    IfcCartesianTransformationOperator.ReadAttributes(p, args, ref pos);
	    p.fixedReferenceIndex = UtilityIFC.Options.ParseRefValue(args[pos++]);
    }
	internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(fixedReferenceIndex); }
	internal static IfcCartesianTransformationOperator3D Parse(string strDef)
	{
		IfcCartesianTransformationOperator3D p = new IfcCartesianTransformationOperator3D();
		int pos = 0;
	    ParseFields(p, UtilityIFC.Options.Split(strDef), ref pos);
		return p;
	}
    #endregion

    #region EXTENT Func
	/// <summary>
	/// Only the third column (M02, M12, M22) of the inherited rotation is overwritten; all other
	/// entries stay as the base set them.
	/// </summary>
	protected override Transform BuildAxisRotation()
	{
		Transform rotation = base.BuildAxisRotation();
		Vector3d axis3 = AxisDirection2;
		rotation.M02 = axis3.X;
		rotation.M12 = axis3.Y;
		rotation.M22 = axis3.Z;
		return rotation;
	}

	/// <summary>
	/// The node is expanded only when a third axis is set.
	/// </summary>
	public override void RequestRootNode(TreeNodeBase node, bool expand) { base.RequestRootNode(node, fixedReferenceIndex > 0); }
	public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
	{
		base.RequestNodes(treeView, node);
		// Same guard as AxisDirection2, so an unset reference adds no child node.
		if(fixedReferenceIndex > 0)
			ModelContext.Entities[fixedReferenceIndex].RequestRootNode(node, false);
	}
    #endregion
}
}
