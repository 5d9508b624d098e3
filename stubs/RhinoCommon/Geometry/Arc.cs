// Stand-in for the host API (Rhino.Geometry arcs, circles, ellipses and primitive solids), written from the callers in this tree.
using System;

namespace Rhino.Geometry
{
	[Serializable]
	public partial struct Circle
	{
		Plane m_plane;
		double m_radius;

		public Circle(double radius) : this(Plane.WorldXY, radius) { }
		public Circle(Plane plane, double radius) { m_plane = plane; m_radius = radius; }
		public Circle(Point3d center, double radius) { m_plane = Plane.WorldXY; m_plane.Origin = center; m_radius = radius; }
		public Circle(Plane plane, Point3d center, double radius) { m_plane = plane; m_plane.Origin = center; m_radius = radius; }

		/// <summary>Circle through three points.</summary>
		public Circle(Point3d point1, Point3d point2, Point3d point3)
		{
			this = Unset;
			var a = point1 - point3; var b = point2 - point3;
			var axb = Vector3d.CrossProduct(a, b);
			double d = 2 * axb.SquareLength;
			if (d < 1e-300) return;
			var c = point3 + Vector3d.CrossProduct(a.SquareLength * b - b.SquareLength * a, axb) / d;
			m_plane = new Plane(c, point1 - c, Vector3d.CrossProduct(axb, point1 - c));
			m_radius = c.DistanceTo(point1);
		}

		public static Circle Unset { get { return new Circle(Plane.Unset, RhinoMath.UnsetValue); } }
		public Plane Plane { get { return m_plane; } set { m_plane = value; } }
		public double Radius { get { return m_radius; } set { m_radius = value; } }
		public double Diameter { get { return 2 * m_radius; } set { m_radius = value / 2; } }
		public Point3d Center { get { return m_plane.Origin; } set { m_plane.Origin = value; } }
		public Vector3d Normal { get { return m_plane.ZAxis; } }
		public bool IsValid { get { return m_plane.IsValid && RhinoMath.IsValidDouble(m_radius) && m_radius > 0; } }
		public BoundingBox BoundingBox { get { return new Arc(this, 2 * Math.PI).BoundingBox(); } }

		public Point3d PointAt(double t) { return m_plane.PointAt(m_radius * Math.Cos(t), m_radius * Math.Sin(t)); }
		public Vector3d TangentAt(double t) { var v = -Math.Sin(t) * m_plane.XAxis + Math.Cos(t) * m_plane.YAxis; v.Unitize(); return v; }

		public bool ClosestParameter(Point3d testPoint, out double t)
		{
			double u, v;
			m_plane.ClosestParameter(testPoint, out u, out v);
			t = (u == 0 && v == 0) ? 0 : Math.Atan2(v, u);
			if (t < 0) t += 2 * Math.PI;
			return true;
		}

		public Point3d ClosestPoint(Point3d testPoint)
		{
			double t;
			ClosestParameter(testPoint, out t);
			return PointAt(t);
		}

		public bool Transform(Transform xform)
		{
			var c = Center; c.Transform(xform);
			var px = m_plane.PointAt(m_radius, 0); px.Transform(xform);
			var py = m_plane.PointAt(0, m_radius); py.Transform(xform);
			// only similarities keep a circle a circle
			double rx = c.DistanceTo(px), ry = c.DistanceTo(py);
			if (Math.Abs(rx - ry) > RhinoMath.SqrtEpsilon * Math.Max(1, rx) || Math.Abs((px - c) * (py - c)) > RhinoMath.SqrtEpsilon * Math.Max(1, rx * ry)) return false;
			var pl = new Plane(c, px - c, py - c);
			if (!pl.IsValid) return false;
			m_radius = rx;
			m_plane = pl;
			return true;
		}

		public bool Translate(Vector3d delta) { m_plane.Origin += delta; return true; }
		public void Reverse() { m_plane.Flip(); }
		public NurbsCurve ToNurbsCurve() { return new Arc(this, 2 * Math.PI).ToNurbsCurve(); }
	}

	[Serializable]
	public partial struct Arc
	{
		Plane m_plane;
		double m_radius;
		Interval m_angle;

		/// <summary>A negative angle sweeps clockwise: the plane's y axis is turned round so the angle stays positive.</summary>
		public Arc(Plane plane, double radius, double angleRadians)
		{
			m_plane = angleRadians < 0 ? new Plane(plane.Origin, plane.XAxis, -plane.YAxis) : plane;
			m_radius = radius;
			m_angle = new Interval(0, Math.Abs(angleRadians));
		}
		public Arc(Plane plane, Point3d center, double radius, double angleRadians) : this(new Plane(center, plane.XAxis, plane.YAxis), radius, angleRadians) { }
		public Arc(Circle circle, double angleRadians) : this(circle.Plane, circle.Radius, angleRadians) { }
		public Arc(Circle circle, Interval angleIntervalRadians) { m_plane = circle.Plane; m_radius = circle.Radius; m_angle = angleIntervalRadians; }

