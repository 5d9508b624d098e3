/*
 * Base for property entities that carries lists of external reference relationships and constraint
 * relationships. The lists are exposed through properties hidden from the property browser.
 */
namespace DALSALIO.IFC
{
public abstract class IfcPropertyAbstraction : STPEntity, IfcResourceObjectSelect, IfcInterface
    {
        /// <summary>
        /// Returns the live list itself, so a caller that adds items changes this entity.
        /// </summary>
        [System.ComponentModel.Browsable(false)] public System.Collections.Generic.List<IfcExternalReferenceRelationship> HasExternalReferences { get { return externalReferences; } }

        [System.ComponentModel.Browsable(false)] public System.Collections.Generic.List<IfcResourceConstraintRelationship> HasConstraintRelationships { get { return constraintRelationships; } }




        internal System.Collections.Generic.List<IfcExternalReferenceRelationship> externalReferences = new System.Collections.Generic.List<IfcExternalReferenceRelationship>();






        internal System.Collections.Generic.List<IfcResourceConstraintRelationship> constraintRelationships = new System.Collections.Generic.List<IfcResourceConstraintRelationship>();










        /// <summary>
        /// Copies nothing from p, so the new object starts with its own empty relationship lists.
        /// </summary>
        protected IfcPropertyAbstraction(IfcPropertyAbstraction p) { }


        protected IfcPropertyAbstraction() : base() { }




        protected IfcPropertyAbstraction(STPModelData m, System.Collections.Generic.List<int> genData)


        : base(m, genData)

        { }




        /// <summary>
        /// Reads no fields and leaves ipos unchanged, so subclass fields begin at the same
        /// position.
        /// </summary>
        protected static void parseFields(IfcPropertyAbstraction p, System.Collections.Generic.List<string> arrFields, ref int ipos) { }
}
}
