using System.Windows.Forms;
using DALSALIO.IFC;

namespace DALSALIO.Forms
{
    /// <summary>
    /// A node of the model tree. An entity adds itself below a node with RequestRootNode; a node
    /// that can open gets a dummy child until its real children are asked for.
    /// </summary>
    public partial class TreeNodeBase : TreeNode
    {
        internal const string DummyText = "...";
        internal STPEntity Entity;

        public TreeNodeBase() { }
        public TreeNodeBase(string text) : base(text) { }

        internal int Id { get { return Entity == null ? 0 : Entity.Index; } }

        internal TreeNodeBase AddEntityNode(STPEntity e, bool expand)
        {
            TreeNodeBase n = new TreeNodeBase("#" + e.Index + " " + e.KeyWord) { Entity = e };
            if (expand) n.Nodes.Add(new TreeNodeBase(DummyText));
            Nodes.Add(n);
            return n;
        }

        internal void RemoveDummyNode()
        {
            if (Nodes.Count > 0 && Nodes[0] is TreeNodeBase d && d.Entity == null && d.Text == DummyText) Nodes.RemoveAt(0);
        }
    }

    /// <summary>
    /// Fills a tree view: nodes' children are built when the node is opened.
    /// </summary>
    public partial class TreeViewStrategy
    {
        internal TreeView View;

        public TreeViewStrategy(TreeView view)
        {
            View = view;
            View.BeforeExpand += (s, e) => { TreeNodeBase n = e.Node as TreeNodeBase; if (n != null && n.Entity != null) { n.RemoveDummyNode(); if (n.Nodes.Count == 0) n.Entity.RequestNodes(this, n); } };
        }
    }
}
