// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Drawing;
using System.Globalization;
using Rhino.Display;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
	/// <summary>Reads points and lines written as text: "x,y,z" and "x,y,z>x,y,z".</summary>
	internal static class GH_GeometryText
	{
		internal static bool ToPoint(object source, out Point3d point)
		{
			point = Point3d.Unset;
			// Only the bare x,y,z form parses here. Grasshopper's braced form "{1, 2, 3}" splits
			// into "{1", " 2" and " 3}", and "{1" fails TryParse, so that text does not cast in
			// this stub, though Grasshopper's conversion reads it.
			string[] parts = (source as string ?? "").Split(',');
			double x, y, z;
			if (parts.Length != 3 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				|| !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)
				|| !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
				return false;
			point = new Point3d(x, y, z);
			return true;
		}

		internal static bool ToLine(object source, out Line line)
		{
			line = Line.Unset;
			string[] ends = (source as string ?? "").Split('>');
			Point3d a, b;
			if (ends.Length != 2 || !ToPoint(ends[0], out a) || !ToPoint(ends[1], out b))
				return false;
			line = new Line(a, b);
			return true;
		}

		/// <summary>
		/// The brep a box, a brep or a closed planar curve (its planar face) casts to, as the host casts
		/// them; null for anything else.
		/// </summary>
		internal static Brep ToBrep(object raw)
		{
			if (raw is Box)
				return ((Box)raw).ToBrep();
			if (raw is Brep)
				return (Brep)raw;
			Curve curve = raw as Curve;
			Brep[] planar = curve != null && curve.IsClosed ? Brep.CreatePlanarBreps(curve) : null;
			return planar == null ? null : planar[0];
		}

		/// <summary>The meshes of a brep's faces, joined; null when a face gives no mesh.</summary>
		internal static Mesh ToMesh(Brep brep)
		{
			if (brep == null)
				return null;
			Mesh mesh = new Mesh();
			foreach (Mesh face in Mesh.CreateFromBrep(brep))
			{
				if (face.Faces.Count == 0)
					return null;
				mesh.Append(face);
			}
			return mesh;
		}

		internal static string Format(Point3d p)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", p.X, p.Y, p.Z);
		}
	}

	public class GH_Point : GH_GeometricGoo<Point3d>
	{
		public GH_Point() : base(Point3d.Unset) { }
		public GH_Point(Point3d value) : base(value) { }

		public override bool IsValid => m_value.IsValid;
		public override string TypeName => "Point";
		/// <summary>
		/// Written here as x,y,z with invariant numbers and no spaces, as in "1,2,3". Grasshopper
		/// shows points in braces with spaces, as "{1, 2, 3}", so text made here does not match
		/// Grasshopper's.
		/// </summary>
		public override string ToString() => GH_GeometryText.Format(m_value);
		public override BoundingBox Boundingbox => new BoundingBox(m_value, m_value);
		public override BoundingBox GetBoundingBox(Transform xform) => new BoundingBox(xform * m_value, xform * m_value);
		public override IGH_GeometricGoo DuplicateGeometry() => new GH_Point(m_value);
		public override IGH_GeometricGoo Transform(Transform xform) => new GH_Point(xform * m_value);
		public override IGH_GeometricGoo Morph(SpaceMorph xmorph) => new GH_Point(xmorph.MorphPoint(m_value));

		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			if (raw is Plane)
				raw = ((Plane)raw).Origin;
			return base.CastFrom(raw) || GH_GeometryText.ToPoint(raw, out m_value);
		}
	}

	public class GH_Vector : GH_GeometricGoo<Vector3d>
	{
		public GH_Vector() : base(Vector3d.Zero) { }
		public GH_Vector(Vector3d value) : base(value) { }

		public override bool IsValid => m_value.IsValid;
		public override string TypeName => "Vector";
		public override string ToString() => GH_GeometryText.Format(new Point3d(m_value));
		public override BoundingBox Boundingbox => new BoundingBox(Point3d.Origin, new Point3d(m_value));
		public override BoundingBox GetBoundingBox(Transform xform) => Boundingbox;
		public override IGH_GeometricGoo DuplicateGeometry() => new GH_Vector(m_value);
		public override IGH_GeometricGoo Transform(Transform xform) => new GH_Vector(xform * m_value);
		public override IGH_GeometricGoo Morph(SpaceMorph xmorph) => DuplicateGeometry();

		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			Point3d p = raw is Point3d ? (Point3d)raw : Point3d.Unset;
			if (!(raw is Point3d) && !GH_GeometryText.ToPoint(raw, out p))
				return base.CastFrom(raw);
			m_value = new Vector3d(p);
			return true;
		}
	}

	public class GH_Plane : GH_GeometricGoo<Plane>
	{
		public GH_Plane() : base(Plane.WorldXY) { }
		public GH_Plane(Plane value) : base(value) { }

		public override bool IsValid => m_value.IsValid;
		public override string TypeName => "Plane";
		public override string ToString() => "O(" + GH_GeometryText.Format(m_value.Origin) + ") Z(" + GH_GeometryText.Format(new Point3d(m_value.ZAxis)) + ")";
		public override BoundingBox Boundingbox => new BoundingBox(m_value.Origin, m_value.Origin);
		public override BoundingBox GetBoundingBox(Transform xform) => new BoundingBox(xform * m_value.Origin, xform * m_value.Origin);
		public override IGH_GeometricGoo DuplicateGeometry() => new GH_Plane(m_value);
		public override IGH_GeometricGoo Morph(SpaceMorph xmorph) => DuplicateGeometry();

		public override IGH_GeometricGoo Transform(Transform xform)
		{
			Plane plane = m_value;
			plane.Transform(xform);
			return new GH_Plane(plane);
		}

		/// <summary>A point gives the world XY plane moved there.</summary>
		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			Point3d p = raw is Point3d ? (Point3d)raw : Point3d.Unset;
			if (!(raw is Point3d) && !GH_GeometryText.ToPoint(raw, out p))
				return base.CastFrom(raw);
			m_value = new Plane(p, Vector3d.XAxis, Vector3d.YAxis);
			return true;
		}

		/// <summary>Draws a plane preview; there is no viewport here, so nothing is drawn.</summary>
		public static void DrawPlane(DisplayPipeline pipeline, Plane plane, double size, int cells, Color edgeColour, Color xColour, Color yColour)
		{
		}
	}

	public class GH_Line : GH_GeometricGoo<Line>
	{
		public GH_Line() : base(Line.Unset) { }
		public GH_Line(Line value) : base(value) { }

		public override bool IsValid => m_value.IsValid;
		public override string TypeName => "Line";
		public override string ToString() => GH_GeometryText.Format(m_value.From) + ">" + GH_GeometryText.Format(m_value.To);
		public override BoundingBox Boundingbox => m_value.BoundingBox;
		public override BoundingBox GetBoundingBox(Transform xform) => ((GH_Line)Transform(xform)).Value.BoundingBox;
		public override IGH_GeometricGoo DuplicateGeometry() => new GH_Line(m_value);
		public override IGH_GeometricGoo Morph(SpaceMorph xmorph) => new GH_Line(new Line(xmorph.MorphPoint(m_value.From), xmorph.MorphPoint(m_value.To)));

		public override IGH_GeometricGoo Transform(Transform xform)
		{
			Line line = m_value;
			line.Transform(xform);
			return new GH_Line(line);
		}

		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			if (raw is LineCurve)
				raw = ((LineCurve)raw).Line;
			return base.CastFrom(raw) || GH_GeometryText.ToLine(raw, out m_value);
		}

		public override bool CastTo<Q>(ref Q target)
		{
			return base.CastTo(ref target) || GH_Raw.Assign(new GH_Curve(new LineCurve(m_value)), ref target) || GH_Raw.Assign<Q>(new LineCurve(m_value), ref target);
		}
	}

	public class GH_Box : GH_GeometricGoo<Box>
	{
		public GH_Box() : base(Box.Unset) { }
		public GH_Box(Box value) : base(value) { }
		public GH_Box(BoundingBox value) : base(new Box(value)) { }

		public override bool IsValid => m_value.IsValid;
		public override string TypeName => "Box";
		public override BoundingBox Boundingbox => m_value.BoundingBox;
		public override BoundingBox GetBoundingBox(Transform xform) => ((GH_Box)Transform(xform)).Value.BoundingBox;
		public override IGH_GeometricGoo DuplicateGeometry() => new GH_Box(m_value);
		public override IGH_GeometricGoo Morph(SpaceMorph xmorph) => DuplicateGeometry();

		public override IGH_GeometricGoo Transform(Transform xform)
		{
			Box box = m_value;
			box.Transform(xform);
			return new GH_Box(box);
		}

		/// <summary>A box also casts to its brep and to that brep's mesh.</summary>
		public override bool CastTo<Q>(ref Q target)
		{
			if (base.CastTo(ref target))
				return true;
			Brep brep = m_value.IsValid ? m_value.ToBrep() : null;
			if (brep == null)
				return false;
			if (GH_Raw.Assign(brep, ref target) || GH_Raw.Assign(new GH_Brep(brep), ref target))
				return true;
			Mesh mesh = GH_GeometryText.ToMesh(brep);
			return mesh != null && (GH_Raw.Assign(mesh, ref target) || GH_Raw.Assign(new GH_Mesh(mesh), ref target));
		}
	}

	public class GH_Transform : GH_Goo<Transform>
	{
		public GH_Transform() : base(Rhino.Geometry.Transform.Identity) { }
		public GH_Transform(Transform value) : base(value) { }

		public override bool IsValid => m_value.IsValid;
		public override string TypeName => "Transform";
		public override IGH_Goo Duplicate() => new GH_Transform(m_value);
	}

	/// <summary>Goo around geometry of a RhinoCommon class: duplicates, boxes and transforms go through it.</summary>
	public abstract class GH_GeometryBaseGoo<T> : GH_GeometricGoo<T> where T : GeometryBase
	{
		protected GH_GeometryBaseGoo() { }
		protected GH_GeometryBaseGoo(T value) : base(value) { }

		protected abstract GH_GeometryBaseGoo<T> Wrap(T value);

		public override bool IsValid => m_value != null && m_value.IsValid;
		/// <summary>
		/// Only the type name is shown in this stub. Grasshopper's text for curves, breps and
		/// meshes also describes the geometry, such as whether it is closed.
		/// </summary>
		public override string ToString() => m_value == null ? "Null " + TypeName : TypeName;
		public override BoundingBox Boundingbox => m_value == null ? BoundingBox.Empty : m_value.GetBoundingBox(true);
		public override BoundingBox GetBoundingBox(Transform xform) => m_value == null ? BoundingBox.Empty : m_value.GetBoundingBox(xform);
		public override IGH_GeometricGoo DuplicateGeometry() => Wrap(m_value == null ? null : (T)m_value.Duplicate());
		/// <summary>
		/// The space morph is ignored here and an unchanged copy is returned. Grasshopper's curve,
		/// brep and mesh goo apply the morph to the copy.
		/// </summary>
		public override IGH_GeometricGoo Morph(SpaceMorph xmorph) => DuplicateGeometry();

		public override IGH_GeometricGoo Transform(Transform xform)
		{
			T copy = m_value == null ? null : (T)m_value.Duplicate();
			if (copy != null)
				copy.Transform(xform);
			return Wrap(copy);
		}
	}

	public class GH_Curve : GH_GeometryBaseGoo<Curve>
	{
		public GH_Curve() { }
		public GH_Curve(Curve value) : base(value) { }

		public override string TypeName => "Curve";
		protected override GH_GeometryBaseGoo<Curve> Wrap(Curve value) => new GH_Curve(value);

		/// <summary>Lines, also as text, become line curves.</summary>
		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			Line line = raw is Line ? (Line)raw : Line.Unset;
			if (!(raw is Line) && !GH_GeometryText.ToLine(raw, out line))
				return base.CastFrom(raw);
			m_value = new LineCurve(line);
			return true;
		}
	}

	public class GH_Brep : GH_GeometryBaseGoo<Brep>
	{
		public GH_Brep() { }
		public GH_Brep(Brep value) : base(value) { }

		public override string TypeName => "Brep";
		protected override GH_GeometryBaseGoo<Brep> Wrap(Brep value) => new GH_Brep(value);

		/// <summary>Also takes a box and a closed planar curve (its planar face).</summary>
		public override bool CastFrom(object source)
		{
			Brep brep = GH_GeometryText.ToBrep(GH_Raw.Of(source));
			return brep != null && base.CastFrom(brep);
		}
	}

	public class GH_Surface : GH_GeometryBaseGoo<Surface>
	{
		public GH_Surface() { }
		public GH_Surface(Surface value) : base(value) { }

		public override string TypeName => "Surface";
		protected override GH_GeometryBaseGoo<Surface> Wrap(Surface value) => new GH_Surface(value);

		/// <summary>Also takes a closed planar curve: the face it bounds.</summary>
		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			if (raw is Curve)
			{
				Brep brep = GH_GeometryText.ToBrep(raw);
				raw = brep == null ? null : brep.Faces[0];
			}
			return base.CastFrom(raw);
		}
	}

	public class GH_Mesh : GH_GeometryBaseGoo<Mesh>
	{
		public GH_Mesh() { }
		public GH_Mesh(Mesh value) : base(value) { }

		public override string TypeName => "Mesh";
		protected override GH_GeometryBaseGoo<Mesh> Wrap(Mesh value) => new GH_Mesh(value);

		/// <summary>Also takes a box, a brep or a closed planar curve, meshed.</summary>
		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			if (!(raw is Mesh))
				raw = GH_GeometryText.ToMesh(GH_GeometryText.ToBrep(raw));
			return base.CastFrom(raw);
		}
	}
}
