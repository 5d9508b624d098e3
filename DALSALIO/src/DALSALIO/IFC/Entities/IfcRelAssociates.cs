/*
 * Keeps the related objects of an association as step ids, read from a field list or a string and
 * written back as an id list. Objects built in code are linked through AddRelated, which records
 * the id and the back link together. Parsed objects get their back links later: RegisterReferences
 * calls LinkRelations, which runs LinkToAssociates once the instance table is filled.
 */
using System;
using System.Collections.Generic;
using Rhino.DocObjects;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcRelAssociates: RelatedObjects SET [1:?] OF IfcDefinitionSelect, kept as step ids.
  /// </summary>
  public abstract partial class IfcRelAssociates : IfcRelationship {
    /// <summary>
    /// The single id list; relatedObjects and RelatedIds return this same list, so a change under
    /// any name shows under all three.
    /// </summary>
    internal List<int> RelatedObjectIndices = new List<int>();
    internal List<int> relatedObjects { get { return RelatedObjectIndices; } }
    internal List<int> RelatedIds { get { return RelatedObjectIndices; } }

    protected IfcRelAssociates() : base() { }
    /// <summary>
    /// A new list, so adding to the copy leaves the source's ids unchanged.
    /// </summary>
    protected IfcRelAssociates(IfcRelAssociates r) : base(r) { RelatedObjectIndices = new List<int>(r.RelatedObjectIndices); }
    protected IfcRelAssociates(STPModelData m, List<int> genData) : base(m, genData) { }

    protected static void parseFields(IfcRelAssociates r, List<string> arrFields, ref int ipos) {
      IfcRelationship.parseFields(r, arrFields, ref ipos);
      // Replaces the list rather than appending to it.
      r.RelatedObjectIndices = UtilityIFC.Options.ParseIdList(arrFields[ipos++]);
    }
    protected static void parseString(IfcRelAssociates r, string str, ref int pos) {
      IfcRelationship.parseString(r, str, ref pos);
      r.RelatedObjectIndices = UtilityIFC.Options.ParseIdListAt(str, ref pos);
    }
    internal override string STPData() {
      // An association with nothing related is not written.
      if (RelatedObjectIndices.Count == 0)
        return "";
      string s = "";
      // With ids 12 and 40, the ids are joined as the first, a comma, then the second, and the
      // result is appended in parentheses after the base fields.
      for (int i = 0; i < RelatedObjectIndices.Count; i++)
        s += (i == 0 ? "" : ",") + UtilityIFC.Options.FormatId(RelatedObjectIndices[i]);
      return base.STPData() + ",(" + s + ")";
    }

    /// <summary>
    /// Lists the object once and gives it the back link.
    /// </summary>
    internal void AddRelated(IfcObjectDefinition o) {
      if (!RelatedObjectIndices.Contains(o.StepId))
        RelatedObjectIndices.Add(o.StepId);
      if (!o.AssociationList.Contains(this))
        o.AssociationList.Add(this);
    }
    internal void AssociateObject(IfcObjectDefinition o) { AddRelated(o); }

    internal override void LinkRelations() { LinkToAssociates(); }
    /// <summary>
    /// After parsing, each related object definition gets its back link.
    /// </summary>
    internal virtual void LinkToAssociates() {
      for (int i = 0; i < RelatedObjectIndices.Count; i++) {
        // Each id is tried as an object definition and as a property definition; an id that is
        // neither gets no back link.
        IfcObjectDefinition o = Model.Instances[RelatedObjectIndices[i]] as IfcObjectDefinition;
        if (o != null && !o.AssociationList.Contains(this))
          o.AssociationList.Add(this);
        IfcPropertyDefinition p = Model.Instances[RelatedObjectIndices[i]] as IfcPropertyDefinition;
        // Property definitions take the link through AddAssociation instead of a direct list add.
        if (p != null && !p.AssociationList.Contains(this))
          p.AddAssociation(this);
      }
    }

    // The associations fill in the attributes under this name.
    internal override void SetRhinoAttr(ObjectAttributes a) { SetAssociatedAttributes(a); }
    internal virtual void SetAssociatedAttributes(ObjectAttributes a) { }
  }
}
