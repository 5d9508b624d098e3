// Stand-in for the host API (Rhino.Geometry.Curve), written from the callers in this tree.
// Lines, polylines, arcs and poly curves are exact; other curves are handled by sampling.
// Kernel work no served package does (curve booleans, offsets other than of lines and arcs, fillets
// other than between straight pieces, extension to geometry, simplification) gives a plain answer
// (null, false or the input) as noted at each member.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
	[Serializable]
	public partial class Curve : GeometryBase
	{
		protected Interval m_domain = new Interval(0, 1);

		public override Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.Curve; } }
		public virtual Interval Domain { get { return m_domain; } set { m_domain = value; } }
		public virtual int Degree { get { return 1; } }
		public virtual int SpanCount { get { return 1; } }
		public virtual bool IsClosed { get { return PointAtStart.DistanceTo(PointAtEnd) <= RhinoMath.ZeroTolerance && GetLength() > RhinoMath.ZeroTolerance; } }
		public virtual bool IsPeriodic { get { return false; } }
		public override bool IsValid { get { return Domain.IsValid && Domain.Length != 0; } }

		public virtual Point3d PointAt(double t) { return Point3d.Unset; }
		public Point3d PointAtStart { get { return PointAt(Domain.T0); } }
		public Point3d PointAtEnd { get { return PointAt(Domain.T1); } }
		public Vector3d TangentAtStart { get { return TangentAt(Domain.T0); } }
		public Vector3d TangentAtEnd { get { return TangentAt(Domain.T1); } }

		/// <summary>Unit tangent (central difference unless the curve knows better).</summary>
		public virtual Vector3d TangentAt(double t)
		{
			var d = Domain;
			double h = Math.Abs(d.Length) * 1e-6;
			double a = Math.Max(d.Min, t - h), b = Math.Min(d.Max, t + h);
			var v = PointAt(b) - PointAt(a);
			if (d.T0 > d.T1) v = -v;
			v.Unitize();
			return v;
		}

		public virtual Curve DuplicateCurve() { return (Curve)Duplicate(); }
		public virtual bool Reverse() { return false; }
		public virtual NurbsCurve ToNurbsCurve() { return NurbsCurve.CreateFromSamples(this); }
		public virtual bool SetStartPoint(Point3d point) { return false; }
		public virtual bool SetEndPoint(Point3d point) { return false; }

		// -- sampling ---------------------------------------------------------------------

		/// <summary>Number of samples used where the curve has no closed form.</summary>
		protected virtual int SampleCount { get { return 256; } }

		/// <summary>Parameters at which the curve changes direction (segment ends); used to sample exactly.</summary>
		internal virtual IEnumerable<double> SampleParameters()
		{
			var d = Domain;
			int n = SampleCount;
			for (int i = 0; i <= n; i++) yield return d.ParameterAt((double)i / n);
		}

		internal Point3d[] SamplePoints() { return SampleParameters().Select(PointAt).ToArray(); }

		/// <summary>Sample points with 'level - 1' more points put between each two (for extrapolating lengths and areas).</summary>
		internal Point3d[] SamplePoints(int level)
		{
			var t = SampleParameters().ToArray();
			var r = new List<Point3d>();
			for (int i = 0; i < t.Length; i++)
			{
				if (i > 0) for (int k = 1; k < level; k++) r.Add(PointAt(t[i - 1] + (t[i] - t[i - 1]) * k / level));
				r.Add(PointAt(t[i]));
			}
			return r.ToArray();
		}

		/// <summary>Richardson step for a sampled quantity whose error falls with the square of the spacing.</summary>
		internal static double Extrapolate(double coarse, double fine) { return (4 * fine - coarse) / 3; }

		public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(SamplePoints()); }

		public virtual double GetLength()
		{
			Func<Point3d[], double> len = p => { double l = 0; for (int i = 1; i < p.Length; i++) l += p[i - 1].DistanceTo(p[i]); return l; };
			return Extrapolate(len(SamplePoints(1)), len(SamplePoints(2)));
		}
		public double GetLength(double fractionalTolerance) { return GetLength(); }
		public double GetLength(Interval subdomain)
		{
			var c = Trim(subdomain);
			return c == null ? 0 : c.GetLength();
		}

		/// <summary>Parameter at arc length s from the start.</summary>
		public virtual bool LengthParameter(double segmentLength, out double t)
		{
			var ts = SampleParameters().ToArray();
			t = ts[0];
			if (segmentLength <= 0) return segmentLength == 0;
			double acc = 0;
			for (int i = 1; i < ts.Length; i++)
			{
				double l = PointAt(ts[i - 1]).DistanceTo(PointAt(ts[i]));
				if (acc + l >= segmentLength)
				{
					t = ts[i - 1] + (ts[i] - ts[i - 1]) * (l > 0 ? (segmentLength - acc) / l : 0);
					return true;
				}
				acc += l;
			}
			t = ts[ts.Length - 1];
			return segmentLength <= acc + RhinoMath.SqrtEpsilon;
		}

		public bool NormalizedLengthParameter(double s, out double t) { return LengthParameter(s * GetLength(), out t); }

		public Point3d PointAtNormalizedLength(double length)
		{
			double t;
			NormalizedLengthParameter(length, out t);
			return PointAt(t);
		}

		public virtual bool ClosestPoint(Point3d testPoint, out double t)
		{
			var ts = SampleParameters().ToArray();
			double best = double.MaxValue; int bi = 0;
			for (int i = 0; i < ts.Length; i++)
			{
				double d = PointAt(ts[i]).DistanceTo(testPoint);
				if (d < best) { best = d; bi = i; }
			}
			// refine between the neighbouring samples
			double a = ts[Math.Max(0, bi - 1)], b = ts[Math.Min(ts.Length - 1, bi + 1)];
			for (int k = 0; k < 60; k++)
			{
				double m1 = a + (b - a) / 3, m2 = b - (b - a) / 3;
				if (PointAt(m1).DistanceTo(testPoint) < PointAt(m2).DistanceTo(testPoint)) b = m2; else a = m1;
			}
			t = 0.5 * (a + b);
			if (PointAt(t).DistanceTo(testPoint) > best) t = ts[bi];
			return true;
		}

		public bool ClosestPoint(Point3d testPoint, out double t, double maximumDistance)
		{
			if (!ClosestPoint(testPoint, out t)) return false;
			return maximumDistance <= 0 || PointAt(t).DistanceTo(testPoint) <= maximumDistance;
		}

		/// <summary>Divides into count segments of equal length; parameters of the points.</summary>
		public double[] DivideByCount(int segmentCount, bool includeEnds)
		{
			if (segmentCount < 1) return null;
			double len = GetLength();
			var r = new List<double>();
			for (int i = 0; i <= segmentCount; i++)
			{
				if (!includeEnds && (i == 0 || i == segmentCount)) continue;
				if (i == segmentCount && IsClosed) continue;
				double t;
				if (i == 0) t = Domain.T0;
				else if (i == segmentCount) t = Domain.T1;
				else LengthParameter(len * i / segmentCount, out t);
				r.Add(t);
			}
			return r.ToArray();
		}

		public double[] DivideByCount(int segmentCount, bool includeEnds, out Point3d[] points)
		{
			var t = DivideByCount(segmentCount, includeEnds);
			points = t == null ? null : t.Select(PointAt).ToArray();
			return t;
		}

		public double[] DivideByLength(double segmentLength, bool includeEnds)
		{
			if (!(segmentLength > 0)) return null;
			double len = GetLength();
			var r = new List<double>();
			if (includeEnds) r.Add(Domain.T0);
			for (double s = segmentLength; s < len - RhinoMath.SqrtEpsilon; s += segmentLength)
			{
				double t;
				LengthParameter(s, out t);
				r.Add(t);
			}
			if (includeEnds && !IsClosed) r.Add(Domain.T1);
			return r.Count == 0 ? null : r.ToArray();
		}

		public double[] DivideByLength(double segmentLength, bool includeEnds, out Point3d[] points)
		{
			var t = DivideByLength(segmentLength, includeEnds);
			points = t == null ? null : t.Select(PointAt).ToArray();
			return t;
		}

		/// <summary>Part of the curve between t0 and t1 (wrapping round the seam of a closed curve if t0 &gt; t1).</summary>
		public Curve Trim(double t0, double t1)
		{
			if (t0 == t1) return null;
			if (t0 > t1)
			{
				if (!IsClosed) return null;
				var pc = new PolyCurve();
				var a = TrimIncreasing(t0, Domain.T1);
				var b = TrimIncreasing(Domain.T0, t1);
				if (a != null) pc.Append(a);
				if (b != null) pc.Append(b);
				return pc.SegmentCount > 0 ? pc : null;
			}
			return TrimIncreasing(Math.Max(t0, Domain.Min), Math.Min(t1, Domain.Max));
		}

		public Curve Trim(Interval domain) { return Trim(domain.T0, domain.T1); }

		/// <summary>Trims a curve with t0 &lt; t1 inside the domain.</summary>
		protected virtual Curve TrimIncreasing(double t0, double t1) { return new SubCurve(this, t0, t1); }

		public Curve[] Split(double t)
		{
			if (t <= Domain.Min || t >= Domain.Max) return null;
			return new[] { Trim(Domain.T0, t), Trim(t, Domain.T1) };
		}

		public Curve[] Split(IEnumerable<double> t)
		{
			var ps = t.Where(x => x > Domain.Min && x < Domain.Max).OrderBy(x => x).ToList();
			ps.Insert(0, Domain.T0); ps.Add(Domain.T1);
			var r = new List<Curve>();
			for (int i = 1; i < ps.Count; i++) { var c = Trim(ps[i - 1], ps[i]); if (c != null) r.Add(c); }
			return r.ToArray();
		}

		// -- shape tests ------------------------------------------------------------------

		public bool IsLinear() { return IsLinear(RhinoMath.ZeroTolerance); }
		public virtual bool IsLinear(double tolerance)
		{
			var a = PointAtStart; var b = PointAtEnd;
			if (a.DistanceTo(b) <= tolerance) return false;
			var l = new Line(a, b);
			return SamplePoints().All(p => l.DistanceTo(p, true) <= tolerance);
		}

		public bool IsPolyline() { Polyline p; return TryGetPolyline(out p); }
		public virtual bool TryGetPolyline(out Polyline polyline) { polyline = null; return false; }

		public bool IsPlanar() { return IsPlanar(RhinoMath.ZeroTolerance); }
		public bool IsPlanar(double tolerance) { Plane p; return TryGetPlane(out p, tolerance); }

		public bool TryGetPlane(out Plane plane) { return TryGetPlane(out plane, RhinoMath.ZeroTolerance); }
		public virtual bool TryGetPlane(out Plane plane, double tolerance)
		{
			plane = Plane.Unset;
			var pts = SamplePoints();
			if (pts.Length < 2) return false;
			if (IsLinear(tolerance))
			{
				var d = PointAtEnd - PointAtStart;
				var n = new Vector3d(); n.PerpendicularTo(d);
				plane = new Plane(PointAtStart, d, Vector3d.CrossProduct(n, d));
				return true;
			}
			double dev;
			if (Plane.FitPlaneToPoints(pts, out plane, out dev) == PlaneFitResult.Failure) return false;
			if (dev > Math.Max(tolerance, RhinoMath.SqrtEpsilon)) { plane = Plane.Unset; return false; }
			// origin at the start, x axis along the start tangent, normal by the right-hand turn of a closed curve
			var pl = plane;
			var x = TangentAtStart;
			x = x - (x * pl.ZAxis) * pl.ZAxis;
			if (x.IsTiny(RhinoMath.SqrtEpsilon)) x = pl.XAxis;
			plane = new Plane(pl.ClosestPoint(PointAtStart), x, Vector3d.CrossProduct(pl.ZAxis, x));
			if (IsClosed && SignedArea(plane) < 0) plane = new Plane(plane.Origin, plane.XAxis, -plane.YAxis);
			return true;
		}

		/// <summary>Area enclosed as seen in the plane (positive when counter-clockwise).</summary>
		internal double SignedArea(Plane plane)
		{
			var pts = SamplePoints();
			double a = 0;
			for (int i = 0; i < pts.Length; i++)
			{
				double u0, v0, u1, v1;
				plane.ClosestParameter(pts[i], out u0, out v0);
				plane.ClosestParameter(pts[(i + 1) % pts.Length], out u1, out v1);
				a += u0 * v1 - u1 * v0;
			}
			return 0.5 * a;
		}

		public CurveOrientation ClosedCurveOrientation() { return ClosedCurveOrientation(Plane.WorldXY); }
		public CurveOrientation ClosedCurveOrientation(Vector3d upDirection) { return ClosedCurveOrientation(new Plane(Point3d.Origin, upDirection)); }
		public CurveOrientation ClosedCurveOrientation(Plane plane)
		{
			if (!IsClosed) return CurveOrientation.Undefined;
			double a = SignedArea(plane);
			return a > 0 ? CurveOrientation.CounterClockwise : (a < 0 ? CurveOrientation.Clockwise : CurveOrientation.Undefined);
		}

		public bool IsArc() { return IsArc(RhinoMath.ZeroTolerance); }
		public bool IsArc(double tolerance) { Arc a; return TryGetArc(out a, tolerance); }
		public bool TryGetArc(out Arc arc) { return TryGetArc(out arc, RhinoMath.ZeroTolerance); }

		/// <summary>Arc through start, middle and end that every sample lies on within tolerance (never a polyline).</summary>
		public virtual bool TryGetArc(out Arc arc, double tolerance)
		{
			arc = Arc.Unset;
			Polyline pl;
			if (TryGetPolyline(out pl)) return false;
			var d = Domain;
			Point3d a = PointAtStart, m = PointAt(d.Mid), b = PointAtEnd;
			if (IsClosed)
			{
				var c = new Circle(a, PointAt(d.ParameterAt(1.0 / 3)), PointAt(d.ParameterAt(2.0 / 3)));
				if (!c.IsValid) return false;
				if (!SamplePoints().All(p => Math.Abs(p.DistanceTo(c.Center) - c.Radius) <= Math.Max(tolerance, RhinoMath.SqrtEpsilon) && Math.Abs(c.Plane.DistanceTo(p)) <= Math.Max(tolerance, RhinoMath.SqrtEpsilon))) return false;
				double t0; c.ClosestParameter(a, out t0);
				arc = new Arc(c, new Interval(t0, t0 + 2 * Math.PI));
				return true;
			}
			var r = new Arc(a, m, b);
			if (!r.IsValid) return false;
			var tol = Math.Max(tolerance, RhinoMath.SqrtEpsilon);
			if (!SamplePoints().All(p => r.ClosestPoint(p).DistanceTo(p) <= tol)) return false;
			arc = r;
			return true;
		}

		public bool IsCircle() { return IsCircle(RhinoMath.ZeroTolerance); }
		public bool IsCircle(double tolerance) { Circle c; return TryGetCircle(out c, tolerance); }
		public bool TryGetCircle(out Circle circle) { return TryGetCircle(out circle, RhinoMath.ZeroTolerance); }
		public bool TryGetCircle(out Circle circle, double tolerance)
		{
			circle = Circle.Unset;
			Arc a;
			if (!IsClosed || !TryGetArc(out a, tolerance) || !a.IsCircle) return false;
			circle = new Circle(a.Plane, a.Radius);
			return true;
		}

		public bool IsClosable(double tolerance) { return IsClosable(tolerance, 0, 10); }
		public bool IsClosable(double tolerance, double minimumAbsoluteSize, double minimumRelativeSize)
		{
			if (IsClosed) return false;
			double gap = PointAtStart.DistanceTo(PointAtEnd);
			if (gap > tolerance) return false;
			double len = GetLength();
			return len > minimumAbsoluteSize && (gap == 0 || len >= minimumRelativeSize * gap);
		}

		public bool MakeClosed(double tolerance)
		{
			if (IsClosed) return true;
			if (PointAtStart.DistanceTo(PointAtEnd) > tolerance) return false;
			return SetEndPoint(PointAtStart);
		}

		/// <summary>Containment of a point in a closed planar curve, seen in the plane.</summary>
		public PointContainment Contains(Point3d testPoint) { return Contains(testPoint, Plane.WorldXY, RhinoMath.SqrtEpsilon); }
		public PointContainment Contains(Point3d testPoint, Plane plane) { return Contains(testPoint, plane, RhinoMath.SqrtEpsilon); }
		public PointContainment Contains(Point3d testPoint, Plane plane, double tolerance)
		{
			if (!IsClosed) return PointContainment.Unset;
			double t;
			ClosestPoint(testPoint, out t);
			var q = PointAt(t);
			double u, v, qu, qv;
			plane.ClosestParameter(testPoint, out u, out v);
			plane.ClosestParameter(q, out qu, out qv);
			if (Math.Sqrt((u - qu) * (u - qu) + (v - qv) * (v - qv)) <= tolerance) return PointContainment.Coincident;
			var pts = SamplePoints();
			bool inside = false;
			for (int i = 0, j = pts.Length - 1; i < pts.Length; j = i++)
			{
				double xi, yi, xj, yj;
				plane.ClosestParameter(pts[i], out xi, out yi);
				plane.ClosestParameter(pts[j], out xj, out yj);
				if ((yi > v) != (yj > v) && u < (xj - xi) * (v - yi) / (yj - yi) + xi) inside = !inside;
			}
			return inside ? PointContainment.Inside : PointContainment.Outside;
		}

		public static RegionContainment PlanarClosedCurveRelationship(Curve curveA, Curve curveB, Plane testPlane, double tolerance)
		{
			bool aInB = curveA.SamplePoints().All(p => curveB.Contains(p, testPlane, tolerance) != PointContainment.Outside);
			bool bInA = curveB.SamplePoints().All(p => curveA.Contains(p, testPlane, tolerance) != PointContainment.Outside);
			if (aInB) return RegionContainment.AInsideB;
			if (bInA) return RegionContainment.BInsideA;
			bool touch = curveA.SamplePoints().Any(p => curveB.Contains(p, testPlane, tolerance) != PointContainment.Outside);
			return touch ? RegionContainment.MutualIntersection : RegionContainment.Disjoint;
		}

		/// <summary>Next parameter in (t0, t1] where the curve has a kink (C1) or a break (C0).</summary>
		public virtual bool GetNextDiscontinuity(Continuity continuityType, double t0, double t1, out double t)
		{
			t = RhinoMath.UnsetValue;
			return false;
		}

		// -- extension -------------------------------------------------------------------

		/// <summary>Extends by a length at the chosen ends with a tangent line (arcs and lines keep their shape).</summary>
		public Curve Extend(CurveEnd side, double length, CurveExtensionStyle style)
		{
			if (side == CurveEnd.None || !(length > 0)) return DuplicateCurve();
			var c = ExtendShape(side, length, style);
			if (c != null) return c;
			var pc = new PolyCurve();
			if (side == CurveEnd.Start || side == CurveEnd.Both)
				pc.Append(new LineCurve(PointAtStart - TangentAtStart * length, PointAtStart));
			pc.Append(DuplicateCurve());
			if (side == CurveEnd.End || side == CurveEnd.Both)
				pc.Append(new LineCurve(PointAtEnd, PointAtEnd + TangentAtEnd * length));
			return pc;
		}

		internal virtual Curve ExtendShape(CurveEnd side, double length, CurveExtensionStyle style) { return null; }

		public Curve Extend(double t0, double t1) { return null; }

		/// <summary>Extension until the curve meets other geometry: kernel work, not done here (null).</summary>
		public Curve Extend(CurveEnd side, CurveExtensionStyle style, IEnumerable<GeometryBase> geometry) { return null; }
		public Curve ExtendByLine(CurveEnd side, IEnumerable<GeometryBase> geometry) { return null; }

		/// <summary>Offset towards the direction point, in the plane of the normal: lines and arcs here, other curves are kernel work (null).</summary>
		public Curve[] Offset(Point3d directionPoint, Vector3d normal, double distance, double tolerance, CurveOffsetCornerStyle cornerStyle)
		{
			var c = OffsetShape(directionPoint, normal, distance);
			return c == null ? null : new[] { c };
		}

		internal virtual Curve OffsetShape(Point3d directionPoint, Vector3d normal, double distance) { return null; }

		/// <summary>Simplifying: kernel work, not done here (null, as when nothing could be simplified).</summary>
		public Curve Simplify(CurveSimplifyOptions options, double distanceTolerance, double angleToleranceRadians) { return null; }

		/// <summary>Moving the seam: only at an existing vertex of a closed polyline here.</summary>
		public virtual bool ChangeClosedCurveSeam(double t) { return false; }

		public Curve[] DuplicateSegments()
		{
			var pc = this as PolyCurve;
			if (pc != null) return pc.Explode();
			Polyline pl;
			if (this is PolylineCurve && TryGetPolyline(out pl)) return pl.GetSegments().Select(l => (Curve)new LineCurve(l)).ToArray();
			return new[] { DuplicateCurve() };
		}

		// -- static helpers --------------------------------------------------------------

		/// <summary>Chains curves that meet end to end (within tolerance) into poly curves, reversing where needed.</summary>
		public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves) { return JoinCurves(inputCurves, 0.0, false); }
		public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance) { return JoinCurves(inputCurves, joinTolerance, false); }
		public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance, bool preserveDirection)
		{
			if (inputCurves == null) return new Curve[0];
			double tol = Math.Max(joinTolerance, RhinoMath.ZeroTolerance);
			var pool = inputCurves.Where(c => c != null).Select(c => c.DuplicateCurve()).ToList();
			var result = new List<Curve>();
			while (pool.Count > 0)
			{
				var chain = new List<Curve> { pool[0] };
				pool.RemoveAt(0);
				bool grown = true;
				while (grown && !(chain.Count > 1 && chain[0].PointAtStart.DistanceTo(chain[chain.Count - 1].PointAtEnd) <= tol) && !chain[0].IsClosed)
				{
					grown = false;
					var end = chain[chain.Count - 1].PointAtEnd;
					var start = chain[0].PointAtStart;
					for (int i = 0; i < pool.Count; i++)
					{
						var c = pool[i];
						if (c.IsClosed) continue;
						if (c.PointAtStart.DistanceTo(end) <= tol) { chain.Add(c); }
						else if (!preserveDirection && c.PointAtEnd.DistanceTo(end) <= tol) { c.Reverse(); chain.Add(c); }
						else if (c.PointAtEnd.DistanceTo(start) <= tol) { chain.Insert(0, c); }
						else if (!preserveDirection && c.PointAtStart.DistanceTo(start) <= tol) { c.Reverse(); chain.Insert(0, c); }
						else continue;
						pool.RemoveAt(i);
						grown = true;
						break;
					}
				}
				if (chain.Count == 1) { result.Add(chain[0]); continue; }
				var pc = new PolyCurve();
				foreach (var c in chain) pc.Append(c);
				// close small gaps so the result is closed where the chain is
				if (pc.PointAtStart.DistanceTo(pc.PointAtEnd) <= tol) pc.SetEndPoint(pc.PointAtStart);
				result.Add(pc);
			}
			return result.ToArray();
		}

		/// <summary>NURBS curve with the points as control points (clamped, uniform knots).</summary>
		public static Curve CreateControlPointCurve(IEnumerable<Point3d> points) { return CreateControlPointCurve(points, 3); }
		public static Curve CreateControlPointCurve(IEnumerable<Point3d> points, int degree)
		{
			var pts = points.ToList();
			if (pts.Count < 2) return null;
			if (degree >= pts.Count) degree = pts.Count - 1;
			if (degree < 1) degree = 1;
			if (degree == 1) return new PolylineCurve(pts);
			return NurbsCurve.Create(false, degree, pts);
		}

		/// <summary>Interpolation through points: a fitting solve is kernel work, the polyline through them stands in.</summary>
		public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree) { return CreateInterpolatedCurve(points, degree, CurveKnotStyle.Uniform); }
		public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree, CurveKnotStyle knots) { return CreateInterpolatedCurve(points, degree, knots, Vector3d.Unset, Vector3d.Unset); }
		public static Curve CreateInterpolatedCurve(IEnumerable<Point3d> points, int degree, CurveKnotStyle knots, Vector3d startTangent, Vector3d endTangent)
		{
			var pts = points == null ? new List<Point3d>() : points.ToList();
			return pts.Count < 2 ? null : new PolylineCurve(pts);
		}

		/// <summary>Largest and smallest distance between two curves, by sampling.</summary>
		public static bool GetDistancesBetweenCurves(Curve curveA, Curve curveB, double tolerance, out double maxDistance, out double maxDistanceParameterA, out double maxDistanceParameterB, out double minDistance, out double minDistanceParameterA, out double minDistanceParameterB)
		{
			maxDistance = maxDistanceParameterA = maxDistanceParameterB = minDistance = minDistanceParameterA = minDistanceParameterB = RhinoMath.UnsetValue;
			if (curveA == null || curveB == null) return false;
			maxDistance = double.MinValue; minDistance = double.MaxValue;
			foreach (var ta in curveA.SampleParameters())
			{
				double tb;
				var pa = curveA.PointAt(ta);
				curveB.ClosestPoint(pa, out tb);
				double d = pa.DistanceTo(curveB.PointAt(tb));
				if (d > maxDistance) { maxDistance = d; maxDistanceParameterA = ta; maxDistanceParameterB = tb; }
				if (d < minDistance) { minDistance = d; minDistanceParameterA = ta; minDistanceParameterB = tb; }
			}
			return true;
		}

		/// <summary>
		/// Fillet of the given radius between the straight pieces of two curves at the base parameters
		/// (on the side of the base points); other curves are kernel work, not done here (false).
		/// </summary>
		public static bool GetFilletPoints(Curve curve0, Curve curve1, double radius, double t0Base, double t1Base, out double t0, out double t1, out Plane filletPlane)
		{
			t0 = t1 = RhinoMath.UnsetValue;
			filletPlane = Plane.Unset;
			Line l0, l1;
			if (curve0 == null || curve1 == null || !(radius > 0) || !LinearPieceAt(curve0, t0Base, out l0) || !LinearPieceAt(curve1, t1Base, out l1)) return false;
			double a, b;
			if (!Intersect.Intersection.LineLine(l0, l1, out a, out b)) return false;
			var x = l0.PointAt(a);
			if (x.DistanceTo(l1.PointAt(b)) > RhinoMath.SqrtEpsilon * Math.Max(1, x.DistanceTo(Point3d.Origin))) return false;
			var u0 = Side(l0, curve0.PointAt(t0Base), x);
			var u1 = Side(l1, curve1.PointAt(t1Base), x);
			double half = 0.5 * Vector3d.VectorAngle(u0, u1);
			if (!(half > RhinoMath.ZeroTolerance) || half >= Math.PI / 2 - RhinoMath.ZeroTolerance) return false;
			var bis = u0 + u1; bis.Unitize();
			var c = x + bis * (radius / Math.Sin(half));
			var p0 = x + u0 * (radius / Math.Tan(half));
			var p1 = x + u1 * (radius / Math.Tan(half));
			if (!curve0.ClosestPoint(p0, out t0) || !curve1.ClosestPoint(p1, out t1)) return false;
			filletPlane = new Plane(c, p0 - c, p1 - c);
			return true;
		}

		/// <summary>The straight piece of a curve at parameter t (the whole curve when linear, else a polyline segment).</summary>
		static bool LinearPieceAt(Curve c, double t, out Line line)
		{
			line = Line.Unset;
			if (c.IsLinear(RhinoMath.SqrtEpsilon)) { line = new Line(c.PointAtStart, c.PointAtEnd); return true; }
			Polyline pl;
			if (!c.TryGetPolyline(out pl) || pl.Count < 2) return false;
			line = pl.SegmentAt(Math.Min((int)Math.Floor(pl.ClosestParameter(c.PointAt(t))), pl.Count - 2));
			return true;
		}

		/// <summary>Unit direction from the corner x along the line towards the base point (or its far end).</summary>
		static Vector3d Side(Line l, Point3d basePoint, Point3d x)
		{
			var u = basePoint - x;
			if (u.Length <= RhinoMath.SqrtEpsilon) u = (l.From.DistanceTo(x) > l.To.DistanceTo(x) ? l.From : l.To) - x;
			var d = l.UnitTangent;
			return u * d >= 0 ? d : -d;
		}

		/// <summary>Curve booleans: kernel work, not done here (null).</summary>
		public static Curve[] CreateBooleanUnion(IEnumerable<Curve> curves) { return null; }
		public static Curve[] CreateBooleanUnion(IEnumerable<Curve> curves, double tolerance) { return null; }
		public static Curve[] CreateBooleanDifference(Curve curveA, Curve curveB) { return null; }
		public static Curve[] CreateBooleanDifference(Curve curveA, Curve curveB, double tolerance) { return null; }
		public static Curve[] CreateBooleanIntersection(Curve curveA, Curve curveB) { return null; }
		public static Curve[] CreateBooleanIntersection(Curve curveA, Curve curveB, double tolerance) { return null; }
	}

	public enum RegionContainment { Disjoint = 0, MutualIntersection = 1, AInsideB = 2, BInsideA = 3 }

	/// <summary>Part of another curve, in the other curve's parameters (used to trim curves without a closed form).</summary>
	[Serializable]
	class SubCurve : Curve
	{
		Curve m_curve;
		Interval m_sub;
		public SubCurve(Curve curve, double t0, double t1) { m_curve = curve.DuplicateCurve(); m_sub = new Interval(t0, t1); m_domain = m_sub; }
		double Map(double t) { return m_sub.ParameterAt(m_domain.NormalizedParameterAt(t)); }
		public override Point3d PointAt(double t) { return m_curve.PointAt(Map(t)); }
		public override int Degree { get { return m_curve.Degree; } }
		public override GeometryBase Duplicate() { var c = (SubCurve)base.Duplicate(); c.m_curve = m_curve.DuplicateCurve(); return c; }
		public override bool Transform(Transform xform) { return m_curve.Transform(xform); }
		public override bool Reverse()
		{
			if (!m_curve.Reverse()) return false;
			var d = m_curve.Domain;
			m_sub = new Interval(d.T0 + d.T1 - m_sub.T1, d.T0 + d.T1 - m_sub.T0);
			return true;
		}
	}
}
