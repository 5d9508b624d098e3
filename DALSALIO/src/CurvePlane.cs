/*
 * Places a plane at the crossing of two grid axes, shifted by an offset. ParseCurvePlaneFields
 * reads a list of axis ids and a list of two or three coordinates, STPData writes the first two
 * ids and the offset back, and CreatePlane resolves the ids in the model pool and intersects the
 * axes.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using DALSALIO.IFC;
using Forms = System.Windows.Forms;

internal class CurvePlane: STPEntity
{
	public override string KeyWord => PlaneKeyword;
	internal static string PlaneKeyword = "IFCAXIS2PLACEMENT3D";

	internal List<int> CurveRefs = new List<int>(2);
	internal Vector3d Offset = new Vector3d();

	internal CurvePlane() { }
	internal CurvePlane(CurvePlane obj) { CurveRefs = new List<int>(obj.CurveRefs.ToArray()); Offset = obj.Offset; }

	internal static CurvePlane Parse(string strDef)
	{
		CurvePlane p = new CurvePlane();
		int sIndex = 0;
		ParseCurvePlaneFields(p, UtilityIFC.Options.parseFields(strDef), ref sIndex);
		return p;
	}

	internal static void ParseCurvePlaneFields(CurvePlane me, List<string> x, ref int sIndex)
	{
		var listZX = UtilityIFC.Options.ParseIdList(x[sIndex++]);
		var str_XYZcoord = UtilityIFC.Options.parseFields(x[sIndex++]);
		me.Offset.X = UtilityIFC.Options.parseDouble(str_XYZcoord[0]);
		me.Offset.Y = UtilityIFC.Options.parseDouble(str_XYZcoord[1]);
		// With only two coordinates, Z stays 0.
		if (str_XYZcoord.Count > 2)
			me.Offset.Z = UtilityIFC.Options.parseDouble(str_XYZcoord[2]);

		me.CurveRefs = listZX;
	}

	internal override string STPData()
	{
		string s0 = base.STPData() + ",("
				+ UtilityIFC.Options.getReference(CurveRefs[0]) + ","
				+ UtilityIFC.Options.getReference(CurveRefs[1]) + "),";
		string s = s0 + UtilityIFC.Options.getFieldValue(Offset.X) + "," + UtilityIFC.Options.getFieldValue(Offset.Y);
		// Z is omitted when it is 0, so a parsed offset of (1,2,0) is written back as two
		// coordinates.
		if (Offset.Z != 0)
			s += "," + UtilityIFC.Options.getFieldValue(Offset.Z);
		return s;
	}

	internal Plane CreatePlane()
	{
		// Both ids must refer to IfcGridAxis objects in the pool, or the cast throws.
		var firstLine = (IfcGridAxis)_model.Pool[CurveRefs[0]];
		var secondLine = (IfcGridAxis)_model.Pool[CurveRefs[1]];
		var crvFirst = firstLine.BuildCurve();
		var crvSecond = secondLine.BuildCurve();
		double tolerance = ModelContext.ModelTolerances.Absolute;
		var inxn = Intersection.CurveCurve(crvFirst, crvSecond,
				tolerance, tolerance);
		// Only the first intersection is used: axes meeting at (10,5,0) with offset (1,2,0) give
		// an origin of (11,7,0) and a world-Z normal. With no intersection Plane.Unset is
		// returned, which callers must check.
		if (inxn.Count > 0)
			return new Plane(inxn[0].PointA + Offset, Vector3d.ZAxis);
		return Plane.Unset;
	}

}
