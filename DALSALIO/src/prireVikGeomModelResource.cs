/*
 * Places conic curves through an axis-placement entity. Conic stores the placement reference and
 * supplies the placement transform and plane, falling back to identity and WorldXY when the
 * reference is zero or below. Circle2 adds a radius and builds either a full circle on that plane
 * or an arc. For the arc, the parameter interval becomes radians through PlaneAngleFactor, both
 * ends are wrapped, and the arc is rotated into place before the placement is applied. Scale
 * changes the radius only once per object, because of mScaled.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using DALSALIO;
using DALSALIO.IFC;


internal abstract class Conic : IfcCurve {

	#region DATA
	/// <summary>
	/// Entity id of the IfcAxis2Placement; AxisPlacement is null when the entity there has another
	/// type.
	/// </summary>
	int placementIndex = 0;
	internal IfcAxis2Placement AxisPlacement { get { return ModelContext.Entities[placementIndex] as IfcAxis2Placement; } }
	#endregion DATA

	#region C&D

    protected Conic() { }
	protected Conic(Conic p) : base(p) { placementIndex = p.placementIndex; }
	protected Conic(IfcAxis2Placement input, List<int> genData) : base(input.Model, genData) { this.placementIndex = input.Index; }
	
	#endregion C&D

	#region iN&Out
	protected static void ParseFields(Conic p, List<string> args, ref int pos)
	{
	    IfcCurve.parseFields(p, args, ref pos);
	    p.placementIndex = UtilityIFC.Options.ParseRefValue(args[pos++]);
    }
	internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(placementIndex); }
    #endregion iN&Out

	#region EXTENT Function

	/// <summary>
	/// Translation by zero is the identity, so a missing placement leaves geometry where it is.
	/// </summary>
	internal Transform PlacementTransform { get { return placementIndex > 0 ? AxisPlacement.Transform : Transform.Translation(0, 0, 0); } }
	internal Plane PlacementPlane { get { return placementIndex > 0 ? AxisPlacement.Plane : Plane.WorldXY; } }

	public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand) { base.RequestRootNode(node, true); }
	public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
    {
		base.RequestNodes(treeView, node);
		ModelContext.Entities[placementIndex].RequestRootNode(node, false); 
    }
    #endregion EXTENT Function
}

internal class Circle2 : Conic {

	#region DATA
	internal static string CircleKeyWord = ResourceStrings.LookupString(1232);

	public override string KeyWord { get { return CircleKeyWord; } }

	private double radius = 0.0;
	internal double Radius { get { return radius; } }
	#endregion DATA

	#region C&D

	internal Circle2() { }
	internal Circle2(Circle2 p)
		: base(p) {
		radius = p.radius;
	}
	/// <summary>
	/// Uses the model's DefaultPlacement2D as the placement.
	/// </summary>
	internal Circle2(STPModelData model, double r, List<int> genData)
		: base(model.DefaultPlacement2D, genData) {
		radius = r;
	}
	internal Circle2(IfcAxis2Placement p, double r, List<int> genData)
		: base(p, genData) {
		radius = r;
	}

	#endregion C&D

	#region iN&Out

	internal static Circle2 Parse(string strDef) {
		Circle2 p = new Circle2();
		int pos = 0;
		Circle2.ParseFields(p, UtilityIFC.Options.Split(strDef), ref pos);
		return p;
	}

	internal static void ParseFields(Circle2 p, List<string> args, ref int pos) {
		Conic.ParseFields(p, args, ref pos);
		p.radius = UtilityIFC.Options.ParseReal(args[pos++]);
	}

	internal override string STPData() {
		return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(radius);
	}


	#endregion iN&Out

	#region EXTENT Function

	internal override Curve getCurve() {
		return new ArcCurve(CircleGeometry);
	}

	/// <summary>
	/// The domain is a parameter range; multiplying by ModelContext.PlaneAngleFactor turns it into radians.
	/// </summary>
	internal override Curve getCurve(Interval domain) {
		// Both ends are multiplied by PlaneAngleFactor to get radians.
		double baseRad = domain.T0 * ModelContext.PlaneAngleFactor;
		double start = baseRad, end;
		{
			// Wraps start into [0, TWOPI) by removing whole laps; a start of TWOPI + 0.5 gives lap
			// 1 and becomes 0.5.
			int startlap = (int)Math.Floor((start) / ggBasic.TWOPI);
			start -= startlap * ggBasic.TWOPI;
			end = domain.T1 * ModelContext.PlaneAngleFactor;
			int endlap = (int)Math.Floor((end) / ggBasic.TWOPI);
			double endAng = end - endlap * ggBasic.TWOPI;
			Arc arc;
			// If the wrapped start is below the wrapped end, the arc runs straight from start to
			// end on a circle at the origin.
			if (start < endAng) {
				arc = new Arc(new Circle(Point3d.Origin, radius),
						   new Interval(start, endAng));
				arc.Transform(PlacementTransform);
				return new ArcCurve(arc);
			} else {
				// Otherwise the arc crosses angle zero. It is built from 0 with length endAng +
				// (TWOPI − start), then rotated back by deltaAng so that it begins at start. Equal
				// ends give a full circle.
				double deltaAng = ggBasic.TWOPI - start;
				arc = new Arc(new Circle(Point3d.Origin, radius),
						   new Interval(0, endAng + deltaAng));
				// This rotates about the Z axis at the origin, so it must run before the placement
				// transform moves the arc.
				arc.Transform(Transform.Rotation(-deltaAng, Point3d.Origin));
				arc.Transform(PlacementTransform);
				return new ArcCurve(arc);
			}
		}
	}
	internal Circle CircleGeometry { get { return new Circle(PlacementPlane, radius); } }

	/// <summary>
	/// mScaled stops repeated calls from compounding; scaling by 2 twice still doubles the radius
	/// only once.
	/// </summary>
	internal override void Scale(double sF) {
		if (!mScaled) {
			radius *= sF;
			mScaled = true;
		}
	}

	#endregion EXTENT Function
}
