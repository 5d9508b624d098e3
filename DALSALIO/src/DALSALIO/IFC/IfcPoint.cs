/*
 * Base for point representation items: subclasses supply Location, from which either a point in
 * the active Rhino document or a Point geometry is made.
 */
using System;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using System.Collections.Generic;
using STValue = System.Collections.Generic.List<int>;

namespace DALSALIO.IFC
{
	public abstract class IfcPoint : IfcGeometricRepresentationItem, IfcGeometricSetSelect, ConnectionGeometry, IfcInterface
	{
		internal abstract Point3d Location { get; }
		protected IfcPoint() : base() { }
		protected IfcPoint(IfcPoint p) : base(p) { }
		protected IfcPoint(STPModelData m, STValue genData) : base(m, genData) { }
		internal static void ParsePointFields(IfcPoint a, List<string> b, ref int c)
		{
			IfcGeometricRepresentationItem.parseFields(a, b, ref c);
		}
		/// <summary>
		/// An invalid Location adds nothing and returns an empty list. Otherwise the point is
		/// transformed by tr, then multiplied by scale about the origin, and added to the active
		/// document with atts, returning the one new id.
		/// </summary>
		internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
		{
			Point3d rhPt = Location;
			var ret = new List<Guid>();
			if(rhPt.IsValid)
			{
				rhPt.Transform(tr);
				var points = new Guid[]{
				RhinoDoc.ActiveDoc.Objects.AddPoint(
					scale * rhPt,
					atts
				)
			};
				return new List<Guid>(points);
			}
			return ret;
		}
		/// <summary>
		/// Calls the overload above with the same arguments, leaving out voids.
		/// </summary>
		internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
		{
			return AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
		}
		/// <summary>
		/// Returns a new Point at Location, with no transform or scaling applied.
		/// </summary>
		public override GeometryBase getGeom(bool precise)
		{
			return new Point(Location);
		}
	}
}
