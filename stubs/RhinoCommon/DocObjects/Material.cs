// Stand-in for the host API (Rhino.DocObjects materials, instance definitions, construction planes), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.DocObjects
{
	public partial class Material
	{
		public Material() { Name = ""; DiffuseColor = Color.White; }
		public string Name { get; set; }
		public Color DiffuseColor { get; set; }
		public Color EmissionColor { get; set; }
		public Color ReflectionColor { get; set; }
	}

	/// <summary>A block: named geometry placed by instance objects.</summary>
	public partial class InstanceDefinition
	{
		internal List<RhinoObject> m_objects = new List<RhinoObject>();

		public string Name { get; internal set; }
		public string Description { get; internal set; }
		public int Index { get; internal set; }
		public Guid Id { get; internal set; }

		public RhinoObject[] GetObjects() { return m_objects.ToArray(); }
	}

	public partial class ConstructionPlane
	{
		public ConstructionPlane() { Name = ""; Plane = Plane.WorldXY; }
		public string Name { get; set; }
		public Plane Plane { get; set; }
	}
}
