/*
 * Models a project library as a context entity. The public constructor builds a new one inside an
 * STPModelData, while the parameterless constructor and Parse rebuild one from a STEP record. The
 * two tree-request overrides show its representation contexts and declarations in the form tree.
 * The full constructor throws for the Ifc2x3NotAssigned and Ifc2x3Coordination model views, and it
 * fills in a default name from the resource table when none was given.
 */
using System;
using System.Collections.Generic;

using Rhino.DocObjects;

using DALSALIO.Forms;

using UB = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
    public class IfcProjectLibrary : IfcContext
    {
        public override string KeyWord { get { return ProjectLibraryKeyWord; } }

        internal IfcProjectLibrary() : base() { }

        internal IfcProjectLibrary(IfcProjectLibrary il)
            : base(il)
        {
        }

        /// <summary>
        /// Delegates with an empty id list so callers need not supply one.
        /// </summary>
        public IfcProjectLibrary(STPModelData m, string name, Units.Length l) : this(m, name, l, new List<int>()) { }

        internal IfcProjectLibrary(STPModelData im, string nm, Units.Length ul, List<int> lst) : base(im, nm, ul, lst)
        {
            if (im.IFCModelView == ModelView.Ifc2x3NotAssigned || im.IFCModelView == ModelView.Ifc2x3Coordination)
            { throw new Exception(ResourceStrings.LookupString(23837) + im.IFCModelView); }
            if (string.IsNullOrEmpty(Name))
            { Name = ResourceStrings.LookupString(23849); }
        }

        internal static IfcProjectLibrary Parse(string strDef)
        {
            IfcProjectLibrary ip = new IfcProjectLibrary();
            int i = 0;
            // The counter starts at zero and the context field reader advances it; nothing is read
            // after those fields.
            IfcContext.ParseContextFields(ip, UB.Options.SplitStepFields(strDef), ref i);
            return ip;
        }

        /// <summary>
        /// Forces the root open when it has any representation contexts or declarations, so its
        /// content shows without a click; when both are empty, the caller's flag decides.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // expand enough to see content
            base.RequestRootNode(node, ( expand || RepresentationContexts.Count > 0 || declarations.Count > 0 ) );
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // The placeholder child is removed first so it does not sit beside the real nodes that
            // the base call and the loop add.
            node.RemoveDummyNode(); base.RequestNodes(treeView, node);
            for (int i = 0; i < declarations.Count; i++)
            {
                declarations[i].RequestRootNode(node, false); // Leave child nodes unexpanded
            }
            return;
        }

        internal static string ProjectLibraryKeyWord = ResourceStrings.LookupString(24030);
    }
}
