/*
 * IfcRelAssigns is the abstract base for relations that assign a list of object definitions to
 * something else. It stores the related step ids, and every related object lists the relation in
 * its Assignments. Constructors that are given objects register at once, while parsed instances
 * register in RegisterReferences. Subclasses call parseFields or parseString first and then read
 * their own relating ids. They also append those ids after this class's STPData output.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using System.Text;

namespace DALSALIO.IFC {
    /// <summary>
    /// IFC4x2 - Aug 2017
    /// http://www.steptools.com/stds/ifc2x4/ifc2x4_final.pdf
	/// ENTITY IfcRelAssigns
  	///	   RelatedObjects : SET [1:?] OF IfcObjectDefinition;
    /// END_ENTITY;
    ///    IfcRelAssignsToProcess,IfcRelAssignsToActor,IfcRelAssignsToProduct,IfcRelAssignsToResource
    /// </summary>
    public abstract class IfcRelAssigns : IfcRelationship {
        // ENTITY IfcRelAssigns
        #region Fields
		internal List<int> RelatedObjectIds = new List<int>(); //IfcObjectDefinition
        #endregion

        #region Properties
		public List<IfcObjectDefinition> RelatedObjects { get { return RelatedObjectIds.ConvertAll(ToObjectDefinition); } }
        #endregion
        #region Constructor
		protected IfcRelAssigns(){}
		protected IfcRelAssigns(IfcRelAssigns i) : base(i){ RelatedObjectIds = new List<int>(i.RelatedObjectIds.ToArray()); }
		protected IfcRelAssigns(STPModelData m, List<int> genData)
			: base(m, genData) { }
		protected IfcRelAssigns(IfcObjectDefinition related, List<int> genData)
			: this(new List<IfcObjectDefinition> { related }, genData) { }
		/// <summary>
		/// The model is taken from the first object, so the list must hold at least one entry; each
		/// object gets this relation in its Assignments.
		/// </summary>
		protected IfcRelAssigns(List<IfcObjectDefinition> relObjects, List<int> genData)
			: base(relObjects[0].model, genData) {
			for(int i = 0; i < relObjects.Count; i++){
				RelatedObjectIds.Add(relObjects[i].StepId);
				relObjects[i].Assignments.Add(this);
			}
		}
		#endregion
		#region Object Internals

        internal override string STPData(){
			// Index 0 is read with no check, so at least one related id is required; the
			// subclasses test Count before calling.
			string sData = base.STPData() + ",(" + UtilityIFC.Options.FormatId(RelatedObjectIds[0]);
			// Above 200 ids a StringBuilder is used to avoid repeated concatenation; both branches
			// produce the same text.
			if(RelatedObjectIds.Count > 200){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(sData);
				for(int i = 1;i < RelatedObjectIds.Count;i++){ sb.Append("," + UtilityIFC.Options.FormatId(RelatedObjectIds[i])); }
				sb.Append(")");
				return sb.ToString();
			} else {
				for(int i = 1;i < RelatedObjectIds.Count;i++){ sData = sData + "," + UtilityIFC.Options.FormatId(RelatedObjectIds[i]); }
				return sData + ")";
			}
		}

        /// <summary>
        /// Reads the relationship fields and the id list, then moves ipos past one more field
        /// without reading it, so subclass fields start after that field.
        /// </summary>
        protected static void parseFields(IfcRelAssigns c, List<string> arrFields, ref int ipos)
        {
            IfcRelationship.parseFields(c, arrFields, ref ipos);
            c.RelatedObjectIds = UtilityIFC.Options.ParseIdList(arrFields[ipos++]);
            ipos = ipos+1;
        }
        /// <summary>
        /// Same layout as parseFields, read from the raw string with a character cursor instead of
        /// split fields.
        /// </summary>
        protected static void parseString(IfcRelAssigns a, string str, ref int pos)
        {
            IfcRoot.parseString(a, str, ref pos);
            a.RelatedObjectIds = UtilityIFC.Options.ParseIdListAt(str, ref pos);
            UtilityIFC.Options.SkipField(str, ref pos);
        }

        /// <summary>
        /// Sums the nested counts of the resolvable related objects only; unlike IfcRelAggregates,
        /// no base count is added.
        /// </summary>
        internal override int CountNestedItems(){
			int iSum = 0;
			//These relationships require one or many
			for(int i=0; i<RelatedObjectIds.Count; i++){
				IfcRoot ifcRoot = model.Entities[RelatedObjectIds[i]] as IfcRoot;
				if(ifcRoot != null){ iSum += ifcRoot.CountNestedItems(); }
			}
			return iSum;
		}

		/// <summary>
		/// There is no duplicate check: adding the same object twice stores its id twice and lists
		/// this relation twice in its Assignments.
		/// </summary>
		internal void AddRelatedObject(IfcObjectDefinition d){
			RelatedObjectIds.Add(d.StepId);
			d.Assignments.Add(this);
		}
		/// <summary>
		/// An exception on one entry is caught and ignored, so the remaining entries still
		/// register; base registration runs after the loop.
		/// </summary>
		internal override void RegisterReferences(){
			List<IfcObjectDefinition> arrRelatedObjects = RelatedObjects;
			for (int iSubRed = 0; iSubRed < arrRelatedObjects.Count; iSubRed++) {
				try {
					IfcObjectDefinition rp = arrRelatedObjects[iSubRed];
					if (rp != null) { rp.Assignments.Add(this); }
				} catch (Exception){ }
			}
			base.RegisterReferences();
		}	
        #endregion
		#region Tree

		/// <summary>
		/// The node is expanded whenever any related id exists, even if the caller asked for it
		/// collapsed.
		/// </summary>
		public override void RequestRootNode(TreeNodeBase node, bool expand) {
			base.RequestRootNode(node, expand || (RelatedObjectIds.Count > 0));
		}

		/// <summary>
		/// Related objects are added as collapsed root nodes before the base nodes.
		/// </summary>
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
			int count = RelatedObjectIds.Count;
			if (count > 0) {
                for (int iRel2 = 0; iRel2 < RelatedObjectIds.Count; iRel2++) {
                    model.Entities[RelatedObjectIds[iRel2]].RequestRootNode(node, false);
                }
            }
			base.RequestNodes(treeView, node);
        }

		/// <summary>
		/// Default for relations with no distribution system; subclasses may override it.
		/// </summary>
		public virtual IfcDistributionSystem getDistributionSystem() { return null; }

        #region Converter
        private IfcObjectDefinition ToObjectDefinition(int x) { return model.Entities[x] as IfcObjectDefinition; }
        #endregion
        #endregion
	}

}
