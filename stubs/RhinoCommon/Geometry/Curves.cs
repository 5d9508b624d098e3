// Stand-in for the host API (Rhino.Geometry line, polyline, arc and poly curves), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
	[Serializable]
	public partial class LineCurve : Curve
	{
		Line m_line;

		public LineCurve() : this(new Line(Point3d.Origin, new Point3d(1, 0, 0))) { }
		public LineCurve(Line line) { m_line = line; m_domain = new Interval(0, line.Length); if (m_domain.Length == 0) m_domain = new Interval(0, 1); }
		public LineCurve(Point3d from, Point3d to) : this(new Line(from, to)) { }
		public LineCurve(Point2d from, Point2d to) : this(new Line(new Point3d(from.X, from.Y, 0), new Point3d(to.X, to.Y, 0))) { }
		public LineCurve(Line line, double t0, double t1) { m_line = line; m_domain = new Interval(t0, t1); }
		public LineCurve(LineCurve other) { m_line = other.m_line; m_domain = other.m_domain; }

		public Line Line { get { return m_line; } set { m_line = value; } }
		public override int SpanCount { get { return 1; } }
		public override Point3d PointAt(double t) { return m_line.PointAt(m_domain.NormalizedParameterAt(t)); }
		public override Vector3d TangentAt(double t) { return m_line.UnitTangent; }
		public override double GetLength() { return m_line.Length; }
		public override bool IsClosed { get { return false; } }
		public override bool IsLinear(double tolerance) { return m_line.Length > tolerance; }
		internal override IEnumerable<double> SampleParameters() { yield return m_domain.T0; yield return m_domain.T1; }
		public override bool LengthParameter(double segmentLength, out double t) { t = m_domain.ParameterAt(segmentLength / m_line.Length); return segmentLength >= 0 && segmentLength <= m_line.Length + RhinoMath.SqrtEpsilon; }
		public override bool ClosestPoint(Point3d testPoint, out double t) { t = m_domain.ParameterAt(RhinoMath.Clamp(m_line.ClosestParameter(testPoint), 0, 1)); return true; }
		public override bool Transform(Transform xform) { return m_line.Transform(xform); }
		/// <summary>
		/// Only the line is flipped and the domain is kept. RhinoCommon's Reverse also changes the
		/// domain from [a,b] to [-b,-a].
		/// </summary>
		public override bool Reverse() { m_line.Flip(); return true; }
		public override bool SetStartPoint(Point3d point) { m_line.From = point; return true; }
		public override bool SetEndPoint(Point3d point) { m_line.To = point; return true; }
		public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(new[] { m_line.From, m_line.To }); return true; }
		public override bool TryGetArc(out Arc arc, double tolerance) { arc = Arc.Unset; return false; }
		public override BoundingBox GetBoundingBox(bool accurate) { return m_line.BoundingBox; }
		public override NurbsCurve ToNurbsCurve() { return NurbsCurve.CreateFromPolyline(new[] { m_line.From, m_line.To }, m_domain); }
		protected override Curve TrimIncreasing(double t0, double t1) { return new LineCurve(new Line(PointAt(t0), PointAt(t1)), t0, t1); }
		internal override Curve OffsetShape(Point3d directionPoint, Vector3d normal, double distance)
		{
			var d = Vector3d.CrossProduct(normal, m_line.UnitTangent);
			if (!d.Unitize()) return null;
			if ((directionPoint - m_line.From) * d < 0) d = -d;
			var l = m_line;
			l.Transform(Geometry.Transform.Translation(d * distance));
			return new LineCurve(l, m_domain.T0, m_domain.T1);
		}

		internal override Curve ExtendShape(CurveEnd side, double length, CurveExtensionStyle style)
		{
			var l = m_line;
			l.Extend(side != CurveEnd.End ? length : 0, side != CurveEnd.Start ? length : 0);
			return new LineCurve(l);
		}
	}

	[Serializable]
	public partial class PolylineCurve : Curve
	{
		Polyline m_points;
		double[] m_t;

		public PolylineCurve() { m_points = new Polyline(); m_t = new double[0]; m_domain = new Interval(0, 0); }
		public PolylineCurve(IEnumerable<Point3d> points)
		{
			m_points = new Polyline(points);
			m_t = Enumerable.Range(0, m_points.Count).Select(i => (double)i).ToArray();
			m_domain = new Interval(0, Math.Max(0, m_points.Count - 1));
		}
		public PolylineCurve(PolylineCurve other) : this(other.m_points) { m_t = (double[])other.m_t.Clone(); m_domain = other.m_domain; }

		public int PointCount { get { return m_points.Count; } }
		public Point3d Point(int index) { return m_points[index]; }
		public void SetPoint(int index, Point3d point) { m_points[index] = point; }
		public double Parameter(int index) { return m_t[index]; }
		public Polyline ToPolyline() { return new Polyline(m_points); }
		public override int SpanCount { get { return m_points.SegmentCount; } }
		public override bool IsValid { get { return m_points.Count >= 2; } }
		public override bool IsClosed { get { return m_points.Count >= 4 && m_points[0].DistanceTo(m_points[m_points.Count - 1]) <= RhinoMath.ZeroTolerance; } }

		public override Interval Domain
		{
			get { return m_domain; }
			set
			{
				var old = m_domain;
				for (int i = 0; i < m_t.Length; i++) m_t[i] = value.ParameterAt(old.NormalizedParameterAt(m_t[i]));
				m_domain = value;
			}
		}

		int Segment(double t)
		{
			int i = 0;
			while (i < m_t.Length - 2 && t > m_t[i + 1]) i++;
			return i;
		}

		public override Point3d PointAt(double t)
		{
			if (m_points.Count == 0) return Point3d.Unset;
			if (m_points.Count == 1) return m_points[0];
			int i = Segment(t);
			double s = (t - m_t[i]) / (m_t[i + 1] - m_t[i]);
			return m_points[i] + (m_points[i + 1] - m_points[i]) * s;
		}

		public override Vector3d TangentAt(double t)
		{
			if (m_points.Count < 2) return Vector3d.Unset;
			int i = Segment(t);
			var v = m_points[i + 1] - m_points[i];
			v.Unitize();
			return v;
		}

		internal override IEnumerable<double> SampleParameters() { return m_t; }
		public override double GetLength() { return m_points.Length; }

		public override bool LengthParameter(double segmentLength, out double t)
		{
			t = m_domain.T0;
			double acc = 0;
			for (int i = 1; i < m_points.Count; i++)
			{
				double l = m_points[i - 1].DistanceTo(m_points[i]);
				if (acc + l >= segmentLength)
				{
					t = m_t[i - 1] + (m_t[i] - m_t[i - 1]) * (l > 0 ? (segmentLength - acc) / l : 0);
					return segmentLength >= 0;
				}
				acc += l;
			}
			t = m_domain.T1;
			return segmentLength <= acc + RhinoMath.SqrtEpsilon;
		}

		public override bool ClosestPoint(Point3d testPoint, out double t)
		{
			t = m_domain.T0;
			if (m_points.Count < 2) return m_points.Count == 1;
			double s = m_points.ClosestParameter(testPoint);
			int i = Math.Min((int)Math.Floor(s), m_points.Count - 2);
			t = m_t[i] + (m_t[i + 1] - m_t[i]) * (s - i);
			return true;
		}

		public override bool Transform(Transform xform) { m_points.Transform(xform); return true; }
		/// <summary>
		/// Reversal here maps each vertex parameter x to T0 + T1 - x, so the domain stays as it
		/// was. RhinoCommon instead changes the domain from [a,b] to [-b,-a].
		/// </summary>
		public override bool Reverse()
		{
			m_points.Reverse();
			var t = m_t.Select(x => m_domain.T0 + m_domain.T1 - x).Reverse().ToArray();
			m_t = t;
			return true;
		}
		public override bool SetStartPoint(Point3d point) { if (m_points.Count == 0) return false; m_points[0] = point; return true; }
		public override bool SetEndPoint(Point3d point) { if (m_points.Count == 0) return false; m_points[m_points.Count - 1] = point; return true; }
		public override bool TryGetPolyline(out Polyline polyline) { polyline = new Polyline(m_points); return true; }
		public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(m_points); }
		public override GeometryBase Duplicate() { var c = (PolylineCurve)base.Duplicate(); c.m_points = new Polyline(m_points); c.m_t = (double[])m_t.Clone(); return c; }
		public override NurbsCurve ToNurbsCurve() { return NurbsCurve.CreateFromPolyline(m_points, m_domain, m_t); }

		public override bool GetNextDiscontinuity(Continuity continuityType, double t0, double t1, out double t)
		{
			t = RhinoMath.UnsetValue;
			for (int i = 1; i < m_points.Count - 1; i++)
			{
				if (m_t[i] <= t0 || m_t[i] > t1) continue;
				if (continuityType == Continuity.C0_continuous) continue;
				var a = m_points[i] - m_points[i - 1]; var b = m_points[i + 1] - m_points[i];
				if (a.IsParallelTo(b, 1e-8) != 1) { t = m_t[i]; return true; }
			}
			return false;
		}

		protected override Curve TrimIncreasing(double t0, double t1)
		{
			var pts = new List<Point3d> { PointAt(t0) };
			var ts = new List<double> { t0 };
			for (int i = 0; i < m_t.Length; i++) if (m_t[i] > t0 && m_t[i] < t1) { pts.Add(m_points[i]); ts.Add(m_t[i]); }
			pts.Add(PointAt(t1)); ts.Add(t1);
			var c = new PolylineCurve(pts);
			c.m_t = ts.ToArray(); c.m_domain = new Interval(t0, t1);
			return c;
		}

		/// <summary>Moves the start of a closed polyline to the vertex at t.</summary>
		public override bool ChangeClosedCurveSeam(double t)
		{
			if (!IsClosed) return false;
			int k = Array.IndexOf(m_t, t);
			// A t that does not exactly equal a stored vertex parameter gives false in this stub.
			// RhinoCommon accepts any parameter inside the domain for a polyline seam and adds a
			// vertex there.
			if (k < 0) return false;
			if (k == 0 || k == m_t.Length - 1) return true;
			var pts = new List<Point3d>();
			for (int i = 0; i < m_points.Count - 1; i++) pts.Add(m_points[(k + i) % (m_points.Count - 1)]);
			pts.Add(pts[0]);
			m_points = new Polyline(pts);
			return true;
		}
	}

	[Serializable]
	public partial class ArcCurve : Curve
	{
		Arc m_arc;

		public ArcCurve() : this(new Arc(Plane.WorldXY, 1.0, 2 * Math.PI)) { }
		public ArcCurve(Arc arc) { m_arc = arc; m_domain = arc.AngleDomain; }
		public ArcCurve(Arc arc, double t0, double t1) { m_arc = arc; m_domain = new Interval(t0, t1); }
		public ArcCurve(Circle circle) : this(new Arc(circle, 2 * Math.PI)) { }
		public ArcCurve(Circle circle, double t0, double t1) : this(new Arc(circle, 2 * Math.PI), t0, t1) { }
		public ArcCurve(ArcCurve other) { m_arc = other.m_arc; m_domain = other.m_domain; }

		public Arc Arc { get { return m_arc; } }
		public double Radius { get { return m_arc.Radius; } }
		public override int Degree { get { return 2; } }
		public override bool IsClosed { get { return m_arc.IsCircle; } }
		double Angle(double t) { return m_arc.AngleDomain.ParameterAt(m_domain.NormalizedParameterAt(t)); }
		double Param(double a) { return m_domain.ParameterAt(m_arc.AngleDomain.NormalizedParameterAt(a)); }
		public override Point3d PointAt(double t) { return m_arc.PointAt(Angle(t)); }
		public override Vector3d TangentAt(double t) { return m_arc.TangentAt(Angle(t)); }
		public override double GetLength() { return m_arc.Length; }
		protected override int SampleCount { get { return 64; } }
		public override bool LengthParameter(double segmentLength, out double t) { t = m_domain.ParameterAt(segmentLength / m_arc.Length); return segmentLength >= 0 && segmentLength <= m_arc.Length + RhinoMath.SqrtEpsilon; }
		public override bool ClosestPoint(Point3d testPoint, out double t) { t = Param(m_arc.ClosestParameter(testPoint)); return true; }
		public override bool Transform(Transform xform) { return m_arc.Transform(xform); }
		/// <summary>
		/// Only the arc is reversed and the curve domain is kept. RhinoCommon's ArcCurve.Reverse
		/// also changes the domain from [a,b] to [-b,-a].
		/// </summary>
		public override bool Reverse() { m_arc.Reverse(); return true; }
		public override bool TryGetArc(out Arc arc, double tolerance) { arc = m_arc; return true; }
		public override bool TryGetPlane(out Plane plane, double tolerance) { plane = m_arc.Plane; return true; }
		public override bool IsLinear(double tolerance) { return false; }
		public override BoundingBox GetBoundingBox(bool accurate) { return m_arc.BoundingBox(); }
		public override NurbsCurve ToNurbsCurve() { var n = m_arc.ToNurbsCurve(); n.Domain = m_domain; return n; }
		protected override Curve TrimIncreasing(double t0, double t1)
		{
			var a = m_arc;
			a.AngleDomain = new Interval(Angle(t0), Angle(t1));
			return new ArcCurve(a, t0, t1);
		}
		/// <summary>Concentric arc: larger when the direction point lies outside the circle.</summary>
		internal override Curve OffsetShape(Point3d directionPoint, Vector3d normal, double distance)
		{
			if (m_arc.Plane.ZAxis.IsParallelTo(normal) == 0) return null;
			double r = m_arc.Center.DistanceTo(m_arc.Plane.ClosestPoint(directionPoint)) > m_arc.Radius ? m_arc.Radius + distance : m_arc.Radius - distance;
			if (!(r > 0)) return null;
			var a = m_arc;
			a.Radius = r;
			return new ArcCurve(a, m_domain.T0, m_domain.T1);
		}

		internal override Curve ExtendShape(CurveEnd side, double length, CurveExtensionStyle style)
		{
			if (style == CurveExtensionStyle.Line) return null;
			double da = length / m_arc.Radius;
			var a = m_arc;
			var d = a.AngleDomain;
			a.AngleDomain = new Interval(d.T0 - (side != CurveEnd.End ? da : 0), d.T1 + (side != CurveEnd.Start ? da : 0));
			if (a.Angle > 2 * Math.PI) return null;
			return new ArcCurve(a);
		}
	}

	[Serializable]
	public partial class PolyCurve : Curve
	{
		List<Curve> m_segments = new List<Curve>();
		List<double> m_t = new List<double> { 0.0 };

		public PolyCurve() { m_domain = new Interval(0, 0); }

		public int SegmentCount { get { return m_segments.Count; } }
		public Curve SegmentCurve(int index) { return index >= 0 && index < m_segments.Count ? m_segments[index] : null; }
		public Interval SegmentDomain(int segmentIndex) { return new Interval(m_t[segmentIndex], m_t[segmentIndex + 1]); }
		public bool IsNested { get { return m_segments.Any(s => s is PolyCurve); } }
		public override int SpanCount { get { return m_segments.Sum(s => s.SpanCount); } }
		public override int Degree { get { return m_segments.Count == 0 ? 0 : m_segments.Max(s => s.Degree); } }
		public override bool IsValid { get { return m_segments.Count > 0 && m_segments.All(s => s.IsValid); } }

		public override Interval Domain
		{
			get { return m_domain; }
			set
			{
				var old = m_domain;
				for (int i = 0; i < m_t.Count; i++) m_t[i] = value.ParameterAt(old.NormalizedParameterAt(m_t[i]));
				m_domain = value;
			}
		}

		/// <summary>Appends a copy of the curve; its parameter span follows the last one's.</summary>
		public bool Append(Curve curve)
		{
			// This stub rejects only null, then adds the copy unchanged. RhinoCommon's Append
			// fails when the poly curve is already closed, or when segments exist and the new
			// curve is closed. It also moves the new segment's start onto the current end point.
			if (curve == null) return false;
			var c = curve.DuplicateCurve();
			m_segments.Add(c);
			double len = Math.Abs(c.Domain.Length);
			if (len == 0) len = 1;
			if (m_segments.Count == 1) { m_t[0] = c.Domain.T0; m_t.Add(c.Domain.T0 + len); }
			else m_t.Add(m_t[m_t.Count - 1] + len);
			m_domain = new Interval(m_t[0], m_t[m_t.Count - 1]);
			return true;
		}
		public bool Append(Line line) { return Append(new LineCurve(line)); }
		public bool Append(Arc arc) { return Append(new ArcCurve(arc)); }

		public PolyCurve DuplicatePolyCurve() { return (PolyCurve)Duplicate(); }
		public override GeometryBase Duplicate()
		{
			var c = (PolyCurve)base.Duplicate();
			c.m_segments = m_segments.Select(s => s.DuplicateCurve()).ToList();
			c.m_t = new List<double>(m_t);
			return c;
		}

		/// <summary>The segments, nested poly curves opened up.</summary>
		public Curve[] Explode()
		{
			// Nested poly curves are opened up recursively here. RhinoCommon's Explode keeps a
			// nested poly curve as a single segment and leaves flattening to RemoveNesting.
			var r = new List<Curve>();
			foreach (var s in m_segments)
			{
				var p = s as PolyCurve;
				if (p != null) r.AddRange(p.Explode()); else r.Add(s.DuplicateCurve());
			}
			return r.ToArray();
		}

		public bool RemoveNesting()
		{
			if (!IsNested) return false;
			var d = m_domain;
			var segs = Explode();
			m_segments.Clear(); m_t = new List<double> { 0.0 };
			foreach (var s in segs) Append(s);
			Domain = d;
			return true;
		}

		int Segment(double t)
		{
			int i = 0;
			while (i < m_segments.Count - 1 && t > m_t[i + 1]) i++;
			return i;
		}

		double Local(int i, double t)
		{
			var d = m_segments[i].Domain;
			return d.ParameterAt((t - m_t[i]) / (m_t[i + 1] - m_t[i]));
		}

		double Global(int i, double s) { return m_t[i] + (m_t[i + 1] - m_t[i]) * m_segments[i].Domain.NormalizedParameterAt(s); }

		public override Point3d PointAt(double t)
		{
			if (m_segments.Count == 0) return Point3d.Unset;
			int i = Segment(t);
			return m_segments[i].PointAt(Local(i, t));
		}

		public override Vector3d TangentAt(double t)
		{
			if (m_segments.Count == 0) return Vector3d.Unset;
			int i = Segment(t);
			return m_segments[i].TangentAt(Local(i, t));
		}

		internal override IEnumerable<double> SampleParameters()
		{
			for (int i = 0; i < m_segments.Count; i++)
			{
				bool first = true;
				foreach (var s in m_segments[i].SampleParameters())
				{
					if (!first || i == 0) yield return Global(i, s);
					first = false;
				}
			}
		}

		public override double GetLength() { return m_segments.Sum(s => s.GetLength()); }

		public override bool LengthParameter(double segmentLength, out double t)
		{
			t = m_domain.T0;
			double acc = 0;
			for (int i = 0; i < m_segments.Count; i++)
			{
				double l = m_segments[i].GetLength();
				if (acc + l >= segmentLength || i == m_segments.Count - 1)
				{
					double s;
					bool ok = m_segments[i].LengthParameter(segmentLength - acc, out s);
					t = Global(i, s);
					return ok;
				}
				acc += l;
			}
			return false;
		}

		public override bool ClosestPoint(Point3d testPoint, out double t)
		{
			t = m_domain.T0;
			double best = double.MaxValue;
			for (int i = 0; i < m_segments.Count; i++)
			{
				double s;
				if (!m_segments[i].ClosestPoint(testPoint, out s)) continue;
				double d = m_segments[i].PointAt(s).DistanceTo(testPoint);
				if (d < best) { best = d; t = Global(i, s); }
			}
			return m_segments.Count > 0;
		}

		public override bool Transform(Transform xform)
		{
			foreach (var s in m_segments) s.Transform(xform);
			return true;
		}

		public override bool Reverse()
		{
			// The rebuilt parameters start again at the old T0, so the domain is unchanged.
			// RhinoCommon's Reverse changes it from [a,b] to [-b,-a].
			var d = m_domain;
			var segs = m_segments.Select(s => { s.Reverse(); return s; }).Reverse().ToList();
			var lens = new List<double>();
			for (int i = m_t.Count - 1; i > 0; i--) lens.Add(m_t[i] - m_t[i - 1]);
			m_segments = segs;
			m_t = new List<double> { d.T0 };
			foreach (var l in lens) m_t.Add(m_t[m_t.Count - 1] + l);
			return true;
		}

		public override bool SetStartPoint(Point3d point) { return m_segments.Count > 0 && m_segments[0].SetStartPoint(point); }
		public override bool SetEndPoint(Point3d point) { return m_segments.Count > 0 && m_segments[m_segments.Count - 1].SetEndPoint(point); }

		public override bool TryGetPolyline(out Polyline polyline)
		{
			polyline = null;
			var pl = new Polyline();
			foreach (var s in Explode())
			{
				Polyline p;
				if (!s.TryGetPolyline(out p)) return false;
				for (int i = 0; i < p.Count; i++) if (pl.Count == 0 || i > 0) pl.Add(p[i]);
			}
			polyline = pl;
			return pl.Count >= 2;
		}

		public override BoundingBox GetBoundingBox(bool accurate)
		{
			var bb = BoundingBox.Empty;
			foreach (var s in m_segments) bb.Union(s.GetBoundingBox(accurate));
			return bb;
		}

		public override NurbsCurve ToNurbsCurve() { return NurbsCurve.CreateFromSamples(this); }

		public override bool GetNextDiscontinuity(Continuity continuityType, double t0, double t1, out double t)
		{
			t = RhinoMath.UnsetValue;
			for (int i = 0; i < m_segments.Count; i++)
			{
				double s;
				var seg = m_segments[i];
				var d = seg.Domain;
				double lt0 = Math.Max(d.T0, Math.Min(d.T1, Local(i, Math.Max(t0, m_t[i])))), lt1 = Local(i, Math.Min(t1, m_t[i + 1]));
				if (m_t[i + 1] > t0 && seg.GetNextDiscontinuity(continuityType, lt0, lt1, out s))
				{
					double g = Global(i, s);
					if (g > t0 && g <= t1) { t = g; return true; }
				}
				if (i == m_segments.Count - 1) break;
				double j = m_t[i + 1];
				if (j <= t0 || j > t1) continue;
				var a = seg.PointAtEnd; var b = m_segments[i + 1].PointAtStart;
				bool kink = a.DistanceTo(b) > RhinoMath.ZeroTolerance;
				if (!kink && continuityType != Continuity.C0_continuous) kink = seg.TangentAtEnd.IsParallelTo(m_segments[i + 1].TangentAtStart, 1e-8) != 1;
				if (kink) { t = j; return true; }
			}
			return false;
		}

		protected override Curve TrimIncreasing(double t0, double t1)
		{
			var pc = new PolyCurve();
			for (int i = 0; i < m_segments.Count; i++)
			{
				double a = Math.Max(t0, m_t[i]), b = Math.Min(t1, m_t[i + 1]);
				if (b - a <= 0) continue;
				var s = m_segments[i].Trim(Local(i, a), Local(i, b));
				if (s == null) continue;
				pc.Append(s);
			}
			if (pc.SegmentCount == 0) return null;
			pc.Domain = new Interval(t0, t1);
			return pc;
		}
	}
}
