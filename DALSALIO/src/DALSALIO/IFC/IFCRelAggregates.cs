/*
 * IfcRelAggregates ties one relating object definition to a set of related ones. It stores only
 * their step ids and resolves them through model.Entities each time they are read. Building one
 * with objects wires both sides at once: the parent lists it in Aggregates and each child points
 * back through AggregateRelation. Parse fills only the ids and leaves that wiring to
 * RegisterReferences. AddRelatedObject, RemoveRelatedObject and Destruct keep both sides matched,
 * and STPData writes the ids back out in the same field order that ParseAggregateFields reads.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.DocObjects;
using DALSALIO.Forms;
using Rhino;
using System.Linq;

namespace DALSALIO.IFC {
    /// <summary>
    /// IFC4 IfcRelDecomposes
	/// ENTITY IfcRelAggregates;
	///     SELF\IfcRelDecomposes.RelatingObject : IfcObjectDefinition(as aggregate);
	///     SELF\IfcRelDecomposes.RelatedObjects : SET [1:?] OF IfcObjectDefinition;
	/// WHERE
	///	    CorrectTypeAssignment : NOT('IFC4.IFCPROJECT' IN TYPEOF(SELF\IfcRelDecomposes.RelatedObjects[1]));
	/// END_ENTITY;
    /// </summary>
    public class IfcRelAggregates : IfcRelDecomposes {
		// ENTITY IfcRelAggregates
		#region Fields
        internal static string AggregatesKeyWord = "IFCRELAGGREGATES";
		/// <summary>
		/// Step id of the parent object, resolved through model.Entities whenever RelatingObject is
		/// read.
		/// </summary>
		internal int RelatingObjectId; //:IfcObjectDefinition
		/// <summary>
		/// Step ids of the parts, written by STPData in list order.
		/// </summary>
		internal List<int> RelatedObjectIds = new List<int>(); //SET [1:?] OF IfcObjectDefinition;
        #endregion

		// ENTITY IfcRelAggregates
        #region Properties
        public override string KeyWord { get { return AggregatesKeyWord; } }
		/// <summary>
		/// Looked up on every read, so later changes to the entity table show through; the result
		/// is null when the entity is not an IfcObjectDefinition.
		/// </summary>
		public IfcObjectDefinition RelatingObject { get { return model.Entities[RelatingObjectId] as IfcObjectDefinition; } }
		/// <summary>
		/// Builds a new list on every read, with one entry per id; an entry is null where its
		/// entity is not an IfcObjectDefinition.
		/// </summary>
		public List<IfcObjectDefinition> RelatedObjects { get { return RelatedObjectIds.ConvertAll(ToObjectDefinition); } }
		#endregion
		#region Constructor
		internal IfcRelAggregates() {	}
		/// <summary>
		/// The id list is copied into a new list, so editing the copy's parts leaves the source
		/// relation unchanged.
		/// </summary>
		internal IfcRelAggregates(IfcRelAggregates r) : base(r) { RelatingObjectId = r.RelatingObjectId; RelatedObjectIds = new List<int>(r.RelatedObjectIds.ToArray()); }
		/// <summary>
		/// Registers with the parent's Aggregates at once; the related ids stay empty here and are
		/// filled by the chained constructors below.
		/// </summary>
		internal IfcRelAggregates(IfcObjectDefinition relating, List<int> genData) : base(relating.model, genData) {
			RelatingObjectId = relating.StepId;
			relating.Aggregates.Add(this);
		}
		internal IfcRelAggregates(IfcObjectDefinition relating, IfcObjectDefinition rel, List<int> genData) : this(relating, new List<IfcObjectDefinition> { rel }, genData) {}
		/// <summary>
		/// Each id is recorded in input order, and each child's AggregateRelation is set so that it
		/// points back to this relation.
		/// </summary>
		internal IfcRelAggregates(IfcObjectDefinition relating, List<IfcObjectDefinition> rel, List<int> genData) : this(relating, genData) {
			for (int i = 0; i < rel.Count; i++) {
				RelatedObjectIds.Add(rel[i].StepId);
				if (rel[i] != null) { rel[i].AggregateRelation = this; }
			}
		}
		internal IfcRelAggregates(STPModelData model, string oName, string oType, IfcObjectDefinition relating, List<int> genData)
			: this(relating, genData) {
			// For oName "Beam1" and oType "Assembly", Name becomes "Beam1-RelAggregates" and
			// Description becomes "Beam1RelationshipToParentAssembly Aggregation", with no
			// separator before oType.
			Name = oName + "-RelAggregates";
			Description = oName + "RelationshipToParent" + oType + " Aggregation";
		}
		internal IfcRelAggregates(STPModelData model, string oName, string oType, IfcObjectDefinition relating, IfcObjectDefinition rel, List<int> genData)
			: this(relating, rel, genData) {
			Name = oName + "-RelAggregates";
			Description = oName + "RelationshipToParent" + oType + " Aggregation";
		}
		internal IfcRelAggregates(string oName, string oType, IfcObjectDefinition relating, List<IfcObjectDefinition> rel, List<int> genData)
			: this(relating, rel, genData) {
			Name = oName + "-RelAggregates";
			Description = oName + "RelationshipToParent" + oType + " Aggregation";
		}
		#endregion
		#region Object Internals
		/// <summary>
		/// Only ids are set here; the links to the parent and children are made later by
		/// RegisterReferences, once model.Entities holds the targets.
		/// </summary>
		internal static IfcRelAggregates Parse(string strDef) {
			IfcRelAggregates re = new IfcRelAggregates();
			int ipos = 0;
			ParseAggregateFields(re, UtilityIFC.Options.SplitFields(strDef), ref ipos);
			return re;
		}
		/// <summary>
		/// Reads the decomposes base fields first, then the relating id, then the id list,
		/// advancing ipos past each field; this order matches STPData.
		/// </summary>
		internal static void ParseAggregateFields(IfcRelAggregates re, List<string> arrFields, ref int ipos) {
			IfcRelDecomposes.ParseDecomposesFields(re, arrFields, ref ipos);
            re.RelatingObjectId = UtilityIFC.Options.ParseId(arrFields[ipos++]);
            re.RelatedObjectIds = UtilityIFC.Options.ParseIdList(arrFields[ipos++]);
		}
		/// <summary>
		/// Restores the back-links for a parsed instance: it adds itself to the parent's Aggregates
		/// and points each resolvable child at itself, skipping null entries.
		/// </summary>
		internal override void RegisterReferences(){
			RelatingObject.Aggregates.Add(this);
			List<IfcObjectDefinition> arrIfcObjects = RelatedObjects;
			for (int i = 0; i < arrIfcObjects.Count; i++) {
				if (arrIfcObjects[i] != null) { arrIfcObjects[i].AggregateRelation = this; }
			}
		}
		/// <summary>
		/// Add an IfcObjectDefinition that belongs to this relationship
		/// </summary>
		/// <param name="rel">An appropriate IfcObjectDefinition</param>
		internal bool AddRelatedObject(IfcObjectDefinition rel) {
			// A duplicate is refused with false, and nothing changes.
			if (RelatedObjectIds.Contains(rel.StepId)) { return false; }
			RelatedObjectIds.Add(rel.StepId);
			rel.AggregateRelation = this;
			return true;
		}
		/// <summary>
		/// Remove an IfcObjectDefinition that belongs to this relationship
		/// </summary>
		/// <param name="rel">An appropriate IfcObjectDefinition</param>
		internal bool RemoveRelatedObject(IfcObjectDefinition rel) {
			// The child's back-link is cleared first, even when the child is not a member.
			rel.AggregateRelation = null;
			// If this child is the last part, an IfcElementAssembly parent is cleared before
			// removal. Example: with ids [12], removing 12 calls ClearAggregation, empties the
			// list and returns true.
			if (RelatedObjectIds.Count == 1 && RelatedObjectIds[0] == rel.StepId) {
				IfcElementAssembly el = RelatingObject as IfcElementAssembly;
				if (el != null) { el.ClearAggregation(); }
			}
			return RelatedObjectIds.Remove(rel.StepId);
		}
		/// <summary>
		/// Detaches from the parent first. With children true, each child is destroyed recursively;
		/// otherwise it is only unlinked. The base destruct runs last.
		/// </summary>
		public override bool Destruct(bool children){
			IfcObjectDefinition ifcObject = RelatingObject;
			if(ifcObject != null){ ifcObject.RemoveAggregate(this); }
			List<IfcObjectDefinition> arrIfcObjects = RelatedObjects;
			for (int i = 0; i < arrIfcObjects.Count; i++) {
				ifcObject = arrIfcObjects[i];
				if(ifcObject != null){
					if(children){ ifcObject.Destruct(true); }
					else{ ifcObject.AggregateRelation = null; }
				}
			}
			return base.Destruct(children);
		}
		internal override string STPData() {
			string sData = "";
			// With no parts the entity writes nothing at all.
			if (RelatedObjectIds.Count <= 0) { return ""; }
			sData = UtilityIFC.Options.FormatId(RelatedObjectIds[0]);
			for (int i = 1; i < RelatedObjectIds.Count; i++) { sData = sData + "," + UtilityIFC.Options.FormatId(RelatedObjectIds[i]); }
			// For relating id 3 and parts [5,7], the result is base data + "," + FormatId(3) +
			// ",(" + FormatId(5) + "," + FormatId(7) + ")".
			return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingObjectId) + ",(" + sData + ")";
		}
		/// <summary>
		/// Only IfcProduct children add their global ids; other kinds are skipped.
		/// </summary>
		internal void CollectProductKeys(HashSet<string> hsGlobalIds){
			List<IfcObjectDefinition> arrRelObjs = RelatedObjects;
			foreach(IfcObjectDefinition iod in arrRelObjs){
				IfcProduct ip = iod as IfcProduct;
				if(ip != null){ ip.CollectGlobalIds(hsGlobalIds); }
			}
		}
		/// <summary>
		/// Fills the dictionary from IfcProduct children only.
		/// </summary>
		internal void IndexProducts(Dictionary<string, IfcProduct> diGlobalIds){
			List<IfcObjectDefinition> arrRelObjs = RelatedObjects;
			foreach(IfcObjectDefinition iod in arrRelObjs){
				IfcProduct ip = iod as IfcProduct;
				if(ip != null){ ip.CollectProducts(diGlobalIds); }
			}
		}
		/// <summary>
		/// Adds each resolvable child's SelectObjects count to the base count; ids that do not
		/// resolve add nothing.
		/// </summary>
		internal override int CountNestedItems(){
			int iSum = 0;
			//Aggregates can have None or Many
			for(int i=0; i<RelatedObjectIds.Count; i++){
				IfcObjectDefinition ifcObject = model.Entities[RelatedObjectIds[i]] as IfcObjectDefinition;
				if(ifcObject != null){ iSum += ifcObject.SelectObjects(); }
			}
			return iSum + base.CountNestedItems();
		}
		#endregion
		#region Queries
		/// <summary>
		/// A child that is a building element is added itself, and its own nested elements from
		/// GetBuildingElements are added after it.
		/// </summary>
		internal List<IfcBuildingElement> CollectBuildingElements(){
			List<IfcBuildingElement> al = new List<IfcBuildingElement>();
			List<IfcObjectDefinition> arrDecomposed = RelatedObjects;
			foreach(IfcObjectDefinition ifd in arrDecomposed){
				if(ifd != null){
					IfcBuildingElement element = ifd as IfcBuildingElement;
					if(element != null){ al.Add(element); }
					al.AddRange(ifd.GetBuildingElements());
				}
			}
			return al;
		}

        /// <summary>
        /// Delegates to the parent with false, so it only searches.
        /// </summary>
        internal IfcStructuralAnalysisModel FindStructuralModel() {
            IfcObjectDefinition ifcObject = model.Entities[RelatingObjectId] as IfcObjectDefinition;
			if (ifcObject != null) { return ifcObject.FindStructAnalysisModel(false); }
			return null;
        }

        /// <summary>
        /// Unlike FindStructuralModel, this lets the parent create the model when none is found.
        /// </summary>
        internal IfcStructuralAnalysisModel EnsureStructuralModel() {
            IfcObjectDefinition ifcObject = model.Entities[RelatingObjectId] as IfcObjectDefinition;
			if (ifcObject != null) { return ifcObject.CreateOrFindStructAnalysisModel(); }
			return null;
        }

        /// <summary>
        /// Mechanical fasteners are held back and exported after all other products, so their guids
        /// come last. iTotalSegments keeps accumulating across every bake call.
        /// </summary>
        internal List<Guid> ExportProducts(double offset, Rhino.DocObjects.Layer layer, bool bOpenings, ref int iTotalSegments){
			List<Guid> gl = new List<Guid>();
			List<IfcObjectDefinition> arrDecomposed = RelatedObjects;
            List<IfcMechanicalFastener> arrVariants = new List<IfcMechanicalFastener>();
            foreach (IfcObjectDefinition iod in arrDecomposed){
                IfcProduct ip = iod as IfcProduct;
                if (ip == null) { continue; }
                IfcMechanicalFastener pv = ip as IfcMechanicalFastener;
                if (pv != null) { arrVariants.Add(pv); continue; }
                gl.AddRange(ip.BakeIntoDocument(offset, layer, bOpenings, ref iTotalSegments));
            }
            foreach (IfcMechanicalFastener pv in arrVariants)
            {
                gl.AddRange(pv.CollectGuids(offset, layer, bOpenings, ref iTotalSegments));
            }
			return gl;
		}

		#endregion
		#region Tree
		/// <summary>
		/// Each resolvable child adds its nodes under the same tree node, in id order.
		/// </summary>
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
			for (int i = 0; i < RelatedObjectIds.Count; i++) {
				IfcRoot ifcRoot = model.Entities[RelatedObjectIds[i]] as IfcRoot;
				if(ifcRoot != null)
				{ ifcRoot.RequestNodes(treeView, node); }
			}
		}

		/// <summary>
		/// Children are always requested collapsed, whatever expand is.
		/// </summary>
		public override void RequestRootNode(TreeNodeBase node, bool expand) {
			for(int i = 0; i < RelatedObjectIds.Count; i++){
				IfcRoot ifcRoot = model.Entities[RelatedObjectIds[i]] as IfcRoot;
				if(ifcRoot != null)
				{ ifcRoot.RequestRootNode(node, false); }
			}
			
		}
		#endregion

        /// <summary>
        /// Converter behind RelatedObjects; it returns null for entities that are not object
        /// definitions.
        /// </summary>
        private IfcObjectDefinition ToObjectDefinition(int x) { return model.Entities[x] as IfcObjectDefinition; }
    }

}
