/*
 * Abstract base for feature elements that add to another element; it keeps the projects-element
 * relationships that point at it and uses them in the tree view. It has no STEP attributes of its
 * own, so parsing defers to IfcFeatureElement. The tree-view overrides expand the node whenever
 * projectedBy has entries and list each entry's related feature as a collapsed child.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    #region Feature Element Addition

    public abstract class IfcFeatureElementAddition : IfcFeatureElement
    {
        //multiple = true
        public List<IfcRelProjectsElement> ProjectsElements => projectedBy;
        /// <summary>
        /// Backing list for ProjectsElements, read by both tree-view overrides.
        /// </summary>
        internal List<IfcRelProjectsElement> projectedBy = new List<IfcRelProjectsElement>();

        /// <summary>
        /// no impl ctor
        /// </summary>
        protected IfcFeatureElementAddition() : base() { }

        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="el"></param>
        protected IfcFeatureElementAddition(IfcFeatureElementAddition el) :
            base(el)
        {
        }

        /// <summary>
        /// parseFields
        /// </summary>
        /// <param name="e"></param>
        /// <param name="arrFields"></param>
        /// <param name="ipos"></param>
        protected static void parseFields(IfcFeatureElementAddition e, List<string> arrFields, ref int ipos)
        {
            IfcFeatureElement.parseFields(e, arrFields, ref ipos);
        }

        #region Tree View

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || projectedBy.Count > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Looks up each feature by RelatedFeatureIndex in Model.Entities, because the
            // relationship holds an index rather than an object.
            foreach (var projRel in projectedBy)
                Model.Entities[projRel.RelatedFeatureIndex].RequestRootNode(node, false);
        }
        #endregion
    }
    #endregion Feature Element Addition
}
