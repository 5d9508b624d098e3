/*
 * Vertex that stores the pool id of a point, reads and writes that one reference after the vertex
 * fields, and exposes its location for Rhino geometry, document output and the tree view. Every
 * geometric member resolves VertexPoint through the model pool at call time, so the referenced
 * point must already be in the pool.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using System;
using System.Windows.Forms;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
	public class IfcVertexPoint: IfcVertex, ConnectionGeometry, IfcInterface
	{
		internal static string _keyWord = "IFCVERTEXPOINT";

		public override string KeyWord => _keyWord;

		internal int VertexPoint;
		/// <summary>
		/// Uses as, so a non-point entity yields null here, whereas _Pt3d casts directly and
		/// throws.
		/// </summary>
		internal IfcPoint VertexIfcPoint => _model.Pool[VertexPoint] as IfcPoint;
		internal IfcVertexPoint() { }
		internal IfcVertexPoint(IfcVertexPoint obj) : base(obj) { this.VertexPoint = obj.VertexPoint; }

		/// <summary>
		/// Uses the point's own model with an empty alias list.
		/// </summary>
		public IfcVertexPoint(IfcPoint cp): base(cp._model, new List<int>()) { this.VertexPoint = cp.Id; }
		public IfcVertexPoint(STPModelData m, Point3d p) : this(m, p, new List<int>()) { }

		internal IfcVertexPoint(
				STPModelData m,
				Point3d P,
				List<int> aliasIDs) : base(m, aliasIDs)
		{
			// The vertex keeps only the id returned by GetOrCreate3d, not the coordinates.
			this.VertexPoint = IfcCartesianPoint.GetOrCreate3d(m, P, aliasIDs).Id;
		}

		internal IfcVertexPoint(
				STPModelData m,
				IfcPoint P,
				List<int> aliasIDs) : base(m, aliasIDs)
		{
			this.VertexPoint = P.Id;
		}


		internal static IfcVertexPoint Parse(string strDef)
		{
			IfcVertexPoint point = new IfcVertexPoint();
			int fieldIndex = 0;
			parseFields(point, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
			return point;
		}

		internal static void parseFields(
				IfcVertexPoint vertexpoint,
				List<string> x,
				ref int fieldIndex)
		{
			IfcVertex.parseFields(vertexpoint, x, ref fieldIndex);
			vertexpoint.VertexPoint = UtilityIFC.Options.parseInt(x[fieldIndex++]);
		}

		internal override string STPData()
		{
			return (base.STPData()
					+ "," + UtilityIFC.Options.getReference(this.VertexPoint)
				   );
		}

		internal override Point3d _Pt3d
		{
			get
			{
				return ((IfcPoint)_model.Pool[VertexPoint]).Location;
			}
		}

		public override GeometryBase getGeom(bool precise)
		{
			return new Point(_Pt3d);
		}

		internal override System.Collections.Generic.List<System.Guid> AddRhino(IfcProduct product,
				double scale,
				Rhino.Geometry.Transform tr,
				Rhino.DocObjects.ObjectAttributes atts,
				bool forcedLayer,
				ref int errorCount)
		{
			System.Collections.Generic.List<System.Guid> guids = new System.Collections.Generic.List<System.Guid>();
			var pt = _Pt3d;
			// pt is a copy of the struct, so transforming it leaves the stored point unchanged;
			// the scale is then applied about the world origin.
			pt.Transform(tr);
			guids.Add(Rhino.RhinoDoc.ActiveDoc.Objects.AddPoint(scale * pt, atts));
			return guids;
		}

		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			// The expand argument is ignored; the vertex node is always expanded.
			base.RequestRootNode(node, expand: true);
		}

		public override void RequestNodes(
				TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			// The referenced point is added under this node, collapsed.
			_model.Pool[VertexPoint].RequestRootNode(node, expand: false);
		}


	}
}
