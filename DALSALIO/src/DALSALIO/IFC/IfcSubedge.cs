/*
 * Models a subedge entity: an edge between two vertices that also refers to a parent edge by
 * entity number. It reads its attributes from a split definition string, base edge fields first,
 * and writes them back in the same order. In the tree view it lists the parent edge below its own
 * edge nodes.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
	public class IfcSubedge : IfcEdge
	{
		internal static string SubedgeKeyWord = "";

		/// <summary>
		/// Entity number of the parent edge, looked up in the model's entity table when tree nodes
		/// are requested.
		/// </summary>
		internal int ParentEdgeId;

		public override string KeyWord
		{
			get
			{
				return SubedgeKeyWord;
			}
		}

		internal IfcSubedge()
		{
		}

		internal IfcSubedge(IfcSubedge other)
			: base((IfcEdge)other)
		{
			ParentEdgeId = other.ParentEdgeId;
		}

		public IfcSubedge(IfcVertex v1, IfcVertex v2, IfcEdge e)
			: this(v1, v2, e, new List<int>())
		{
		}

		internal IfcSubedge(IfcVertex start, IfcVertex end, IfcEdge parentEdge, List<int> ids)
			: base(start, end, ids)
		{
			ParentEdgeId = parentEdge.StepId;
		}

		internal IfcSubedge(IfcVertexPoint start, IfcVertexPoint end, List<int> ids)
			: base((IfcVertex)start, (IfcVertex)end, ids)
		{
			ParentEdgeId = new IfcEdge((IfcVertex)start, (IfcVertex)end, ids).StepId;
		}

		internal static IfcSubedge Parse(string strDef)
		{
			IfcSubedge ifcSubedge = new IfcSubedge();
			int startIndex = 0;
			// Field order must mirror STPData, base edge fields first and then the parent
			// reference, so that a round trip keeps the index in step.
			ReadSubedgeAttributes(ifcSubedge, UtilityIFC.Options.Split(strDef), ref startIndex);
			return ifcSubedge;
		}

		internal static void ReadSubedgeAttributes(IfcSubedge entity, List<string> fields, ref int index)
		{
			IfcEdge.ReadFields(entity, fields, ref index);
			entity.ParentEdgeId = UtilityIFC.Options.ParseRefValue(fields[index++]);
		}

		internal override string STPData()
		{
			return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(ParentEdgeId);
		}

		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			base.RequestRootNode(node, expand: true);
		}

		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			mModel.Entities[ParentEdgeId].RequestRootNode(node, expand: false);
		}
	}
}
