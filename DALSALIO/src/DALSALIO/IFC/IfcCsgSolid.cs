/*
 * Stores a solid as a single reference to the root of a Boolean tree kept in the model's entity
 * table. Parse and ParseCsgFields read the inherited solid-model fields and then that reference,
 * and STPData writes them back in the same order, so the two must change together. GetBrep
 * resolves the root through CsgSelect, builds a Brep once per precision level, caches it and hands
 * out copies. Tree-view requests are forwarded to the root entity, so the tree hangs beneath this
 * solid's node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;


namespace DALSALIO.IFC
{
    /// <summary>
    /// The CsgSolid is the result of a regularized Boolean operation of two IfcCsgPrimitives or of an IfcCsgPrimitive and a CSG sub-tree. - BuildingSMART
    /// </summary>
    ///

    public class IfcCsgSolid : IfcSolidModel 
    {

        #region constructors
        internal IfcCsgSolid()
        {

        }
        internal IfcCsgSolid(IfcCsgSolid copy)
            : base(copy)
        {
            // Only the integer index is copied, so the copy points at the same tree entity in the
            // model.
            mTreeRootExpression = copy.mTreeRootExpression;
        }

        /// <summary>
        /// Passes an empty property list to the full constructor.
        /// </summary>
        public IfcCsgSolid(IfcCsgSelect csg) : this(csg, new List<int>())
        {
        }
        /// <summary>
        /// Constructor for the instantiation of the class.
        /// </summary>
        internal IfcCsgSolid(IfcCsgSelect tree, List<int> props) : base(tree.Model, props)
        {
            // Only three model views are accepted; any other view throws before the root reference
            // is stored.
            if (ModelContext.CurrentModelView != ModelView.Ifc4NotAssigned && ModelContext.CurrentModelView != ModelView.Ifc4DesignTransfer && ModelContext.CurrentModelView != ModelView.If2x3NotAssigned) {
                throw new Exception("In Model View Definition is now implemented for " + ModelContext.IFCModelView.ToString());
            }
            // The root is stored by its Index, which CsgSelect later uses as the key into
            // ModelContext.Entities.
            mTreeRootExpression = tree.Index;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Constructor for the parsing of the Definition string.
        /// </summary>
        internal static IfcCsgSolid Parse(string strDef)
        {
            IfcCsgSolid me = new IfcCsgSolid();
            int pos = 0;
            IfcCsgSolid.ParseCsgFields(me, UtilityIFC.Options.Split(strDef), ref pos);
            return me;
        }

        /// <summary>
        /// Reads the attributes from the split definition string.
        /// </summary>
        internal static void ParseCsgFields(IfcCsgSolid me, List<string> lineList, ref int pos)
        {
            // The inherited solid-model fields are read first and advance pos, so pos then points
            // at the root reference.
            IfcSolidModel.ReadSolidFields(me, lineList, ref pos);
            me.mTreeRootExpression = UtilityIFC.Options.ParseRefValue(lineList[pos++]);
        }

        internal override string STPData()
        {
            // The field order here must match ParseCsgFields so that a written record can be
            // parsed back.
            string returnString = base.STPData()
                + UtilityIFC.SplitChar
                + UtilityIFC.Options.FormatRefValue(this.mTreeRootExpression);


            return returnString;
        }


        public override Rhino.Geometry.Brep GetBrep(bool precise)
        {
            // This is null when the stored index does not refer to an IfcCsgSelect, and then no
            // Brep is built.
            var csg = this.CsgSelect;
            if (csg == null) { return null; }
            else if (precise)
            {
                // Each precision has its own cache. If the tree yields null, the cache stays null
                // and the build is tried again on the next call.
                if (this.mBrepPrecise == null)
                    this.mBrepPrecise = csg.GetBrep(true);
                // A duplicate is returned so that callers can transform or change the result
                // without altering the cached Brep.
                if (this.mBrepPrecise != null)
                    return this.mBrepPrecise.DuplicateBrep();
            }
            else
            {
                if (this.mBrepCoarse == null)
                    this.mBrepCoarse = csg.GetBrep(false);
                if (this.mBrepCoarse != null)
                    return this.mBrepCoarse.DuplicateBrep();
            }
            return null;
        }

        /// <summary>
        /// Sets relevant attributes on the Brep object.
        /// </summary>
        /// <param name="atts"></param>
        public override void SetAtts(Rhino.DocObjects.ObjectAttributes atts)
        {
            // The root's attributes are applied first, and the inherited attributes after them.
            this.CsgSelect.SetAtts(atts);
            base.SetAtts(atts);
        }


        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
        {
            // The expand argument is ignored, and the node is always requested expanded.
            base.RequestRootNode(node, true);
        }


        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
            node.RemoveDummyNode();
            // The placeholder child is removed first, and then the root entity adds its own node
            // under this one, unexpanded.
            ModelContext.Entities[this.mTreeRootExpression].RequestRootNode(node, false);
        }
        #endregion
        
        #region fields
        internal static string CsgSolidKeyword = "IFCCSGSOLID";
        private int mTreeRootExpression;
        #endregion
        #region User properties

        internal IfcCsgSelect CsgSelect
        {
            get { return ModelContext.Entities[this.mTreeRootExpression] as IfcCsgSelect; }
        }

        public override string KeyWord
        {
            get { return CsgSolidKeyword; }
        }

        #endregion
    }

}
