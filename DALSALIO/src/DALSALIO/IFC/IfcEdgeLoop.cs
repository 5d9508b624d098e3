/*
 * Represents a closed loop as an ordered list of lids of oriented edges, which are resolved
 * through model.IFCObjects whenever geometry or tree nodes are needed. Constructors create the
 * edges from a polyline, a polycurve, a vertex list or existing edges, and chain each edge's end
 * vertex to the next edge's start. Parse reads the base loop fields and then the id list, and
 * STPData writes them back in the same order. GetPolyline, GetCurves and GetPolyCurve turn the
 * resolved edges back into Rhino geometry.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.Collections;
using DALSALIO.Geometry;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
	public class IfcEdgeLoop : IfcLoop {
		/// <summary>
		/// Lids of the oriented edges in loop order; the list's order is the order written to file
		/// and the order used to rebuild geometry.
		/// </summary>
		internal List<int> EdgeIds = new List<int>();
		#region XBIMPROPERTIES
		public override string KeyWord { get { return EdgeLoopKeyWord; } }

		internal List<IfcOrientedEdge> OrientedEdges {
			// Builds a new list on each access; an id whose object is not an IfcOrientedEdge comes
			// back as a null entry because of the as cast.
			get { return EdgeIds.ConvertAll<IfcOrientedEdge>(eid => model.IFCObjects[eid] as IfcOrientedEdge); }
		}
		#endregion
		internal IfcEdgeLoop() {}
		internal IfcEdgeLoop(IfcEdgeLoop el) : base(el) {
			// Copies the id list so that later edits to either loop do not affect the other; the
			// edge objects themselves are shared.
			EdgeIds = new List<int>(el.EdgeIds.ToArray());
		}

		public IfcEdgeLoop(
		  IfcOrientedEdge edge
		) : base(edge.model, new List<int>()) {
			this.EdgeIds.Add(edge.lid);
		}
		public IfcEdgeLoop(
		  IfcOrientedEdge edge1,
		  IfcOrientedEdge edge2)
		  : base(edge1.model, new List<int>()) {
			this.EdgeIds.Add(edge1.lid);
			this.EdgeIds.Add(edge2.lid);
		}
		public IfcEdgeLoop(
		  List<IfcOrientedEdge> edges
		) : this(edges, new List<int>()) { }

		/// <summary>
		/// Each point gets its own new IfcVertexPoint, with no sharing between loops. Example: a
		/// closed polyline of 5 points (4 distinct) gives count 4, edges 0-1, 1-2 and 2-3 from the
		/// loop, and 3-0 as the closing edge.
		/// </summary>
		internal IfcEdgeLoop(
		  STPModelData model,
		  Polyline pl,
		  List<int> genData
		) : base(model, genData) {
			IfcVertexPoint start =
			  new IfcVertexPoint(model, pl[0], genData);

			IfcVertexPoint prev = start;

			// Each vertex is joined to the next, so a polyline with N distinct points yields N-1
			// edges here plus one closing edge below. A repeated last point is not used.
			int count = pl.IsClosed ? pl.Count - 1 : pl.Count;
			for (int i = 1; i < count; i++) {
				IfcVertexPoint end =
				  new IfcVertexPoint(model, pl[i], genData);

				this.EdgeIds.Add(
				  new IfcOrientedEdge(
					prev,
					end,
					genData)
				  .lid);

				prev = end;
			}

			// Closing edge back to the start vertex.
			this.EdgeIds.Add(
			  new IfcOrientedEdge(
				prev,
				start,
				genData)
			  .lid);
		}
		internal IfcEdgeLoop(
		  STPModelData model,
		  PolyCurve pc,
		  List<int> genData
		) : this(
		  model,
		  pc,
		  new NodeOctTree(model.Tolerance),
		  new NodeOctTree(model.Tolerance),
		  genData) { }

		/// <summary>
		/// Vertices are looked up in pointTree by position, so a segment end that lands within
		/// tolerance of an existing vertex reuses it. For a closed curve the last segment's end
		/// finds the start vertex, which closes the loop without an extra edge. The overload above
		/// passes fresh trees, so sharing there happens only within one curve.
		/// </summary>
		internal IfcEdgeLoop(
		  STPModelData model,
		  PolyCurve pc,
		  NodeOctTree pointTree,
		  NodeOctTree vertexPointTree,
		  List<int> genData
		) : base(model, genData) {

			TreeNode node =
			  pointTree.FindNode(pc.PointAtStart);

			IfcVertexPoint start = null;

			if (node == null) {
				start = new IfcVertexPoint(
				  model, pc.PointAtStart, genData);

				pointTree.AddNode(start.lid, pc.PointAtStart);
			}
			else {
				start =
				  model.IFCObjects[node.Id] as IfcVertexPoint;
			}

			for (int i = 0; i < pc.SegmentCount; i++) {
				Curve curve = pc.SegmentCurve(i);

				node = pointTree.FindNode(curve.PointAtEnd);

				IfcVertexPoint end;

				if (node == null) {
					end = new IfcVertexPoint(model, curve.PointAtEnd, genData);
					pointTree.AddNode(end.lid, curve.PointAtEnd);
				}
				else {
					end = model.IFCObjects[node.Id] as IfcVertexPoint;
				}

				// Each segment becomes an edge curve from start to end, wrapped in an oriented
				// edge with orientation true, so the edge follows the segment's own direction.
				EdgeIds.Add(new IfcOrientedEdge(
				  new IfcEdgeCurve(
					IfcBoundedCurve.CreateWithTolerance(model, curve, this.model.Tolerance, genData),
					start,
					end,
					genData),
				  true,
				  genData)
				  .lid);

				// The end vertex becomes the next segment's start, which is what chains the edges
				// end to start.
				start = end;
			}

		}
		#region Creation
		/// <summary>
		/// Takes the model from the first edge, so the list must not be empty; an empty list throws
		/// when oes[0] is read.
		/// </summary>
		internal IfcEdgeLoop(
		  List<IfcOrientedEdge>/*OR*/ oes,
		  List<int> genData
		) : base(oes[0].model, genData) {
			this.EdgeIds =
			  oes.ConvertAll<int>(oe => oe.lid);
		}

		/// <summary>
		/// N vertices give N edges, the last one running from the final vertex back to the first,
		/// so the first vertex should not be repeated at the end. A single vertex gives one edge
		/// from that vertex to itself.
		/// </summary>
		internal IfcEdgeLoop(
		  List<IfcVertexPoint>/*OR*/ vs,
		  List<int> genData
		) : base(vs[0].model, genData) {

			for (int i = 1; i < vs.Count; i++) {
				this.EdgeIds.Add(
				  new IfcOrientedEdge(vs[i - 1], vs[i], genData)
				  .lid);
			}
			this.EdgeIds.Add(
			  new IfcOrientedEdge(vs[vs.Count - 1], vs[0], genData)
			  .lid);
		}
		#endregion
		#region Parsing
		internal static IfcEdgeLoop Parse(string strDef) {
			IfcEdgeLoop ifcObject = new IfcEdgeLoop();
			int parsePos = 0;

			ParseEdgeFields(ifcObject, UtilityIFC.Options.extractArguments(strDef), ref parsePos);
			return ifcObject;
		}
		/// <summary>
		/// ReadFields consumes the base loop fields and advances ipos, so the edge id list is the
		/// field right after them.
		/// </summary>
		internal static void ParseEdgeFields(IfcEdgeLoop ifcEdgeLoop, List<string> arrFields, ref int ipos) {
			IfcLoop.ReadFields(ifcEdgeLoop, arrFields, ref ipos);

			ifcEdgeLoop.EdgeIds =
			  UtilityIFC.Options.parseIdList(arrFields[ipos++]);
		}
		#endregion Parsing
		internal static string EdgeLoopKeyWord = "IFCEDGELOOP";
		#region Write

		/// <summary>
		/// Writes the base data followed by the ids in parentheses, separated by commas; an empty
		/// list is written as "()".
		/// </summary>
		internal override string STPData() {
			string strData = base.STPData() + "(";

			if (EdgeIds.Count > 0) {
				strData += UtilityIFC.Options.STPWrite(EdgeIds[0]);

				for (int i = 1; i < EdgeIds.Count; i++) {
					strData += ",";
					strData += UtilityIFC.Options.STPWrite(EdgeIds[i]);
				}
			}
			return strData + ")";
		}
		#endregion
		#region Geometry
		internal List<IfcOrientedEdge> GetOrientedEdges() {
			return EdgeIds.ConvertAll<IfcOrientedEdge>(e => model.IFCObjects[e] as IfcOrientedEdge);
		}

		/// <summary>
		/// Uses the start point of each edge's curve and then repeats the first point to close the
		/// polyline. At least one edge is needed, since pl[0] throws on an empty polyline.
		/// </summary>
		internal override Polyline GetPolyline() {
			List<IfcOrientedEdge> oeds = this.GetOrientedEdges();

			Polyline pl = new Polyline();

			for (int i = 0; i < oeds.Count; i++) {
				IfcOrientedEdge oe = oeds[i];

				pl.Add(oe.getCurve().PointAtStart);
			}

			pl.Add(pl[0]);

			return pl;
		}

		/// <summary>
		/// Skips ids that do not resolve to an oriented edge and edges with no curve, so the array
		/// can be shorter than EdgeIds.
		/// </summary>
		internal override Curve[] GetCurves() {

			List<Curve> clst = new List<Curve>();

			for (int i = 0; i < this.EdgeIds.Count; i++) {
				IfcOrientedEdge oe = model.IFCObjects[this.EdgeIds[i]] as IfcOrientedEdge;
				if (oe == null) continue;

				Curve c = oe.getCurve();
				if (c != null) {
					clst.Add(c);
				}
			}

			return clst.ToArray();
		}

		internal override Curve getCurve() {
			return this.GetPolyCurve();
		}

		/// <summary>
		/// Null edges are skipped, but any edge whose curve is null makes the whole result null.
		/// </summary>
		internal override PolyCurve GetPolyCurve() {
			PolyCurve poly = new PolyCurve();
			Curve crv = null;
			foreach (IfcOrientedEdge loop in OrientedEdges) {
				if (loop == null) continue;
				var tmp = crv;
				if ((tmp = loop.getCurve()) == null) return null;
				poly.Append(tmp);
			}
			return poly;
		}
		#endregion
		/// <summary>
		/// Always asks for the node to be expanded, whatever is passed in.
		/// </summary>
		public override void RequestRootNode(TreeNodeBase node, bool expand) {
			base.RequestRootNode(node, true);
		}
		/// <summary>
		/// Adds each edge as a child node, unexpanded.
		/// </summary>
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
			base.RequestNodes(treeView, node);
			foreach (int id in this.EdgeIds) {
				this.model.IFCObjects[id].RequestRootNode(node, false);
			}
		}
	}
}
