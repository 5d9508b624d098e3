using System;
using System.Collections.Generic;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcRelDecomposes: the relating and related objects are held by the subtypes.
  /// </summary>
  public abstract partial class IfcRelDecomposes : IfcRelationship {
    internal static string keyWord = "IFCRELDECOMPOSES";

    // The whole, as the aggregation or the nesting holds it.
    internal IfcObjectDefinition RelatingObject { get { IfcRelAggregates a = this as IfcRelAggregates; return a != null ? a.RelatingObject : ((IfcRelNests)this).RelatingObject; } }

    protected IfcRelDecomposes() : base() { }
    protected IfcRelDecomposes(IfcRelDecomposes r) : base(r) { }
    protected IfcRelDecomposes(STPModelData m, List<int> genData) : base(m, genData) { }

    internal static void parseFields(IfcRelDecomposes r, List<string> arrFields, ref int ipos) {
      IfcRelationship.parseFields(r, arrFields, ref ipos);
    }
    internal static void ParseDecomposesFields(IfcRelDecomposes r, List<string> arrFields, ref int ipos) {
      parseFields(r, arrFields, ref ipos);
    }
  }
}
