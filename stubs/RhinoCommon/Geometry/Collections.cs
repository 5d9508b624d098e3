// Stand-in for the host API (Rhino.Collections lists), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Rhino.Collections
{
	[Serializable]
	public partial class RhinoList<T> : List<T>
	{
		public RhinoList() { }
		public RhinoList(int initialCapacity) : base(initialCapacity) { }
		public RhinoList(IEnumerable<T> collection) : base(collection ?? new T[0]) { }

		public T First { get { return Count > 0 ? this[0] : default(T); } set { if (Count > 0) this[0] = value; } }
		public T Last { get { return Count > 0 ? this[Count - 1] : default(T); } set { if (Count > 0) this[Count - 1] = value; } }

		public new RhinoList<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter) { return new RhinoList<TOutput>(base.ConvertAll(converter)); }
		public RhinoList<T> Duplicate() { return new RhinoList<T>(this); }
	}

	[Serializable]
	public partial class Point3dList : RhinoList<Point3d>
	{
		public Point3dList() { }
		public Point3dList(int initialCapacity) : base(initialCapacity) { }
		public Point3dList(IEnumerable<Point3d> collection) : base(collection) { }
		public Point3dList(params Point3d[] initialPoints) : base(initialPoints) { }

		public BoundingBox BoundingBox { get { return new BoundingBox(this); } }

		public void Add(double x, double y, double z) { Add(new Point3d(x, y, z)); }

		public void Transform(Transform xform)
		{
			for (int i = 0; i < Count; i++) { var p = this[i]; p.Transform(xform); this[i] = p; }
		}

		public int ClosestIndex(Point3d testPoint) { return ClosestIndexInList(this, testPoint); }

		public static int ClosestIndexInList(IList<Point3d> list, Point3d testPoint)
		{
			int best = -1; double d = double.MaxValue;
			for (int i = 0; i < list.Count; i++)
			{
				double x = list[i].DistanceTo(testPoint);
				if (x < d) { d = x; best = i; }
			}
			return best;
		}
	}

	[Serializable]
	public partial class CurveList : RhinoList<Curve>
	{
		public CurveList() { }
		public CurveList(int initialCapacity) : base(initialCapacity) { }
		public CurveList(IEnumerable<Curve> collection) : base(collection) { }

		public void Add(Line line) { Add(new LineCurve(line)); }
		public void Add(Circle circle) { Add(new ArcCurve(circle)); }
		public void Add(Arc arc) { Add(new ArcCurve(arc)); }
		public void Add(Polyline polyline) { Add(new PolylineCurve(polyline)); }

		public bool Transform(Transform xform)
		{
			foreach (var c in this) if (c != null) c.Transform(xform);
			// This stub returns true even when a curve fails to transform, unlike RhinoCommon,
			// which returns false if any curve in the list fails.
			return true;
		}
	}
}