		/// <summary>Arc through start, interior and end point.</summary>
		public Arc(Point3d startPoint, Point3d pointOnInterior, Point3d endPoint)
		{
			var c = new Circle(startPoint, pointOnInterior, endPoint);
			m_plane = c.Plane; m_radius = c.Radius; m_angle = new Interval(0, 0);
			if (!c.IsValid) { this = Unset; return; }
			double t1, t2;
			c.ClosestParameter(pointOnInterior, out t1);
			c.ClosestParameter(endPoint, out t2);
			m_angle = new Interval(0, t2);
		}

		/// <summary>Arc from start point with start tangent to end point.</summary>
		public Arc(Point3d pointA, Vector3d tangentA, Point3d pointB)
		{
			this = Unset;
			var chord = pointB - pointA;
			var t = tangentA; if (!t.Unitize()) return;
			var n = Vector3d.CrossProduct(t, chord);
			if (!n.Unitize()) return;
			var toCenter = Vector3d.CrossProduct(n, t);
			double denom = 2 * (toCenter * chord);
			if (Math.Abs(denom) < 1e-300) return;
			double r = chord.SquareLength / denom;
			var c = pointA + toCenter * r;
			m_plane = new Plane(c, pointA - c, t);
			m_radius = Math.Abs(r);
			double a;
			new Circle(m_plane, m_radius).ClosestParameter(pointB, out a);
			m_angle = new Interval(0, a);
		}

		public static Arc Unset { get { var a = new Arc(); a.m_plane = Plane.Unset; a.m_radius = RhinoMath.UnsetValue; a.m_angle = Interval.Unset; return a; } }
		public Plane Plane { get { return m_plane; } set { m_plane = value; } }
		public double Radius { get { return m_radius; } set { m_radius = value; } }
		public double Diameter { get { return 2 * m_radius; } }
		public Point3d Center { get { return m_plane.Origin; } set { m_plane.Origin = value; } }
		public Interval AngleDomain { get { return m_angle; } set { m_angle = value; } }
		public double Angle { get { return m_angle.Length; } set { m_angle = new Interval(m_angle.T0, m_angle.T0 + value); } }
		public double StartAngle { get { return m_angle.T0; } set { m_angle.T0 = value; } }
		public Point3d StartPoint { get { return PointAt(m_angle.T0); } }
		public Point3d MidPoint { get { return PointAt(m_angle.Mid); } }
		public Point3d EndPoint { get { return PointAt(m_angle.T1); } }
		public double Length { get { return Math.Abs(Angle * m_radius); } }
		public bool IsCircle { get { return Math.Abs(Math.Abs(Angle) - 2 * Math.PI) <= RhinoMath.ZeroTolerance; } }
		public bool IsValid { get { return m_plane.IsValid && m_radius > 0 && m_angle.IsValid && Angle > 0 && Angle <= 2 * Math.PI + RhinoMath.ZeroTolerance; } }

		public Point3d PointAt(double t) { return m_plane.PointAt(m_radius * Math.Cos(t), m_radius * Math.Sin(t)); }
		public Vector3d TangentAt(double t) { var v = -Math.Sin(t) * m_plane.XAxis + Math.Cos(t) * m_plane.YAxis; v.Unitize(); return v; }

		public double ClosestParameter(Point3d testPoint)
		{
			double t;
			new Circle(m_plane, m_radius).ClosestParameter(testPoint, out t);
			double a0 = m_angle.T0;
			while (t < a0) t += 2 * Math.PI;
			while (t > a0 + 2 * Math.PI) t -= 2 * Math.PI;
			if (t > m_angle.T1)
			{
				// outside the sweep: the nearer end
				return PointAt(m_angle.T0).DistanceTo(testPoint) <= PointAt(m_angle.T1).DistanceTo(testPoint) ? m_angle.T0 : m_angle.T1;
			}
			return t;
		}

		public Point3d ClosestPoint(Point3d testPoint) { return PointAt(ClosestParameter(testPoint)); }

		/// <summary>Ends plus the points where each world coordinate is extreme, when they lie on the arc.</summary>
		public BoundingBox BoundingBox()
		{
			var bb = new BoundingBox(new[] { StartPoint, EndPoint });
			for (int i = 0; i < 3; i++)
			{
				double t = Math.Atan2(m_plane.YAxis[i], m_plane.XAxis[i]);
				for (int k = -6; k <= 6; k++)
				{
					double a = t + k * Math.PI;
					if (a > m_angle.Min && a < m_angle.Max) bb.Union(PointAt(a));
				}
			}
			return bb;
		}

