using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// An entity that the model reads and writes back but does not look into: its fields are kept
  /// as they stand in the file.
  /// </summary>
  public abstract partial class RawStepEntity : STPEntity
  {
    internal List<string> Fields = new List<string>();

    protected RawStepEntity() : base() { }
    protected RawStepEntity(RawStepEntity e) : base(e) { Fields = new List<string>(e.Fields); }
    protected RawStepEntity(STPModelData m, List<int> genData) : base(m, genData) { }

    protected static T ParseRaw<T>(string strDef) where T : RawStepEntity, new()
    {
      T e = new T();
      e.Fields = UtilityIFC.Options.SplitFields(strDef);
      return e;
    }
    internal override string STPData()
    {
      return string.Join(",", Fields.ToArray());
    }
  }
}
