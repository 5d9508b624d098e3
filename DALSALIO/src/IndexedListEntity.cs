/*
 * Reads an entity from a parameter string into an index, a list of indices and a trailing label,
 * then writes them back in the same order. Parse splits the string and passes the fields to
 * ParseFields, and STPData rebuilds the record from the base data plus these three fields.
 */
using DALSALIO.IFC;
using System.Collections.Generic;

/// <summary>
/// An entity made of an index, a list of indices and a trailing raw label.
/// </summary>
internal class IndexedListEntity : STPEntity
{
  public override string KeyWord { get => KeyWordValue; }
  internal static string KeyWordValue = ResourceStrings.LookupString(10415);

  internal int Ordinal;
  internal List<int> Values = new List<int>();
  internal string Label = UtilityIFC.cNull;

  internal IndexedListEntity() : base() { }
  internal IndexedListEntity(IndexedListEntity e) : base(e)
  {
    Ordinal = e.Ordinal;
    // The list is copied so the copy and the source do not share it.
    Values = new List<int>(e.Values.ToArray());
    Label = e.Label;
  }

  static internal void ParseFields(IndexedListEntity entity, List<string> args, ref int fieldIndex)
  {
    entity.Ordinal = UtilityIFC.Options.ParseIndex(args[fieldIndex++]);
    entity.Values = UtilityIFC.Options.ParseIndexList(args[fieldIndex++]);
    // The label is kept as raw text, and STPData writes it back unchanged.
    entity.Label = args[fieldIndex++];
  }

  static internal new IndexedListEntity Parse(string strDef)
  {
    IndexedListEntity entity = new IndexedListEntity();
    int indxfld = 0;
    List<string> params_ = UtilityIFC.Options.SplitParams(strDef);
    ParseFields(entity, params_, ref indxfld);
    return entity;
  }

  /// <summary>
  /// Values[0] is written only when the Values list is not empty.
  /// </summary>
  internal override string STPData()
  {
    string sp = base.STPData() + UtilityIFC.cComma + UtilityIFC.Options.argValue(Ordinal) + UtilityIFC.cEntityLeft;
    if (Values.Count > 0)
      sp += UtilityIFC.Options.argValue(Values[0]);
    // The loop starts at 1 so that a comma comes before each later value. For example, values 4, 7
    // and 9 become three comma-separated entries, while an empty list leaves nothing between
    // cEntityLeft and cEntityRight.
    for (int i = 1; i < Values.Count; i++)
      sp += UtilityIFC.cComma + UtilityIFC.Options.argValue(Values[i]);
    return sp + UtilityIFC.cEntityRight + Label;
  }
}
