// Stand-in for the host API (Rhino.DocObjects.Tables: materials, groups, named planes, blocks, views), written from the callers in this tree.
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace Rhino.DocObjects.Tables
{
	public partial class MaterialTable : IEnumerable<Material>
	{
		readonly RhinoDoc m_doc;
		readonly List<Material> m_list = new List<Material>();
		internal MaterialTable(RhinoDoc doc) { m_doc = doc; }

		public int Count { get { return m_list.Count; } }
		public Material this[int index] { get { return index >= 0 && index < m_list.Count ? m_list[index] : null; } }
		/// <summary>
		/// This stub stores the caller's object itself, so later edits to that object change the
		/// table's entry; Rhino copies the material into the document when it is added.
		/// </summary>
		public int Add(Material material) { m_list.Add(material); return m_list.Count - 1; }
		public IEnumerator<Material> GetEnumerator() { return m_list.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>Groups: a name and the ids of its members.</summary>
	public partial class GroupTable
	{
		readonly RhinoDoc m_doc;
		readonly List<string> m_names = new List<string>();
		readonly List<List<Guid>> m_members = new List<List<Guid>>();
		internal GroupTable(RhinoDoc doc) { m_doc = doc; }

		public int Count { get { return m_names.Count; } }

		public int Add(IEnumerable<Guid> objectIds) { return Add(null, objectIds); }

		/// <summary>Returns the new group's index; -1 when the name is taken. Unnamed groups may repeat.</summary>
		public int Add(string groupName, IEnumerable<Guid> objectIds)
		{
			if (!string.IsNullOrEmpty(groupName) && Find(groupName, true) >= 0) return -1;
			m_names.Add(groupName);
			m_members.Add(new List<Guid>(objectIds ?? new Guid[0]));
			return m_names.Count - 1;
		}

		public int Find(string groupName, bool ignoreDeletedGroups)
		{
			if (string.IsNullOrEmpty(groupName)) return -1;
			return m_names.FindIndex(n => string.Equals(n, groupName, StringComparison.OrdinalIgnoreCase));
		}

	}

	public partial class NamedConstructionPlaneTable
	{
		readonly RhinoDoc m_doc;
		readonly List<ConstructionPlane> m_list = new List<ConstructionPlane>();
		internal NamedConstructionPlaneTable(RhinoDoc doc) { m_doc = doc; }

		public int Count { get { return m_list.Count; } }
		public ConstructionPlane this[int index] { get { return index >= 0 && index < m_list.Count ? m_list[index] : null; } }

		/// <summary>Adds, or replaces the plane of the same name; returns its index.</summary>
		public int Add(string name, Plane plane)
		{
			int i = Find(name);
			if (i >= 0) { m_list[i].Plane = plane; return i; }
			ConstructionPlane c = new ConstructionPlane();
			c.Name = name;
			c.Plane = plane;
			m_list.Add(c);
			return m_list.Count - 1;
		}

		public int Find(string name) { return m_list.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }

		public bool Delete(int index)
		{
			if (index < 0 || index >= m_list.Count) return false;
			m_list.RemoveAt(index);
			return true;
		}

		public bool Delete(string name) { return Delete(Find(name)); }
	}

	public partial class InstanceDefinitionTable
	{
		readonly RhinoDoc m_doc;
		readonly List<InstanceDefinition> m_list = new List<InstanceDefinition>();
		internal InstanceDefinitionTable(RhinoDoc doc) { m_doc = doc; }

		public int Count { get { return m_list.Count; } }
		public InstanceDefinition this[int index] { get { return index >= 0 && index < m_list.Count ? m_list[index] : null; } }

		public int Add(string name, string description, Point3d basePoint, GeometryBase geometry, ObjectAttributes attributes)
		{
			return Add(name, description, basePoint, new GeometryBase[] { geometry }, new ObjectAttributes[] { attributes });
		}

		public int Add(string name, string description, Point3d basePoint, IEnumerable<GeometryBase> geometry)
		{
			return Add(name, description, basePoint, geometry, null);
		}

		/// <summary>The geometry is copied and moved so that the base point lands on the origin.</summary>
		public int Add(string name, string description, Point3d basePoint, IEnumerable<GeometryBase> geometry, IEnumerable<ObjectAttributes> attributes)
		{
			if (string.IsNullOrEmpty(name) || Find(name, true) != null || geometry == null) return -1;
			InstanceDefinition d = new InstanceDefinition();
			d.Name = name;
			d.Description = description;
			d.Id = Guid.NewGuid();
			d.Index = m_list.Count;
			List<ObjectAttributes> atts = attributes == null ? new List<ObjectAttributes>() : new List<ObjectAttributes>(attributes);
			Transform move = Transform.Translation(Point3d.Origin - basePoint);
			int i = 0;
			foreach (GeometryBase g in geometry)
			{
				if (g == null) { i++; continue; }
				GeometryBase c = g.Duplicate();
				c.Transform(move);
				d.m_objects.Add(m_doc.Objects.MakeObject(c, i < atts.Count ? atts[i] : null));
				i++;
			}
			m_list.Add(d);
			return d.Index;
		}

		public InstanceDefinition Find(string instanceDefinitionName, bool ignoreDeletedInstanceDefinitions)
		{
			return m_list.Find(d => string.Equals(d.Name, instanceDefinitionName, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>No views in the stand-in: redraws do nothing.</summary>
	public partial class ViewTable
	{
		readonly RhinoDoc m_doc;
		internal ViewTable(RhinoDoc doc) { m_doc = doc; RedrawEnabled = true; }

		public bool RedrawEnabled { get; set; }
		public void Redraw() { }
	}
}
