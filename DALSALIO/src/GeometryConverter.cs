/*
 * Translates geometry between Rhino.Geometry types and RMA.OpenNURBS wrapper types, in both
 * directions. Breps, curves, meshes and surfaces go through Rhino.Runtime.Interop, and the result
 * is cast to the matching OpenNURBS class. Points and vectors are rebuilt from their three
 * coordinates. Lines, line curves, planes and bounding boxes are assembled from those point and
 * vector helpers. The methods are static and share no state, so they can be called in any order.
 */
using RMA.OpenNURBS;
using Rhino.Geometry;
using Rhino.Runtime;

internal class GeometryConverter
{
	internal static OnBrep BrepToOn(Brep a)
	{
		// The cast throws if Interop returns something other than an OnBrep.
		return (OnBrep)Interop.ToOnBrep(a);
	}

	internal static Brep OnToBrep(IOnBrep a)
	{
		return Interop.FromOnBrep(a);
	}

	internal static OnPolylineCurve PolylineCurveToOn(PolylineCurve a)
	{
		// Each vertex is appended in index order, so three points give a two-segment polyline, and
		// a curve with no points yields an empty polyline.
		OnPolyline onPolyline = new OnPolyline();
		int num = 0;
		while (num < a.PointCount)
		{
			onPolyline.Append(Point3dToOn(a.Point(num)));
			num++;
		}
		return new OnPolylineCurve(onPolyline);
	}

	internal static OnCurve CurveToOn(Curve a)
	{
		return (OnCurve)Interop.ToOnCurve(a);
	}

	internal static Curve OnToCurve(IOnCurve a)
	{
		return Interop.FromOnCurve(a);
	}

	internal static OnLineCurve LineCurveToOn(LineCurve a)
	{
		// Only the start and end points are passed across, so the new curve is built from those
		// two points alone.
		return new OnLineCurve(Point3dToOn(a.PointAtStart), Point3dToOn(a.PointAtEnd));
	}

	internal static LineCurve OnToLineCurve(OnLineCurve a)
	{
		return new LineCurve(OnToPoint3d(a.PointAtStart()), OnToPoint3d(a.PointAtEnd()));
	}

	internal static OnLine LineToOn(Line a)
	{
		return new OnLine(Point3dToOn(a.From), Point3dToOn(a.To));
	}

	internal static Line OnToLine(OnLine a)
	{
		return new Line(OnToPoint3d(a.from), OnToPoint3d(a.to));
	}

	internal static OnMesh MeshToOn(Mesh a)
	{
		return (OnMesh)Interop.ToOnMesh(a);
	}

	internal static Mesh OnToMesh(IOnMesh a)
	{
		return Interop.FromOnMesh(a);
	}

	internal static On3dPoint Point3dToOn(Point3d a)
	{
		return new On3dPoint(a.X, a.Y, a.Z);
	}

	internal static Point3d OnToPoint3d(IOn3dPoint a)
	{
		return new Point3d(a.x, a.y, a.z);
	}

	internal static On3fPoint Point3fToOn(Point3f a)
	{
		return new On3fPoint(a.X, a.Y, a.Z);
	}

	internal static Point3f OnToPoint3f(On3fPoint a)
	{
		return new Point3f(a.x, a.y, a.z);
	}

	internal static On3dVector Vector3dToOn(Vector3d a)
	{
		return new On3dVector(a.X, a.Y, a.Z);
	}

	internal static Vector3d OnToVector3d(IOn3dVector a)
	{
		return new Vector3d(a.x, a.y, a.z);
	}

	internal static On3fVector Vector3fToOn(Vector3f a)
	{
		return new On3fVector(a.X, a.Y, a.Z);
	}

	internal static Vector3f OnToVector3f(On3fVector a)
	{
		return new Vector3f(a.x, a.y, a.z);
	}

	internal static Plane OnToPlane(IOnPlane a)
	{
		// Only the origin and normal are passed, so the Plane constructor picks the in-plane X and
		// Y axes anew, and they need not match the source's axes.
		return new Plane(OnToPoint3d(a.origin), OnToVector3d(a.Normal()));
	}

	internal static OnPlane PlaneToOn(Plane a)
	{
		return new OnPlane(Point3dToOn(a.Origin), Vector3dToOn(a.Normal));
	}

	internal static OnBoundingBox BoundingBoxToOn(BoundingBox a)
	{
		return new OnBoundingBox(Point3dToOn(a.Min), Point3dToOn(a.Max));
	}

	internal static BoundingBox OnToBoundingBox(OnBoundingBox a)
	{
		return new BoundingBox(OnToPoint3d(a.Min()), OnToPoint3d(a.Max()));
	}

	internal static OnXform TransformToOnXform(Transform a)
	{
		OnXform onXform = new OnXform();
		// Each Mrc entry is copied to matrix[r, c], row by row, so a translation stored in M03,
		// M13 and M23 lands in column 3.
		onXform.matrix[0, 0] = a.M00;
		onXform.matrix[0, 1] = a.M01;
		onXform.matrix[0, 2] = a.M02;
		onXform.matrix[0, 3] = a.M03;
		onXform.matrix[1, 0] = a.M10;
		onXform.matrix[1, 1] = a.M11;
		onXform.matrix[1, 2] = a.M12;
		onXform.matrix[1, 3] = a.M13;
		onXform.matrix[2, 0] = a.M20;
		onXform.matrix[2, 1] = a.M21;
		onXform.matrix[2, 2] = a.M22;
		onXform.matrix[2, 3] = a.M23;
		onXform.matrix[3, 0] = a.M30;
		onXform.matrix[3, 1] = a.M31;
		onXform.matrix[3, 2] = a.M32;
		onXform.matrix[3, 3] = a.M33;
		return onXform;
	}

	internal static OnNurbsSurface NurbsSurfaceToOn(NurbsSurface a)
	{
		// The result must come back as an OnNurbsSurface or the cast throws.
		return (OnNurbsSurface)Interop.ToOnSurface(a);
	}

	internal static OnSurface SurfaceToOn(Surface a)
	{
		return (OnSurface)Interop.ToOnSurface(a);
	}

	internal static Surface OnToSurface(IOnSurface a)
	{
		return Interop.FromOnSurface(a);
	}
}
