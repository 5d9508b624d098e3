using System;
using System.Collections.Generic;
using Rhino;
using Rhino.DocObjects;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    /// <summary>
    /// IfcRelDeclares has the objective to relate IfcDefinitionSelect including Ifcpropertydefinition objects in the place of an IfcContext:
    /// </summary>
    public class IfcRelDeclares : IfcRelationship
    {
        /// <summary>
        /// The keyword is looked up once, when the type loads, and is shared by every instance.
        /// </summary>
        internal static string EntityKeyword = ResourceStrings.LookupString(19794);

        /// <summary>
        /// Gets the keyword.
        /// </summary>
        public override string KeyWord
        {
            get { return EntityKeyword; }
        }

        /// <summary>
        /// Instance index of the context; 0 means unset, and STPData then writes nothing.
        /// </summary>
        private int mRelatingContext;
        /// <summary>
        /// The context with which this application defining object is associated with.
        /// </summary>
        /// 
        internal IfcContext Context
        {
            get
            {
                return Model.Instances[mRelatingContext] as IfcContext;
            }
        }
        internal IfcContext RelatingObject { get { return Context; } }

        private List<int> mRelatedDefinitions = new List<int>();
        /// <summary>
        /// A list of one or more application defining objects that are declared by the related context.
        /// </summary>
        /// 
        public List<IfcDefinitionSelect> RelatedDefinitions
        {
            get
            {
                return mRelatedDefinitions.ConvertAll<IfcDefinitionSelect>(definitionIndexToObject);
            }
        }

        internal IfcRelDeclares()
        {

        }

        internal IfcRelDeclares(IfcRelDeclares relDeclares)
            : base(relDeclares)
        {

            mRelatingContext = relDeclares.mRelatingContext;
            // Copies the indices into this instance's own list rather than sharing the source
            // list.
            mRelatedDefinitions.AddRange(relDeclares.mRelatedDefinitions);
        }
        /// <summary>
        /// Creates a IfcRelDeclares object by creating the List from the definition paramter. If null a list will be created, if this is not desired use the internal constructor.
        /// <param name="c">The context to be related to.</param>
        ///<param name="definition">The spatial element to be contained.</param>
        ///</summary>
        public IfcRelDeclares(IfcContext c, IfcDefinitionSelect definition) : this(c, definition, new List<int>()) { }

        /// <summary>
        /// Registers with the context's declarations at once; the definition list starts empty.
        /// </summary>
        internal IfcRelDeclares(IfcContext context, List<int> genData)
            : base(context.Model, genData)
        {
            mRelatingContext = context.Index;
            context.declarations.Add(this);
        }

        /// <summary>
        /// Wraps the single definition in a one-item list and uses the list constructor.
        /// </summary>
        internal IfcRelDeclares(IfcContext context, IfcDefinitionSelect productDefinition, List<int> genData)
            : this(context, new List<IfcDefinitionSelect> { productDefinition }, genData) { }
        /// <summary>
        /// Created RelatedDeclares object containing the passed context and (list of) spatial elements.
        /// </summary>
        /// <param name="context">The context to be related to.</param>
        ///<param name="definitions">List of the to-be contained spatial elements.</param>
        ///<param name="genData">The common GUID.</param>
        internal IfcRelDeclares(IfcContext context, List<IfcDefinitionSelect> definitions, List<int> genData)
            : this(context, genData)
        {

            // Each definition's HasContext is set to this relationship, replacing any earlier one.
            for (int i = 0; i < definitions.Count; i++)
            {
                mRelatedDefinitions.Add(definitions[i].Index);
                definitions[i].HasContext = this;
            }

        }
        /// <summary>
        /// Adds a DefinitionSelect to RelatedDefinitions
        /// </summary>
        /// <param name="definition"></param>
        internal void AddDefinition(IfcDefinitionSelect definition)
        {
            mRelatedDefinitions.Add(definition.Index);
            definition.HasContext = this;
        }

        /// <summary>
        /// Removes only the first matching index and clears the definition's HasContext.
        /// </summary>
        internal void RemoveDefinition(IfcDefinitionSelect definition)
        {
            mRelatedDefinitions.Remove(definition.Index);
            definition.HasContext = null;
        }

        internal static IfcRelDeclares Parse(string strDef)
        {

            IfcRelDeclares ifcRelDeclares = new IfcRelDeclares();
            int ipos = 0;
            ParseFields(ifcRelDeclares, UtilityIFC.Options.ParseFields(strDef), ref ipos);

            return ifcRelDeclares;
        }

        internal static void ParseFields(IfcRelDeclares ifcRelDeclares, List<string> arrFields, ref int ipos)
        {
            IfcRelationship.parseFields(ifcRelDeclares, arrFields, ref ipos);
            ifcRelDeclares.mRelatingContext = UtilityIFC.Options.ParseTarget(arrFields[ipos++]);
            ifcRelDeclares.mRelatedDefinitions = UtilityIFC.Options.ParseList(arrFields[ipos++]);
        }

        /// <summary>
        /// Nothing is written for an IFC2x3 export, an unset context, or an empty definition list.
        /// </summary>
        internal override string STPData()
        {
            if (Model.ExportFlag == Schema.IFC2x3)
                return "";
            if (mRelatingContext == 0)
                return "";
            if (mRelatedDefinitions.Count == 0)
                return "";

            // The list is built first, but the output order is inherited fields, then the context,
            // then the list, which matches ParseFields.
            string strWrite = ",(" + UtilityIFC.Options.STEPString(mRelatedDefinitions[0]);
            for (int icnt = 1; icnt < mRelatedDefinitions.Count; icnt++)
            {
                strWrite += "," + UtilityIFC.Options.STEPString(mRelatedDefinitions[icnt]);
            }
            var head = base.STPData();
            var context = UtilityIFC.Options.STEPString(mRelatingContext);
            return head + "," + context + strWrite + ")";
        }

        /// <summary>
        /// Restores the context and definition back-links after loading, then lets the base class
        /// link its own.
        /// </summary>
        internal override void LinkInverses()
        {
            //append this to the IfcContext's list
            Context.declarations.Add(this);

            for (int i = 0; i < mRelatedDefinitions.Count; i++)
            {
                IfcDefinitionSelect definition = Model.Instances[mRelatedDefinitions[i]] as IfcDefinitionSelect;
                definition.HasContext = this;
            }

            base.LinkInverses();
        }
        /// <summary>
        /// Passing the recursion down through the RelatedDefinitions
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="node"></param>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // Clears the placeholder child before the real definition nodes are added.
            node.RemoveDummyNode();
            for (int i = 0; i < mRelatedDefinitions.Count; i++)
            {
                Model.Instances[mRelatedDefinitions[i]].RequestRootNode(node, false);
            }
        }

        /// <summary>
        ///  /// Passing the recursion down through the RelatedDefinitions
        /// </summary>
        /// <param name="node"></param>
        /// <param name="expand"></param>
        /// 
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Marks the node as expanded whenever there is at least one definition, even when the
            // caller passed false.
            base.RequestRootNode(node, expand || mRelatedDefinitions.Count > 0);
        }

        private IfcDefinitionSelect definitionIndexToObject(int intDefinition)
        {
            return Model.Instances[intDefinition] as IfcDefinitionSelect;
        }
    }
}
