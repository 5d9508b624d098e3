/*
 * Gives the type relation's TypedObjects under a second name, RelatedObjects.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC {
  public partial class IfcRelDefinesByType {
    internal List<IfcObject> RelatedObjects { get { return TypedObjects; } }
  }
}
