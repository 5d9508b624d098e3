using System;
using System.Collections.Generic;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcRoot: GlobalId, OwnerHistory, Name, Description. Name and description are kept in
  /// stream-encoded form, "$" meaning not set.
  /// </summary>
  public abstract partial class IfcRoot : STPEntity {
    internal string GlobalIdValue = GuidEncoder.Encode(System.Guid.NewGuid());
    internal int OwnerHistoryIndex;
    internal string NameValue = "$";
    internal string DescriptionValue = "$";

    // An empty id (or Guid.Empty) is replaced by a new one, as an entity made without one has.
    public string GlobalId {
      get { return GlobalIdValue; }
      set { GlobalIdValue = string.IsNullOrEmpty(value) ? GuidEncoder.Encode(System.Guid.NewGuid()) : value; }
    }
    public Guid Guid {
      get { return GuidEncoder.Decode(GlobalIdValue); }
      set { GlobalId = value == System.Guid.Empty ? "" : GuidEncoder.Encode(value); }
    }
    public override string Name {
      get { return NameValue == "$" ? "" : UtilityIFC.Options.DecodeString(NameValue); }
      set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }
    public string Description {
      get { return DescriptionValue == "$" ? "" : UtilityIFC.Options.DecodeString(DescriptionValue); }
      set { DescriptionValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    protected IfcRoot() : base() { }
    protected IfcRoot(IfcRoot r) : base(r) {
      // A copy gets a new GlobalId; it is a new object in the model.
      OwnerHistoryIndex = r.OwnerHistoryIndex;
      NameValue = r.NameValue;
      DescriptionValue = r.DescriptionValue;
    }
    protected IfcRoot(STPModelData m, List<int> genData) : base(m, genData) { }

    /// <summary>
    /// Strips the quotes of a string field; "$" and "*" stay as they are.
    /// </summary>
    private static string unquote(string s) {
      return UtilityIFC.Options.Unquote(s.Trim());
    }
    protected static void parseFields(IfcRoot r, List<string> arrFields, ref int ipos) {
      r.GlobalIdValue = unquote(arrFields[ipos++]);
      r.OwnerHistoryIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      r.NameValue = unquote(arrFields[ipos++]);
      r.DescriptionValue = unquote(arrFields[ipos++]);
    }
    protected static void parseString(IfcRoot r, string str, ref int pos) {
      r.GlobalIdValue = unquote(UtilityIFC.Options.GetNextParameter(str, ref pos));
      r.OwnerHistoryIndex = UtilityIFC.Options.ParseRef(str, ref pos);
      r.NameValue = unquote(UtilityIFC.Options.GetNextParameter(str, ref pos));
      r.DescriptionValue = unquote(UtilityIFC.Options.GetNextParameter(str, ref pos));
    }
    internal override string STPData() {
      return "'" + GlobalIdValue + "'," + UtilityIFC.Options.FormatId(OwnerHistoryIndex) + ","
        + (NameValue == "$" ? "$" : "'" + NameValue + "'") + ","
        + (DescriptionValue == "$" ? "$" : "'" + DescriptionValue + "'");
    }

    // The selection counts below are one count under several names: each falls back to
    // SelectObjects, which the object definitions override.
    internal virtual int SelectObjects() { return 0; }
    internal virtual int CountNestedItems() { return SelectObjects(); }
    internal virtual int CountContainedEntities() { return SelectObjects(); }
    internal virtual int CountProducts() { return SelectObjects(); }
    internal override int CountItems() { return SelectObjects(); }
  }
}
