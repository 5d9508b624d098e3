/*
 * Base for IFC curve entities. It turns a curve back into Rhino geometry for the active document
 * and offers static factories that build IFC curves from Rhino polylines, curves and arcs.
 * Subclasses supply geometry through getCurve; the base returns null, which makes AddRhino add
 * nothing, getGeom return null and IsPlanar report false. Full circles become circle entities
 * unless the export target is Basic, and other curves go to IfcBoundedCurve.CreateWithTolerance.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
	public abstract class IfcCurve : IfcGeometricRepresentationItem, IfcGeometricSetSelect, IfcInterface
	{
		#region Fields
		internal IfcEdgeCurve EdgeCurve;
		protected Curve mCurve;
		protected bool mScaled;
		#endregion

		#region Constructors

		protected IfcCurve() { }

		protected IfcCurve(IfcCurve el) : base(el) { }

		protected IfcCurve(STPModelData m, List<int> genData) : base(m, genData) { }

		#endregion

		#region Methods

		protected static void parseFields(IfcCurve c, List<string> arrFields, ref int ipos)
		{
			IfcGeometricRepresentationItem.parseFields(c, arrFields, ref ipos);
		}

		internal static IfcCurve CreateFromPolylineCurve(STPModelData m, PolylineCurve polylineCurve, List<int> genData)
		{
			Polyline polyline = new Polyline();
			polylineCurve.TryGetPolyline(out polyline);
			return new IfcPolyline(m, polyline, genData);
		}

		internal static IfcCurve CreateFromCurve(STPModelData m, Curve curve, List<int> genData)
		{
			double tol = m.Tolerance;
			if (m.Target != ExportTarget.Basic)
			{
				Circle circle = Circle.Unset;
				// Circles in the world XY plane get a 2D placement at their centre, while others
				// keep their full 3D plane. The angle limit given to IsParallelTo is a fixed value
				// in radians, separate from the document's angle tolerance.
				if (curve.TryGetCircle(out circle, tol))
				{
					if (Math.Abs(circle.Plane.Origin.Z) < tol && circle.Plane.ZAxis.IsParallelTo(Vector3d.ZAxis, 0.0017453292519943296) != 0)
						return new Circle2(new IfcAxis2Placement2D(m, new Point2d(circle.Plane.OriginX, circle.Plane.OriginY), genData), circle.Radius, genData);
					return new Circle2(new IfcAxis2Placement3D(m, circle.Plane, genData), circle.Radius, genData);
				}
			}
			return IfcBoundedCurve.CreateWithTolerance(m, curve, tol, genData);
		}

		internal static IfcCurve CreateFromArc(STPModelData m, Arc arc, List<int> genData)
		{
			double tol = m.Tolerance;
			// Only full circles take this path; partial arcs are wrapped in an ArcCurve and sent
			// through CreateFromCurve.
			if (arc.IsCircle && m.Target != ExportTarget.Basic)
			{
				IfcAxis2Placement placement = null;
				Plane plane = arc.Plane;
				// Placement follows the arc's plane. Away from the world origin it is 2D, with the
				// plane's X direction, when the plane lies in XY, and 3D otherwise. At the origin
				// it is 3D only when tilted away from Z, and a flat circle at the origin gets no
				// placement.
				if (plane.Origin.DistanceTo(Point3d.Origin) > tol)
				{
					if (Math.Abs(plane.OriginZ) < tol && plane.ZAxis.IsParallelTo(Vector3d.ZAxis, 0.0017453292519943296) != 0)
						placement = new IfcAxis2Placement2D(m, new Point2d(plane.OriginX, plane.OriginY), new Vector2d(plane.XAxis.X, plane.XAxis.Y), genData);
					else
						placement = new IfcAxis2Placement3D(m, plane);
				}
				else if (plane.ZAxis.IsParallelTo(Vector3d.ZAxis, 0.0017453292519943296) == 0)
					placement = new IfcAxis2Placement3D(m, plane);

				if (placement != null)
					return new Circle2(placement, arc.Radius, genData);
				return new Circle2(m, arc.Radius, genData);
			}
			return CreateFromCurve(m, new ArcCurve(arc), genData);
		}

		internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
		{
			Curve curve = getCurve();
			if (curve == null)
				return new List<Guid>();
			// The transform is applied before the uniform scale, which Rhino centres on the world
			// origin, so translations in tr are scaled too.
			curve.Transform(tr);
			curve.Scale(scale);
			Guid[] guids = new Guid[1];
			guids[0] = Rhino.RhinoDoc.ActiveDoc.Objects.AddCurve(curve, atts);
			return new List<Guid>(guids);
		}

		internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
		{
			// Voids are ignored for curves; this overload only forwards.
			return AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
		}

		public override GeometryBase getGeom(bool precise)
		{
			return getCurve();
		}

		internal virtual Curve getCurve()
		{
			return null;
		}

		internal virtual Curve getCurve(Interval domain)
		{
			return getCurve();
		}

		internal bool IsPlanar(double tolerance)
		{
			Curve curve = getCurve();
			if (curve == null)
				return false;
			Plane plane;
			return curve.TryGetPlane(out plane, tolerance);
		}

		internal virtual Interval domain()
		{
			// Without an override the domain is the empty interval from 0 to 0.
			return new Interval(0, 0);
		}

		internal virtual Point3d PointAtParameter(double parameter)
		{
			return Point3d.Unset;
		}
		// The point at a parameter, under the names the subclasses use.
		internal virtual Point3d PointAt(double t) { return PointAtParameter(t); }
		internal virtual Point3d pointAt(double t) { return PointAt(t); }
		internal virtual Point3d getPointAt(double t) { return PointAt(t); }
		internal virtual Point3d PointAtNormalizedLength(double t) { return PointAt(t); }

		internal virtual void Scale(double scaleFactor) { }

		internal override void TranslateSchema(Schema schema) { ConvertSchema(schema); }
		// Swaps the curve for one the given schema knows; by default it stays as it is.
		internal virtual void ConvertSchema(Schema schema) { }

		#endregion // Methods
	}
}
