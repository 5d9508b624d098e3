/*
 * An abstract base for structural items in an analysis model. Creating one adds it to the model's
 * first group relation, sets its sequence number and default name, and increments the project
 * tracker. Model and physical-element lookups scan the item's assignments. Serialization stores
 * only the ToString text.
 */
namespace DALSALIO.IFC
{
    using System;
    using System.Collections.Generic;

    using Rhino.Geometry;
    using DALSALIO.Forms;
    using DALSALIO.Geometry;

    using DALSALIO.Structure;

    public abstract class IfcStructuralItem : IfcProduct, IStepObject, IfcInterface, IStructObj, System.Runtime.Serialization.ISerializable, IDisposable
    {
        /// <summary>
        /// Exposed as ID, and set from nID on construction.
        /// </summary>
        internal int SequenceId;

        internal List<StructuralAssignment> Assignments2 = new List<StructuralAssignment>();

        protected IfcStructuralItem() { }

        protected IfcStructuralItem(IfcStructuralItem orig) : base(orig) { }

        /// <summary>
        /// If Name is empty it becomes nID as text. If Name is already set and Description is
        /// non-empty, Description is replaced by nID.
        /// </summary>
        internal IfcStructuralItem(IfcStructuralAnalysisModel mod, IfcRepresentationItem item,  int nID, List<int> actIds):
            base(mod.ifcProject, null, null, item, actIds)
        {
            // The model must have at least one group relation, because the item is always added to
            // the first one.
            mod.IsGroupedBy[0].AddRelatedObject(this);
            if (string.IsNullOrEmpty(Name)) Name = nID.ToString();
            else if (!string.IsNullOrEmpty(Description)) Description = nID.ToString();
            SequenceId = nID;
            ifcProject.Tracker.Increment();
        }

        /// <summary>
        /// Same as the other constructor, but the representation is first wrapped in a product
        /// definition shape with empty name and description.
        /// </summary>
        internal IfcStructuralItem(IfcStructuralAnalysisModel mod, IfcRepresentation rep, int nID, List<int> actIds) :
            base(mod.ifcProject, null, null, new IfcProductDefinitionShape("", "", rep, null, actIds), actIds)
        {
            mod.IsGroupedBy[0].AddRelatedObject(this);
            if (string.IsNullOrEmpty(Name)) Name = nID.ToString();
            else if (!string.IsNullOrEmpty(Description)) Description = nID.ToString();
            SequenceId = nID;
            ifcProject.Tracker.Increment();
        }


        protected static void parseFields(IfcStructuralItem i, List<string> arrFields, ref int ipos)
        {
            IfcProduct.parseFields(i, arrFields, ref ipos);
        }

        public int ID { get { return SequenceId; } set { SequenceId = value; } }

        /// <summary>
        /// GlobalId is stored as a string and converted through GuidEncoder in both directions.
        /// </summary>
        public Guid Uuid { get { return GuidEncoder.Decode(GlobalId); } set { GlobalId = GuidEncoder.Encode(value); } }

        /// <summary>
        /// It always reads false, and setting it has no effect.
        /// </summary>
        public bool Dummy {get {return false;} set{;}  }

        // constructores para deserializar / constructor for deserialization

        public IfcStructuralItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        /// <summary>
        /// Serialization writes one value named text holding ToString(). The deserialization
        /// constructor reads nothing back.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("text", ToString());
        }

        /// <summary>
        /// The result of Destruct is ignored, so this returns true even when the destruction is
        /// refused.
        /// </summary>
        public virtual bool deleteObj(bool removeHigher) { Destruct(removeHigher); return true; }

        public void Dispose() { }

        /// <summary>
        /// This overload removes nothing and returns true.
        /// </summary>
        public virtual bool deleteObj() { return true; }

        public override IfcStructuralAnalysisModel FindStructAnalysisModel(bool strict)
        {
            // The first group assignment whose group is an analysis model wins. With strict set
            // and none found the result is null; otherwise the base lookup runs.
            for (int i = 0; i < Assignments.Count; i++)
            {
                IfcRelAssignsToGroup rel = Assignments[i] as IfcRelAssignsToGroup;
                if (rel == null) continue;
                IfcStructuralAnalysisModel sm = rel.RelatingGroup as IfcStructuralAnalysisModel;
                if (sm != null) return sm;
            }
            if (strict) return null;
            return base.FindStructAnalysisModel(false);
        }

        public override IfcStructuralAnalysisModel CreateOrFindStructAnalysisModel()
        {
            // The search is the same as in FindStructAnalysisModel, but with no match the base
            // method may create a model.
            for (int i = 0; i < Assignments.Count; i++)
            {
                IfcRelAssignsToGroup rel = Assignments[i] as IfcRelAssignsToGroup;
                if (rel == null) continue;
                IfcStructuralAnalysisModel sm = rel.RelatingGroup as IfcStructuralAnalysisModel;
                if (sm != null) return sm;
            }
            return base.CreateOrFindStructAnalysisModel();
        }

        internal virtual IfcElement getPhysical()
        {
            // Returns the first product assignment whose relating product is an IfcElement, or
            // null if there is none. The analysis model uses this to skip baking members that
            // already have a physical element.
            foreach (IfcRelAssigns rl in Assignments)
            {
                IfcRelAssignsToProduct rap = rl as IfcRelAssignsToProduct;
                if (rap == null)
                    continue;
                IfcElement el = rap.RelatingProduct as IfcElement;
                if (el == null) continue;
                return el;
            }
            return null;
        }
    }
}
