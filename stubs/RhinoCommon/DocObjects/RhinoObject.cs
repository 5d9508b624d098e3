// Stand-in for the host API (Rhino.DocObjects objects, ObjRef, ObjectType), written from the callers in this tree.
using System;
using Rhino.Geometry;

namespace Rhino.DocObjects
{
	[Flags]
	public enum ObjectType : uint
	{
		None = 0, Point = 1, PointSet = 2, Curve = 4, Surface = 8, Brep = 0x10, Mesh = 0x20, Light = 0x100,
		Annotation = 0x200, InstanceDefinition = 0x800, InstanceReference = 0x1000, TextDot = 0x2000, Grip = 0x4000,
		Detail = 0x8000, Hatch = 0x10000, MorphControl = 0x20000, SubD = 0x40000, BrepLoop = 0x80000,
		PolysrfFilter = 0x200000, EdgeFilter = 0x400000, PolyedgeFilter = 0x800000, MeshVertex = 0x01000000,
		MeshEdge = 0x02000000, MeshFace = 0x04000000, Cage = 0x08000000, Phantom = 0x10000000,
		ClipPlane = 0x20000000, Extrusion = 0x40000000, AnyObject = 0xFFFFFFFF
	}

	/// <summary>An object of the document: an id, attributes and the geometry it owns.</summary>
	public partial class RhinoObject
	{
		internal RhinoDoc m_doc;
		internal GeometryBase m_geometry;
		internal ObjectAttributes m_attributes;
		internal bool m_selected;

		internal RhinoObject(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes)
		{
			m_doc = doc;
			m_geometry = geometry;
			m_attributes = attributes;
		}

		public Guid Id { get { return m_attributes.ObjectId; } }
		public ObjectAttributes Attributes { get { return m_attributes; } set { Guid id = Id; m_attributes = value.Duplicate(); m_attributes.ObjectId = id; } }
		public GeometryBase Geometry { get { return m_geometry; } }
		public string Name { get { return m_attributes.Name; } }
		public bool IsHidden { get; internal set; }

		public ObjectType ObjectType { get { return this is InstanceObject ? ObjectType.InstanceReference : (m_geometry == null ? ObjectType.None : m_geometry.ObjectType); } }

		/// <summary>Selects or unselects; returns 1 when selected, 0 when not.</summary>
		public int Select(bool on)
		{
			// Rhino can also return 2 for an object selected persistently; this stub gives only 0
			// or 1.
			m_selected = on && !IsHidden;
			return m_selected ? 1 : 0;
		}

	}

	public partial class PointObject : RhinoObject
	{
		internal PointObject(RhinoDoc doc, Point geometry, ObjectAttributes attributes) : base(doc, geometry, attributes) { }
		public Point PointGeometry { get { return (Point)m_geometry; } }
	}

	public partial class InstanceObject : RhinoObject
	{
		/// <summary>
		/// Geometry stays null for block instances in this stub, unlike Rhino, where an instance
		/// object's Geometry is an InstanceReferenceGeometry. As a result, ObjectTable.Transform
		/// here returns Guid.Empty for them.
		/// </summary>
		internal InstanceObject(RhinoDoc doc, InstanceDefinition idef, Transform xform, ObjectAttributes attributes) : base(doc, null, attributes)
		{
			InstanceDefinition = idef;
			InstanceXform = xform;
		}
		public InstanceDefinition InstanceDefinition { get; private set; }
		public Transform InstanceXform { get; private set; }
	}

	/// <summary>A reference to a picked object.</summary>
	public partial class ObjRef
	{
		RhinoObject m_object;

		public ObjRef(RhinoObject rhinoObject) { m_object = rhinoObject; }
		public ObjRef(Guid id) { m_object = RhinoDoc.ActiveDoc.Objects.Find(id); }

		public Guid ObjectId { get { return m_object == null ? Guid.Empty : m_object.Id; } }
		public RhinoObject Object() { return m_object; }
		public GeometryBase Geometry() { return m_object == null ? null : m_object.Geometry; }
		public Brep Brep()
		{
			GeometryBase g = Geometry();
			if (g is Brep) return (Brep)g;
			if (g is Surface) return ((Surface)g).ToBrep();
			return null;
		}
		public Curve Curve() { return Geometry() as Curve; }
		public Point Point() { return Geometry() as Point; }
		/// <summary>Edges are not picked apart in the stand-in: the first edge of a picked Brep.</summary>
		public BrepEdge Edge()
		{
			Brep b = Brep();
			return b != null && b.Edges.Count > 0 ? b.Edges[0] : null;
		}
	}

	public partial class ObjectEnumeratorSettings
	{
		public ObjectEnumeratorSettings() { NormalObjects = true; ObjectTypeFilter = ObjectType.AnyObject; }
		public bool NormalObjects { get; set; }
		public ObjectType ObjectTypeFilter { get; set; }
	}
}
