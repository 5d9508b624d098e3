using System;
using System.Collections.Generic;

namespace DALSALIO.IFC {
  public abstract partial class IfcObjectDefinition {
    // The type relation of a type object, as a list; empty for any other definition.
    internal List<IfcRelDefinesByType> DefinesType {
      get {
        IfcTypeObject t = this as IfcTypeObject;
        List<IfcRelDefinesByType> l = new List<IfcRelDefinesByType>();
        if (t != null && t.ObjectTypeRelation != null)
          l.Add(t.ObjectTypeRelation);
        return l;
      }
    }
    // The nesting relation that lists this object; its relating object is the one it is assigned to.
    internal IfcRelNests Assignment { get { return NestingRelation; } }
  }
}
