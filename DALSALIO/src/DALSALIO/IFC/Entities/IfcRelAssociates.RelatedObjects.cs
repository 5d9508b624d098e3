/*
 * Adds and removes definitions in an association while keeping each definition's list of
 * associations in step.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC {
  public abstract partial class IfcRelAssociates {
    /// <summary>
    /// Lists each definition once and gives it the back link.
    /// </summary>
    internal void SetRelatedObjects(List<IfcDefinitionSelect> related) {
      for (int i = 0; i < related.Count; i++) {
        // Both Contains checks make a repeat call add nothing, so each definition appears once on
        // each side.
        if (!RelatedObjectIndices.Contains(related[i].Index))
          RelatedObjectIndices.Add(related[i].Index);
        if (!related[i].HasAssociations.Contains(this))
          related[i].HasAssociations.Add(this);
      }
    }
    internal void UnSetRelatedObjects(List<IfcDefinitionSelect> related) {
      for (int i = 0; i < related.Count; i++) {
        RelatedObjectIndices.Remove(related[i].Index);
        related[i].HasAssociations.Remove(this);
      }
    }
  }
}
