// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using GH_IO;
using GH_IO.Serialization;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
	/// <summary>A value passed between parameters.</summary>
	public interface IGH_Goo : GH_ISerializable
	{
		bool IsValid { get; }
		string TypeName { get; }
		string TypeDescription { get; }
		IGH_Goo Duplicate();
		string ToString();
		bool CastFrom(object source);
		bool CastTo<T>(out T target);
		object ScriptVariable();
	}

	public interface IGH_GeometricGoo : IGH_Goo
	{
		BoundingBox Boundingbox { get; }
		BoundingBox GetBoundingBox(Transform xform);
		IGH_GeometricGoo DuplicateGeometry();
		IGH_GeometricGoo Transform(Transform xform);
		IGH_GeometricGoo Morph(SpaceMorph xmorph);
		bool IsReferencedGeometry { get; }
		Guid ReferenceID { get; set; }
		bool IsGeometryLoaded { get; }
		bool LoadGeometry();
		bool LoadGeometry(Rhino.RhinoDoc doc);
	}

	public interface IGH_PreviewData
	{
		BoundingBox ClippingBox { get; }
		void DrawViewportWires(GH_PreviewWireArgs args);
		void DrawViewportMeshes(GH_PreviewMeshArgs args);
	}

	public interface IGH_BakeAwareData
	{
		bool BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, out Guid obj_guid);
	}

	/// <summary>Goo around a value of type T; casts to T itself unless a subclass knows more.</summary>
	public abstract class GH_Goo<T> : IGH_Goo
	{
		protected T m_value;

		protected GH_Goo()
		{
		}

		protected GH_Goo(T internal_data)
		{
			m_value = internal_data;
		}

		public virtual T Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		public virtual bool IsValid
		{
			get { return m_value != null; }
		}

		public virtual string TypeName
		{
			get { return typeof(T).Name; }
		}

		public virtual string TypeDescription
		{
			get { return TypeName; }
		}

		public abstract IGH_Goo Duplicate();

		public override string ToString()
		{
			return m_value == null ? "Null" : m_value.ToString();
		}

		public virtual bool CastFrom(object source)
		{
			if (source is T)
			{
				m_value = (T)source;
				return true;
			}
			return false;
		}

		public virtual bool CastTo<Q>(ref Q target)
		{
			if (m_value is Q)
			{
				target = (Q)(object)m_value;
				return true;
			}
			return false;
		}

		bool IGH_Goo.CastTo<Q>(out Q target)
		{
			target = default(Q);
			return CastTo(ref target);
		}

		public virtual object ScriptVariable()
		{
			return m_value;
		}

		public virtual bool Write(GH_IWriter writer)
		{
			return true;
		}

		public virtual bool Read(GH_IReader reader)
		{
			return true;
		}
	}

	/// <summary>
	/// Goo around geometry: bounding boxes, transforms and referenced geometry. Its geometry goos
	/// override CastTo in either form, with out or with ref; the out form passes to the ref form
	/// unless overridden, and casts through the interface take the out form.
	/// </summary>
	public abstract class GH_GeometricGoo<T> : GH_Goo<T>, IGH_GeometricGoo, IGH_Goo
	{
		protected GH_GeometricGoo()
		{
		}

		protected GH_GeometricGoo(T internal_data)
			: base(internal_data)
		{
		}

		public abstract BoundingBox Boundingbox { get; }
		public abstract BoundingBox GetBoundingBox(Transform xform);
		public abstract IGH_GeometricGoo DuplicateGeometry();
		public abstract IGH_GeometricGoo Transform(Transform xform);
		public abstract IGH_GeometricGoo Morph(SpaceMorph xmorph);

		public override IGH_Goo Duplicate()
		{
			return DuplicateGeometry();
		}

		public virtual bool CastTo<Q>(out Q target)
		{
			target = default(Q);
			return CastTo(ref target);
		}

		bool IGH_Goo.CastTo<Q>(out Q target)
		{
			return CastTo(out target);
		}

		public virtual bool IsReferencedGeometry
		{
			get { return ReferenceID != Guid.Empty; }
		}

		public virtual Guid ReferenceID { get; set; }

		public virtual bool IsGeometryLoaded
		{
			get { return m_value != null; }
		}

		public virtual bool LoadGeometry()
		{
			return LoadGeometry(Rhino.RhinoDoc.ActiveDoc);
		}

		public virtual bool LoadGeometry(Rhino.RhinoDoc doc)
		{
			return IsGeometryLoaded;
		}
	}
}
