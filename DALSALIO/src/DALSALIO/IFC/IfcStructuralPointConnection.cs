/*
 * Models a structural point connection in an IFC/STEP model. The API constructor creates an
 * IfcVertexPoint at the given point, adds the connection to the analysis model's PointConnections
 * list and node tree, and stores an optional condition-coordinate placement by its step id. The
 * condition coordinate and boundary condition are kept as ids and looked up through
 * mModel.Entities each time they are read. Parsing reads the base connection fields and then an
 * optional trailing condition-coordinate reference. Writing appends that reference only when the
 * export schema is not IFC2x3, and Destruct removes the node-tree entry once the base destruct
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.Forms;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
	/// <summary>
	/// An IfcStructuralPointConnection.
	/// </summary>
	public	class IfcStructuralPointConnection : IfcStructuralConnection
	{
		#region Attributes
		/// <summary>
		/// Step id of the condition-coordinate placement; 0 means none, which is what the property
		/// setter stores for null.
		/// </summary>
		private int condCoord;
		// Number of components using this connection.
		internal int RefInsCnt;
		#endregion Attributes

		#region Inverse Attributes
		/// <summary>
		/// Node returned by NodeTree.AddNode at construction, kept so Destruct can remove the same
		/// node later.
		/// </summary>
		DALSALIO.Geometry.TreeNode treeNode;
		#endregion Inverse Attributes

		#region Name
		internal static string ConnectionKeyword = ResourceStrings.LookupString(17704);
		public override string KeyWord { get { return ConnectionKeyword; } }
		#endregion Name


		internal IfcAxis2Placement3D ConditionCoordinate
		{
			// The as-cast yields null when the entity at that id is not an IfcAxis2Placement3D.
			get { return mModel.Entities[condCoord] as IfcAxis2Placement3D; }
			set { condCoord = value == null ? 0 : value.StepId; }
		}

		/// <summary>
		/// STPEntity constructor: IfcStructuralPointConnection()
		/// <para>Call this if the inherited classes need to call their own constructror.</para>
		/// </summary>
		public IfcStructuralPointConnection()
		{
		}

		/// <summary> Copy Constructor </summary>
		internal IfcStructuralPointConnection(IfcStructuralPointConnection other) : base(other)
		{
		}

		/// <summary>
		/// Chains to the internal constructor with a new empty line list, then sets the name.
		/// </summary>
		public IfcStructuralPointConnection(IfcStructuralAnalysisModel sm, string name, Point3d pt, IfcBoundaryNodeCondition optBC, IfcAxis2Placement3D conditionCoord, int id) : this(sm, pt, optBC, conditionCoord, id, new List<int>())
		{
			Name = name;
		}

		/// <summary>
		/// STPEntity constructor: 
		/// </summary>
		internal IfcStructuralPointConnection(IfcStructuralAnalysisModel sm, Point3d pt, IfcBoundaryNodeCondition optBC, IfcAxis2Placement3D conditionCoord, int id, List<int> lines) : base(sm, new IfcVertexPoint(sm.mModel, pt, lines), optBC, id, lines)
		{
			// Uses StepId, so it runs after the base constructor has built the vertex point and
			// the boundary condition.
			sm.PointConnections.Add(this);
			treeNode = sm.NodeTree.AddNode(StepId, pt);
			if (conditionCoord != null) condCoord = conditionCoord.StepId;
		}


		#region STEP File Parsing

		/// <summary>
		/// Parse a STEP line into an STPEntity.
		/// </summary>
		internal static IfcStructuralPointConnection Parse(string strDef)
		{
			IfcStructuralPointConnection ent = new IfcStructuralPointConnection();
			int ipos = 0;
			ParseConnectionFields(ent, UtilityIFC.Options.Split(strDef), ref ipos);
			return ent;
		}

		internal static void ParseConnectionFields(IfcStructuralPointConnection ent, List<string> arrFields, ref int ipos)
		{
			IfcStructuralConnection.parseFields(ent, arrFields, ref ipos);
			// A record without the trailing field leaves condCoord at 0 instead of reading past
			// the end of the list.
			if (ipos >= arrFields.Count) return;
			ent.condCoord = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
		}
		#endregion

		#region STEP File Creation
		internal override string STPData()
		{
			// The condition coordinate is only written when the export schema is not IFC2x3; in
			// that case a 0 id becomes "$", otherwise "#id", after a comma.
			return base.STPData() + (mModel.ExportFlag == IfcSchemaStatus.IFC2x3 ? "" : "," + UtilityIFC.Options.FormatRefValue(condCoord));
		}
		#endregion

		/// <summary>
		/// Requires a vertex point in the representation, because FindVertexPoint returns null when
		/// none is found.
		/// </summary>
		internal Point3d Location { get { return FindVertexPoint()._Pt3d; } }
		internal	IfcVertexPoint FindVertexPoint()
		{
			// Walks shape, then topology representations, then items, and returns the first
			// IfcVertexPoint; items of other types are skipped by the as-casts.
			if ((Representation as IfcProductDefinitionShape) is IfcProductDefinitionShape pds)
				foreach (var rep in pds.Representations)
					if ((rep as IfcTopologyRepresentation) is IfcTopologyRepresentation ifcTopologyRepresentation)
						foreach (var item in ifcTopologyRepresentation.Items)
							if ((item as IfcVertexPoint) is IfcVertexPoint vertexPt)
								return vertexPt;
			return null;
		}
		internal void ApplyBoundaryCondition(IfcBoundaryNodeCondition bc)
		{
			setBoundaryCondition(bc);
		}
		internal IfcBoundaryNodeCondition GetBoundaryCondition()
		{
			// An id of 0 or less means no boundary condition is set.
			if (BoundaryConditionId <= 0)
				return null;
			return mModel.Entities[BoundaryConditionId] as IfcBoundaryNodeCondition;
		}

		public override bool Destruct(bool children)
		{
			// The node is removed only when the base destruct reports success and an analysis
			// model is found.
			bool ret = base.Destruct(children);
			if (ret)
			{
				IfcStructuralAnalysisModel sm = FindStructAnalysisModel(false);
				if (sm != null) sm.NodeTree.RemoveNode(treeNode);
			}
			return ret;
		}
		#region Request Nodes, Entities in Bulk)
		/// <summary>
		/// Forces the node to expand when a condition coordinate is set, so that placement can be
		/// listed beneath it.
		/// </summary>
		public override void RequestRootNode(TreeNodeBase node, bool expand) { base.RequestRootNode(node, expand || condCoord > 0); }
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			if (condCoord > 0) mModel.Entities[condCoord].RequestRootNode(node, false);
		}

		#endregion

	}
}
