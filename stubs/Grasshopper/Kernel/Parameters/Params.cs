// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Parameters
{
	public class Param_Number : GH_PersistentParam<GH_Number>
	{
		public Param_Number()
			: base(new GH_InstanceDescription("Number", "Num", "Number", "Params", "Primitive"))
		{
		}

		/// <summary>
		/// Each parameter in this stub has an id of its own, which is not the id Grasshopper gives
		/// the same parameter.
		/// </summary>
		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0001");
	}

	public class Param_Integer : GH_PersistentParam<GH_Integer>
	{
		public Param_Integer()
			: base(new GH_InstanceDescription("Integer", "Int", "Integer", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0002");

		private readonly List<KeyValuePair<string, int>> m_namedValues = new List<KeyValuePair<string, int>>();

		/// <summary>Names a value, so the user can pick it by name.</summary>
		public void AddNamedValue(string name, int value)
		{
			// Named values are only stored here and nothing reads them. Grasshopper lists them in
			// the parameter's menu for the user to pick.
			m_namedValues.Add(new KeyValuePair<string, int>(name, value));
		}
	}

	public class Param_String : GH_PersistentParam<GH_String>
	{
		public Param_String()
			: base(new GH_InstanceDescription("Text", "Txt", "Text", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0003");
	}

	public class Param_Boolean : GH_PersistentParam<GH_Boolean>
	{
		public Param_Boolean()
			: base(new GH_InstanceDescription("Boolean", "Bool", "Boolean", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0004");
	}

	public class Param_Point : GH_PersistentParam<GH_Point>
	{
		public Param_Point()
			: base(new GH_InstanceDescription("Point", "Pt", "Point", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0005");
	}

	public class Param_Vector : GH_PersistentParam<GH_Vector>
	{
		public Param_Vector()
			: base(new GH_InstanceDescription("Vector", "Vec", "Vector", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0006");
	}

	public class Param_Plane : GH_PersistentParam<GH_Plane>
	{
		public Param_Plane()
			: base(new GH_InstanceDescription("Plane", "Pln", "Plane", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0007");
	}

	public class Param_Line : GH_PersistentParam<GH_Line>
	{
		public Param_Line()
			: base(new GH_InstanceDescription("Line", "Ln", "Line", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0008");
	}

	public class Param_Curve : GH_PersistentParam<GH_Curve>
	{
		public Param_Curve()
			: base(new GH_InstanceDescription("Curve", "Crv", "Curve", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0009");
	}

	public class Param_Brep : GH_PersistentParam<GH_Brep>
	{
		public Param_Brep()
			: base(new GH_InstanceDescription("Brep", "Brep", "Brep", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e000a");
	}

	public class Param_Mesh : GH_PersistentParam<GH_Mesh>
	{
		public Param_Mesh()
			: base(new GH_InstanceDescription("Mesh", "Mesh", "Mesh", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e000b");
	}

	public class Param_Box : GH_PersistentParam<GH_Box>
	{
		public Param_Box()
			: base(new GH_InstanceDescription("Box", "Box", "Box", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e000c");
	}

	public class Param_Colour : GH_PersistentParam<GH_Colour>
	{
		public Param_Colour()
			: base(new GH_InstanceDescription("Colour", "Col", "Colour", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e000d");
	}

	public class Param_Time : GH_PersistentParam<GH_Time>
	{
		public Param_Time()
			: base(new GH_InstanceDescription("Time", "Time", "Time", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e000e");
	}

	public class Param_Guid : GH_PersistentParam<GH_Guid>
	{
		public Param_Guid()
			: base(new GH_InstanceDescription("Guid", "ID", "Guid", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e000f");
	}

	/// <summary>
	/// This and the data and geometry parameters below are plain parameters in this stub, with no
	/// store of their own, so defaults appended to them become given values. In Grasshopper all
	/// three are persistent parameters.
	/// </summary>
	public class Param_Transform : GH_Param<GH_Transform>
	{
		public Param_Transform()
			: base(new GH_InstanceDescription("Transform", "X", "Transform", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0010");
	}

	public class Param_GenericObject : GH_Param<IGH_Goo>
	{
		public Param_GenericObject()
			: base(new GH_InstanceDescription("Data", "D", "Data", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0011");
	}

	public class Param_Geometry : GH_Param<IGH_GeometricGoo>
	{
		public Param_Geometry()
			: base(new GH_InstanceDescription("Geometry", "Geo", "Geometry", "Params", "Primitive"))
		{
		}

		public override Guid ComponentGuid => new Guid("d1b4f5a0-6c1e-4b39-9a51-6a0c2f1e0012");
	}
}
