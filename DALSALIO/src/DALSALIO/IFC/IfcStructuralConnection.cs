/*
 * An abstract connection adds a boundary-condition step id, written after the structural item
 * fields, and an inverse list of member connections. Destruct refuses while any member connection
 * remains. Tree views show the boundary condition and then each connection as children.
 */
namespace DALSALIO.IFC
{
    using System.Collections.Generic;

    using Rhino.Geometry;
    using DALSALIO.Forms;

    public abstract class IfcStructuralConnection : IfcStructuralItem
    {
        /// <summary>
        /// This stays 0 when no condition is given, and the tree code treats only positive ids as
        /// set.
        /// </summary>
        internal int BoundaryConditionId;
        
        /// <summary>
        /// An inverse relation: it is not written by STPData and is not filled from parsed fields
        /// here.
        /// </summary>
        internal List<MemberConnection> ConnectedMembers = new List<MemberConnection>();   // INVERSE

        protected IfcStructuralConnection() { }

        protected IfcStructuralConnection(IfcStructuralConnection orig) : base(orig)         
        {
            BoundaryConditionId = orig.BoundaryConditionId;
        }

        internal IfcStructuralConnection(IfcStructuralAnalysisModel mod, IfcRepresentationItem item,
            IfcBoundaryCondition bc, int nID, List<int> actIds) : base(mod,item, nID, actIds)
        {
            if (bc != null) BoundaryConditionId = bc.StepId;
        }
        
        /// <summary>
        /// The item fields come first, then one boundary-condition reference.
        /// </summary>
        protected static void parseFields(IfcStructuralConnection c, List<string> arrFields, ref int ipos)
        {
            IfcStructuralItem.parseFields(c, arrFields, ref ipos);
            c.BoundaryConditionId = UtilityIFC.Options.ParseIfcRef(arrFields[ipos++]);
        }

        internal override string STPData()
        {
            return base.STPData() + "," +  UtilityIFC.Options.WriteIfcItem(BoundaryConditionId);
        }

        /// <summary>
        /// The bc argument must be non-null, since its StepId is read directly.
        /// </summary>
        protected void setBoundaryCondition(IfcBoundaryCondition bc) { BoundaryConditionId = bc.StepId; }

        public override bool Destruct(bool children)
        {
            // It returns false without destroying anything while any member connection remains, so
            // those connections must be removed first.
            if (ConnectedMembers.Count != 0) return false;
            return base.Destruct(children);
        }


        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || BoundaryConditionId > 0 || ConnectedMembers.Count > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            TreeViewStrategy treeView1 = treeView;
            TreeNodeBase node1 = node;
            base.RequestNodes(treeView1, node1);
            // Children are added as collapsed nodes: the boundary condition first, then each
            // member connection in list order.
            if (BoundaryConditionId > 0)
                ifcProject.Entities[BoundaryConditionId].RequestRootNode(node, false);
            foreach (MemberConnection rc in ConnectedMembers)
                rc.RequestRootNode(node, false);
        }

    }
}
