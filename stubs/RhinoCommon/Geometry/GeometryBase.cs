// Stand-in for the host API (Rhino.Geometry.GeometryBase and small shared types), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Rhino.Runtime
{
	public partial class CommonObject : IDisposable
	{
		/// <summary>
		/// Every object reports valid in this stub, whereas RhinoCommon checks the underlying
		/// geometry.
		/// </summary>
		public virtual bool IsValid { get { return true; } }
		/// <summary>
		/// Dispose does nothing in this stub, whereas RhinoCommon releases the native object behind
		/// the wrapper.
		/// </summary>
		public void Dispose() { }
	}
}

namespace Rhino.Geometry
{
	[Serializable]
	public partial class GeometryBase : Rhino.Runtime.CommonObject
	{
		Dictionary<string, string> m_userStrings = new Dictionary<string, string>();

		public virtual Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.None; } }
		/// <summary>
		/// Every object reports deformable and MakeDeformable changes nothing in this stub, whereas
		/// RhinoCommon can report false for some types and may convert them in MakeDeformable.
		/// </summary>
		public bool IsDeformable { get { return true; } }
		public bool MakeDeformable() { return true; }

		/// <summary>Copy of this object, user strings included.</summary>
		public virtual GeometryBase Duplicate()
		{
			var g = (GeometryBase)MemberwiseClone();
			g.m_userStrings = new Dictionary<string, string>(m_userStrings);
			return g;
		}

		/// <summary>
		/// The base returns false and leaves the object as it is, so Translate, Scale and Rotate do
		/// nothing for types that do not override it, unlike RhinoCommon, which transforms every
		/// geometry type.
		/// </summary>
		public virtual bool Transform(Transform xform) { return false; }
		public bool Translate(Vector3d translationVector) { return Transform(Geometry.Transform.Translation(translationVector)); }
		public bool Translate(double x, double y, double z) { return Transform(Geometry.Transform.Translation(x, y, z)); }
		public bool Scale(double scaleFactor) { return Transform(Geometry.Transform.Scale(Point3d.Origin, scaleFactor)); }
		public bool Rotate(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter) { return Transform(Geometry.Transform.Rotation(angleRadians, rotationAxis, rotationCenter)); }

		/// <summary>
		/// The base returns an empty box, unlike RhinoCommon, which computes bounds for every
		/// geometry type.
		/// </summary>
		public virtual BoundingBox GetBoundingBox(bool accurate) { return BoundingBox.Empty; }
		public BoundingBox GetBoundingBox(Transform xform)
		{
			var g = Duplicate();
			g.Transform(xform);
			return g.GetBoundingBox(true);
		}
		public BoundingBox GetBoundingBox(Plane plane)
		{
			return GetBoundingBox(Geometry.Transform.ChangeBasis(Plane.WorldXY, plane));
		}
		public BoundingBox GetBoundingBox(Plane plane, out Box worldBox)
		{
			var bb = GetBoundingBox(plane);
			worldBox = new Box(plane, new Interval(bb.Min.X, bb.Max.X), new Interval(bb.Min.Y, bb.Max.Y), new Interval(bb.Min.Z, bb.Max.Z));
			return bb;
		}

		public bool SetUserString(string key, string value)
		{
			if (key == null) return false;
			if (value == null) m_userStrings.Remove(key);
			else m_userStrings[key] = value;
			return true;
		}
		public string GetUserString(string key) { string v; return key != null && m_userStrings.TryGetValue(key, out v) ? v : null; }
		public NameValueCollection GetUserStrings()
		{
			var c = new NameValueCollection();
			foreach (var kv in m_userStrings) c.Add(kv.Key, kv.Value);
			return c;
		}
	}

	public enum PointContainment { Unset, Inside, Outside, Coincident }
	public enum CurveEnd { None = 0, Start = 1, End = 2, Both = 3 }
	public enum CurveExtensionStyle { Line = 0, Arc = 1, Smooth = 2 }
	public enum CurveOffsetCornerStyle { None = 0, Sharp = 1, Round = 2, Smooth = 3, Chamfer = 4 }
	public enum CurveKnotStyle { Uniform = 0, Chord = 1, ChordSquareRoot = 2, UniformPeriodic = 3, ChordPeriodic = 4, ChordSquareRootPeriodic = 5 }
	public enum CurveOrientation { Undefined = 0, Clockwise = -1, CounterClockwise = 1 }
	[Flags]
	public enum CurveSimplifyOptions { None = 0, SplitAtFullyMultipleKnots = 1, RebuildLines = 2, RebuildArcs = 4, RebuildRationals = 8, AdjustG1 = 16, Merge = 32, All = 63 }
	public enum Continuity { None = 0, C0_continuous = 1, C1_continuous = 2, C2_continuous = 3, G1_continuous = 4, G2_continuous = 5, C0_locus_continuous = 11, C1_locus_continuous = 12, C2_locus_continuous = 13, G1_locus_continuous = 14, G2_locus_continuous = 15, Cinfinity_continuous = 6, Gsmooth_continuous = 7 }
	public enum LoftType { Normal = 0, Loose = 1, Tight = 2, Straight = 3, Developable = 4, Uniform = 5 }
	public enum BrepSolidOrientation { None = 0, Outward = 1, Inward = -1, Unknown = 2 }
	public enum ComponentIndexType { InvalidType = 0, BrepVertex = 1, BrepEdge = 2, BrepFace = 3, BrepTrim = 4, BrepLoop = 5, MeshVertex = 11, MeshTopologyVertex = 12, MeshTopologyEdge = 13, MeshFace = 14, PolycurveSegment = 31, NoType = 0xFFFFFFF }

	[Serializable]
	public partial struct ComponentIndex
	{
		public ComponentIndexType ComponentIndexType;
		public int Index;
		public ComponentIndex(ComponentIndexType type, int index) { ComponentIndexType = type; Index = index; }
		public static ComponentIndex Unset { get { return new ComponentIndex(ComponentIndexType.InvalidType, -1); } }
	}

	[Serializable]
	public partial struct ControlPoint
	{
		Point4d m_vertex;
		public ControlPoint(Point3d pt) { m_vertex = new Point4d(pt.X, pt.Y, pt.Z, 1.0); }
		public ControlPoint(Point3d pt, double weight) { m_vertex = new Point4d(pt.X * weight, pt.Y * weight, pt.Z * weight, weight); }
		public ControlPoint(double x, double y, double z) : this(new Point3d(x, y, z)) { }
		public ControlPoint(double x, double y, double z, double weight) : this(new Point3d(x, y, z), weight) { }
		public ControlPoint(Point4d pt) { m_vertex = pt; }
		public static ControlPoint Unset { get { return new ControlPoint(Point4d.Unset); } }
		/// <summary>Euclidean location (homogeneous coordinates divided by the weight).</summary>
		public Point3d Location
		{
			get { double w = m_vertex.W != 0 ? m_vertex.W : 1.0; return new Point3d(m_vertex.X / w, m_vertex.Y / w, m_vertex.Z / w); }
			set { double w = m_vertex.W; m_vertex = new Point4d(value.X * w, value.Y * w, value.Z * w, w); }
		}
		public double Weight
		{
			get { return m_vertex.W; }
			set { var p = Location; m_vertex = new Point4d(p.X * value, p.Y * value, p.Z * value, value); }
		}
		internal Point4d Homogeneous { get { return m_vertex; } }
	}

	/// <summary>A point object.</summary>
	[Serializable]
	public partial class Point : GeometryBase
	{
		public Point(Point3d location) { Location = location; }
		public Point3d Location { get; set; }
		public override Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.Point; } }
		public override bool Transform(Transform xform) { var p = Location; p.Transform(xform); Location = p; return true; }
		public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(Location, Location); }
	}

	[Serializable]
	public partial class TextDot : GeometryBase
	{
		public TextDot(string text, Point3d location) { Text = text; Point = location; }
		public string Text { get; set; }
		public Point3d Point { get; set; }
		public override Rhino.DocObjects.ObjectType ObjectType { get { return Rhino.DocObjects.ObjectType.TextDot; } }
		public override bool Transform(Transform xform) { var p = Point; p.Transform(xform); Point = p; return true; }
		public override BoundingBox GetBoundingBox(bool accurate) { return new BoundingBox(Point, Point); }
	}

	/// <summary>A space morph (not used for evaluation here).</summary>
	public abstract partial class SpaceMorph
	{
		public abstract Point3d MorphPoint(Point3d point);
		/// <summary>
		/// Morph ignores its argument and always returns false in this stub, whereas RhinoCommon
		/// moves the geometry through MorphPoint and returns true on success.
		/// </summary>
		public bool Morph(GeometryBase geometry) { return false; }
	}
}
