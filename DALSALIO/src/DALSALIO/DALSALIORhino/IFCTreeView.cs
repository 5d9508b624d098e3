using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DALSALIO.Forms;
using DALSALIO.IFC;

namespace DALSALIO.DALSALIORhino
{
    /// <summary>
    /// The IFC tree panel: the projects of the current exchange model and its products grouped by
    /// kind; a node's children are built when it is opened.
    /// </summary>
    [Guid("7B6E55D0-B8F8-49B1-B329-9529890630D1")] // fixed, it is the panel's id
    public partial class IFCTreeView : UserControl
    {
        internal TreeView mTree = new TreeView();
        internal TreeViewStrategy mStrategy;

        public IFCTreeView()
        {
            mTree.Dock = DockStyle.Fill;
            Controls.Add(mTree);
            mStrategy = new TreeViewStrategy(mTree);
            VisibleChanged += (s, e) => { if (Visible) FillTree(); };
            FillTree();
        }

        internal void FillTree()
        {
            mTree.Nodes.Clear();
            TreeNodeBase root = new TreeNodeBase(VersionInfo.ProductName);
            mTree.Nodes.Add(root);
            if (UtilityIFC.ModelData == null) return;
            foreach (IfcProject proj in UtilityIFC.ModelData.Entities.OfType<IfcProject>())
                proj.RequestRootNode(root, true);
            new ProductClassifierNode("", UtilityIFC.ModelData.Entities.OfType<IfcProduct>().ToList()).RequestRootNode(root, false);
            root.Expand();
        }
    }

    /// <summary>
    /// The dock bar holding the tree panel.
    /// </summary>
    public static partial class prireVikTreeVDockBar
    {
        public static Guid ID()
        {
            return typeof(IFCTreeView).GUID;
        }
    }
}
