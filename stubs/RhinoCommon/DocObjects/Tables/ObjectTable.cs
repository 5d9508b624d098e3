// Stand-in for the host API (Rhino.DocObjects.Tables.ObjectTable), written from the callers in this tree.
using System;
using System.Collections;
using System.Collections.Generic;
using Rhino.Geometry;

namespace Rhino.DocObjects.Tables
{
	/// <summary>The objects of a document, in the order they were added.</summary>
	public partial class ObjectTable : IEnumerable<RhinoObject>
	{
		readonly RhinoDoc m_doc;
		readonly List<RhinoObject> m_list = new List<RhinoObject>();

		internal ObjectTable(RhinoDoc doc) { m_doc = doc; }

		public int Count { get { return m_list.Count; } }

		public IEnumerator<RhinoObject> GetEnumerator() { return m_list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		/// <summary>Adds a copy of the geometry; returns the new object's id, or Guid.Empty.</summary>
		internal Guid AddObject(GeometryBase geometry, ObjectAttributes attributes)
		{
			if (geometry == null) return Guid.Empty;
			return Add(MakeObject(geometry.Duplicate(), attributes));
		}

		internal RhinoObject MakeObject(GeometryBase geometry, ObjectAttributes attributes)
		{
			ObjectAttributes a = attributes == null ? m_doc.CreateDefaultAttributes() : attributes.Duplicate();
			if (a.ObjectId == Guid.Empty || Find(a.ObjectId) != null) a.ObjectId = Guid.NewGuid();
			if (geometry is Point) return new PointObject(m_doc, (Point)geometry, a);
			// Only points get a subclass of their own in this stub. Any other geometry stays a
			// plain RhinoObject, while Rhino gives curves, Breps, meshes and other kinds their own
			// object subclasses.
			return new RhinoObject(m_doc, geometry, a);
		}

		internal void Clear() { m_list.Clear(); }

		internal Guid Add(RhinoObject obj)
		{
			m_list.Add(obj);
			return obj.Id;
		}

		public Guid AddPoint(Point3d point) { return AddPoint(point, null); }
		public Guid AddPoint(Point3d point, ObjectAttributes attributes) { return AddObject(new Point(point), attributes); }
		public Guid AddLine(Point3d from, Point3d to) { return AddLine(new Line(from, to), null); }
		public Guid AddLine(Line line) { return AddLine(line, null); }
		public Guid AddLine(Line line, ObjectAttributes attributes) { return AddObject(new LineCurve(line), attributes); }
		public Guid AddCurve(Curve curve) { return AddObject(curve, null); }
		public Guid AddCurve(Curve curve, ObjectAttributes attributes) { return AddObject(curve, attributes); }
		public Guid AddBrep(Brep brep) { return AddObject(brep, null); }
		public Guid AddBrep(Brep brep, ObjectAttributes attributes) { return AddObject(brep, attributes); }
		public Guid AddMesh(Mesh mesh) { return AddObject(mesh, null); }
		public Guid AddMesh(Mesh mesh, ObjectAttributes attributes) { return AddObject(mesh, attributes); }
		public Guid AddExtrusion(Extrusion extrusion) { return AddObject(extrusion, null); }
		public Guid AddExtrusion(Extrusion extrusion, ObjectAttributes attributes) { return AddObject(extrusion, attributes); }
		public Guid AddSurface(Surface surface) { return AddObject(surface, null); }
		public Guid AddSurface(Surface surface, ObjectAttributes attributes) { return AddObject(surface, attributes); }
		public Guid AddTextDot(TextDot dot) { return AddObject(dot, null); }
		public Guid AddTextDot(TextDot dot, ObjectAttributes attributes) { return AddObject(dot, attributes); }

		/// <summary>Text is kept as a dot with the text at the plane's origin; height, font and style are not kept.</summary>
		public Guid AddText(string text, Plane plane, double height, string fontName, bool bold, bool italic)
		{
			return AddObject(new TextDot(text, plane.Origin), null);
		}

		public Guid AddInstanceObject(int instanceDefinitionIndex, Transform instanceXform) { return AddInstanceObject(instanceDefinitionIndex, instanceXform, null); }
		public Guid AddInstanceObject(int instanceDefinitionIndex, Transform instanceXform, ObjectAttributes attributes)
		{
			InstanceDefinition idef = m_doc.InstanceDefinitions[instanceDefinitionIndex];
			if (idef == null) return Guid.Empty;
			ObjectAttributes a = attributes == null ? m_doc.CreateDefaultAttributes() : attributes.Duplicate();
			if (a.ObjectId == Guid.Empty || Find(a.ObjectId) != null) a.ObjectId = Guid.NewGuid();
			return Add(new InstanceObject(m_doc, idef, instanceXform, a));
		}

		public RhinoObject Find(Guid objectId)
		{
			if (objectId == Guid.Empty) return null;
			foreach (RhinoObject o in m_list)
				if (o.Id == objectId) return o;
			return null;
		}

		public RhinoObject[] FindByLayer(Layer layer)
		{
			List<RhinoObject> r = new List<RhinoObject>();
			if (layer != null)
				foreach (RhinoObject o in m_list)
					if (o.Attributes.LayerIndex == layer.LayerIndex) r.Add(o);
			return r.ToArray();
		}

		public IEnumerable<RhinoObject> GetObjectList(ObjectEnumeratorSettings settings)
		{
			List<RhinoObject> r = new List<RhinoObject>();
			foreach (RhinoObject o in m_list)
			{
				if (o.IsHidden || !settings.NormalObjects) continue;
				if (settings.ObjectTypeFilter != ObjectType.AnyObject && (settings.ObjectTypeFilter & o.ObjectType) == 0) continue;
				r.Add(o);
			}
			return r;
		}

		public bool Delete(Guid objectId, bool quiet) { return Delete(Find(objectId), quiet); }
		public bool Delete(RhinoObject obj, bool quiet) { return obj != null && m_list.Remove(obj); }

		public bool Select(Guid objectId) { RhinoObject o = Find(objectId); return o != null && o.Select(true) == 1; }
		public bool Select(ObjRef objref) { return objref != null && Select(objref.ObjectId); }

		public int UnselectAll()
		{
			int n = 0;
			foreach (RhinoObject o in m_list)
				if (o.m_selected) { o.m_selected = false; n++; }
			return n;
		}

		internal List<RhinoObject> GetSelectedObjects()
		{
			return m_list.FindAll(o => o.m_selected);
		}

		/// <summary>
		/// Both flags are ignored in this stub, which returns every selected object; in Rhino they
		/// decide whether selected lights and grips are included.
		/// </summary>
		public IEnumerable<RhinoObject> GetSelectedObjects(bool includeLights, bool includeGrips) { return GetSelectedObjects(); }

		public bool Hide(RhinoObject obj, bool ignoreLayerMode)
		{
			if (obj == null) return false;
			obj.IsHidden = true;
			obj.m_selected = false;
			return true;
		}

		/// <summary>Replaces the geometry of an object by a copy of the given one, keeping id and attributes.</summary>
		internal bool ReplaceGeometry(Guid objectId, GeometryBase geometry)
		{
			RhinoObject o = Find(objectId);
			if (o == null || geometry == null) return false;
			int i = m_list.IndexOf(o);
			RhinoObject n = MakeObject(geometry.Duplicate(), o.Attributes);
			n.m_attributes.ObjectId = o.Id;
			m_list[i] = n;
			return true;
		}

		public bool Replace(Guid objectId, Brep brep) { return ReplaceGeometry(objectId, brep); }
		public bool Replace(Guid objectId, Surface surface) { return ReplaceGeometry(objectId, surface); }

		/// <summary>Moves an object, or a copy of it when deleteOriginal is false; returns the id of the moved object.</summary>
		public Guid Transform(Guid objectId, Transform xform, bool deleteOriginal)
		{
			RhinoObject o = Find(objectId);
			if (o == null || o.Geometry == null) return Guid.Empty;
			GeometryBase g = o.Geometry.Duplicate();
			if (!g.Transform(xform)) return Guid.Empty;
			if (deleteOriginal) return ReplaceGeometry(objectId, g) ? objectId : Guid.Empty;
			ObjectAttributes a = o.Attributes.Duplicate();
			a.ObjectId = Guid.Empty;
			return AddObject(g, a);
		}
	}
}