		/// <summary>The circle's plane is carried by the images of its axes, so the angles stay.</summary>
		public bool Transform(Transform xform)
		{
			var c = new Circle(m_plane, m_radius);
			if (!c.Transform(xform)) return false;
			m_plane = c.Plane; m_radius = c.Radius;
			return true;
		}

		public void Reverse()
		{
			m_angle = new Interval(-m_angle.T1, -m_angle.T0);
			m_plane = new Plane(m_plane.Origin, m_plane.XAxis, -m_plane.YAxis);
		}

		public NurbsCurve ToNurbsCurve() { return NurbsCurve.CreateFromArc(this); }
	}

	[Serializable]
	public partial struct Ellipse
	{
		public Plane Plane;
		public double Radius1, Radius2;
		public Ellipse(Plane plane, double radius1, double radius2) { Plane = plane; Radius1 = radius1; Radius2 = radius2; }
		public Point3d PointAt(double t) { return Plane.PointAt(Radius1 * Math.Cos(t), Radius2 * Math.Sin(t)); }

		/// <summary>A circle's NURBS scaled along the plane's axes.</summary>
		public NurbsCurve ToNurbsCurve()
		{
			var c = new Circle(Plane.WorldXY, 1.0).ToNurbsCurve();
			c.Transform(Geometry.Transform.Scale(Plane.WorldXY, Radius1, Radius2, 1.0));
			c.Transform(Geometry.Transform.ChangeBasis(Plane, Plane.WorldXY));
			return c;
		}
	}

	[Serializable]
	public partial struct Sphere
	{
		public Plane EquatorialPlane;
		public double Radius;
		public Sphere(Point3d center, double radius) { EquatorialPlane = Plane.WorldXY; EquatorialPlane.Origin = center; Radius = radius; }
		public Sphere(Plane equatorialPlane, double radius) { EquatorialPlane = equatorialPlane; Radius = radius; }
		public Point3d Center { get { return EquatorialPlane.Origin; } }
		public bool Transform(Transform xform)
		{
			var c = new Circle(EquatorialPlane, Radius);
			if (!c.Transform(xform)) return false;
			EquatorialPlane = c.Plane; Radius = c.Radius;
			return true;
		}
		public RevSurface ToRevSurface()
		{
			var pl = new Plane(EquatorialPlane.Origin, EquatorialPlane.XAxis, EquatorialPlane.ZAxis);
			var a = new Arc(new Circle(pl, Radius), new Interval(-Math.PI / 2, Math.PI / 2));
			return RevSurface.Create(new ArcCurve(a), new Line(Center, Center + EquatorialPlane.ZAxis));
		}
		public Brep ToBrep() { return Brep.CreateFromSurface(ToRevSurface()); }
	}

	[Serializable]
	public partial struct Cone
	{
		public Plane Plane;
		public double Height, Radius;
		/// <summary>Apex at the plane origin, base circle at Height along the plane normal.</summary>
		public Cone(Plane plane, double height, double radius) { Plane = plane; Height = height; Radius = radius; }
		public Point3d ApexPoint { get { return Plane.Origin; } }
		public Point3d BasePoint { get { return Plane.Origin + Plane.ZAxis * Height; } }
		public RevSurface ToRevSurface()
		{
			var line = new LineCurve(ApexPoint, BasePoint + Plane.XAxis * Radius);
			return RevSurface.Create(line, new Line(ApexPoint, BasePoint));
		}
		public Brep ToBrep(bool capBottom) { var b = Brep.CreateFromSurface(ToRevSurface()); return capBottom && b != null ? b.CapPlanarHoles(0.0) ?? b : b; }
	}

	[Serializable]
	public partial struct Cylinder
	{
		public Circle BaseCircle;
		public double Height1, Height2;
		public Cylinder(Circle baseCircle, double height) { BaseCircle = baseCircle; Height1 = 0; Height2 = height; }
		/// <summary>
		/// RhinoCommon builds an infinite cylinder from a circle alone, but this stub sets both
		/// heights to zero, so its surface and brep have no height.
		/// </summary>
		public Cylinder(Circle baseCircle) { BaseCircle = baseCircle; Height1 = 0; Height2 = 0; }
		public RevSurface ToRevSurface()
		{
			var pl = BaseCircle.Plane; var r = BaseCircle.Radius;
			var line = new LineCurve(pl.PointAt(r, 0, Height1), pl.PointAt(r, 0, Height2));
			return RevSurface.Create(line, new Line(pl.PointAt(0, 0, Height1), pl.PointAt(0, 0, Height2)));
		}
		/// <summary>
		/// CapPlanarHoles caps every planar naked loop, so passing true for either flag caps both
		/// ends here; RhinoCommon caps only the ends that were asked for.
		/// </summary>
		public Brep ToBrep(bool capBottom, bool capTop) { var b = Brep.CreateFromSurface(ToRevSurface()); return (capBottom || capTop) && b != null ? b.CapPlanarHoles(0.0) ?? b : b; }
	}
}
