// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Drawing;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
	/// <summary>Types the goo casts compare against.</summary>
	public static class GH_TypeLib
	{
		public static readonly Type t_gh_int = typeof(GH_Integer);
		public static readonly Type t_gh_curve = typeof(GH_Curve);
		public static readonly Type t_gh_brep = typeof(GH_Brep);
		public static readonly Type t_gh_plane = typeof(GH_Plane);
		public static readonly Type t_gh_point = typeof(GH_Point);
		public static readonly Type t_gh_mesh = typeof(GH_Mesh);
		public static readonly Type t_int16 = typeof(short);
		public static readonly Type t_int32 = typeof(int);
		public static readonly Type t_int64 = typeof(long);
		public static readonly Type t_rc_curve = typeof(Curve);
		public static readonly Type t_rc_brep = typeof(Brep);
		public static readonly Type t_rc_plane = typeof(Plane);
		public static readonly Type t_rc_point3d = typeof(Point3d);
		public static readonly Type t_rc_mesh = typeof(Mesh);
		public static readonly Type t_rc_transform = typeof(Transform);
	}

	/// <summary>Conversions between plain values and goo.</summary>
	public static class GH_Convert
	{
		public static bool ToGHCurve(object data, GH_Conversion conversion, ref GH_Curve target)
		{
			return ToGoo(data, out target) && target != null;
		}

		public static bool ToGHPoint(object data, GH_Conversion conversion, ref GH_Point target)
		{
			return ToGoo(data, out target) && target != null;
		}

		public static bool ToPoint3d_Primary(object data, ref Point3d target)
		{
			GH_Point point;
			if (!ToGoo(data, out point) || point == null)
				return false;
			target = point.Value;
			return true;
		}

		/// <summary>Also takes the centre of a plane or a circle-like curve's start point.</summary>
		public static bool ToPoint3d_Secondary(object data, ref Point3d target)
		{
			object raw = data is IGH_Goo ? ((IGH_Goo)data).ScriptVariable() : data;
			if (raw is Plane)
			{
				target = ((Plane)raw).Origin;
				return true;
			}
			return false;
		}

		public static bool ToBrep(object data, ref Brep target, GH_Conversion conversion)
		{
			GH_Brep brep;
			if (!ToGoo(data, out brep) || brep == null)
				return false;
			target = brep.Value;
			return true;
		}

		/// <summary>Wraps a plain value in the goo of its kind; anything else in an object wrapper.</summary>
		internal static IGH_Goo ToGoo(object data)
		{
			if (data == null || data is IGH_Goo)
				return (IGH_Goo)data;
			if (data is double || data is float || data is decimal)
				return new GH_Number(Convert.ToDouble(data));
			if (data is int || data is short || data is long)
				return new GH_Integer(Convert.ToInt32(data));
			if (data is string)
				return new GH_String((string)data);
			if (data is bool)
				return new GH_Boolean((bool)data);
			if (data is Point3d)
				return new GH_Point((Point3d)data);
			if (data is Vector3d)
				return new GH_Vector((Vector3d)data);
			if (data is Plane)
				return new GH_Plane((Plane)data);
			if (data is Line)
				return new GH_Line((Line)data);
			if (data is Box)
				return new GH_Box((Box)data);
			if (data is Transform)
				return new GH_Transform((Transform)data);
			if (data is Brep)
				return new GH_Brep((Brep)data);
			if (data is Curve)
				return new GH_Curve((Curve)data);
			if (data is Surface)
				return new GH_Surface((Surface)data);
			if (data is Mesh)
				return new GH_Mesh((Mesh)data);
			if (data is Color)
				return new GH_Colour((Color)data);
			if (data is DateTime)
				return new GH_Time((DateTime)data);
			if (data is Guid)
				return new GH_Guid((Guid)data);
			return new GH_ObjectWrapper(data);
		}

		/// <summary>Casts any value to the goo type T, as a parameter of type T takes it in.</summary>
		internal static bool ToGoo<T>(object data, out T goo)
		{
			goo = default(T);
			if (data == null)
				return true;
			if (typeof(IGH_GeometricGoo).IsAssignableFrom(typeof(T)))
				data = Referenced(data);
			if (data is T)
			{
				goo = (T)data;
				return true;
			}
			IGH_Goo source = data as IGH_Goo;
			if (source != null && source.CastTo(out goo))
				return true;
			if (!typeof(T).IsInterface && !typeof(T).IsAbstract && typeof(T).GetConstructor(Type.EmptyTypes) != null)
			{
				IGH_Goo target = (IGH_Goo)Activator.CreateInstance(typeof(T));
				if (target.CastFrom(data) || (source != null && target.CastFrom(source.ScriptVariable())))
				{
					goo = (T)target;
					return true;
				}
				return false;
			}
			object wrapped = ToGoo(source != null ? source.ScriptVariable() : data);
			if (wrapped is T)
			{
				goo = (T)wrapped;
				return true;
			}
			return false;
		}

		/// <summary>
		/// A document object's id, as geometry takes it in: the goo of the object's geometry with its
		/// reference id set; anything else as it is.
		/// </summary>
		private static object Referenced(object data)
		{
			object raw = data is IGH_Goo ? ((IGH_Goo)data).ScriptVariable() : data;
			Rhino.DocObjects.RhinoObject obj = raw is Guid ? Rhino.RhinoDoc.ActiveDoc.Objects.Find((Guid)raw) : null;
			GeometryBase geometry = obj == null ? null : obj.Geometry.Duplicate();
			IGH_GeometricGoo goo = (geometry is Rhino.Geometry.Point ? new GH_Point(((Rhino.Geometry.Point)geometry).Location) : ToGoo(geometry)) as IGH_GeometricGoo;
			if (goo == null)
				return data;
			goo.ReferenceID = obj.Id;
			return goo;
		}

		/// <summary>Casts goo to what a component asks for: the goo itself, its CastTo, the asked goo's CastFrom, or its text.</summary>
		internal static bool FromGoo<T>(IGH_Goo item, out T result)
		{
			if (item is T)
			{
				result = (T)item;
				return true;
			}
			if (item.CastTo(out result))
				return true;
			if (typeof(T) == typeof(string))
			{
				result = (T)(object)item.ToString();
				return true;
			}
			if (typeof(IGH_Goo).IsAssignableFrom(typeof(T)))
				return ToGoo(item, out result);
			object raw = item.ScriptVariable();
			if (raw is T)
			{
				result = (T)raw;
				return true;
			}
			return false;
		}

		/// <summary>The name a value is shown by: its goo's type name.</summary>
		internal static string TypeNameOf(object data)
		{
			IGH_Goo goo = ToGoo(data);
			return goo == null ? "Null" : goo.TypeName;
		}

		internal static string TypeNameOf(Type type)
		{
			if (typeof(IGH_Goo).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && type.GetConstructor(Type.EmptyTypes) != null)
				return ((IGH_Goo)Activator.CreateInstance(type)).TypeName;
			return type.Name;
		}
	}
}
