/*
 * Defines a STEP entity that holds three string values and takes its keyword from a resource
 * lookup. ParseFields reads three consecutive parameters as raw text. STPData writes them back in
 * the same order, comma-separated after the base data.
 */
using DALSALIO.IFC;
using System.Collections.Generic;

internal class TripleStringEntity : STPEntity
{
  public override string KeyWord { get => KeyWordValue; }
  internal static string KeyWordValue = ResourceStrings.LookupString(10394);

  internal string FirstValue = UtilityIFC.cNull;
  internal string SecondValue = UtilityIFC.cNull;
  internal string ThirdValue = UtilityIFC.cNull;

  internal TripleStringEntity() : base() { }
  /// <summary>
  /// Copies the three values; the base part comes from its parameterless constructor.
  /// </summary>
  internal TripleStringEntity(TripleStringEntity e)
  {
    FirstValue = e.FirstValue;
    SecondValue = e.SecondValue;
    ThirdValue = e.ThirdValue;
  }

  static internal new TripleStringEntity Parse(string strDef)
  {
    TripleStringEntity entity = new TripleStringEntity();
    int indxfld = 0;
    List<string> params_ = UtilityIFC.Options.SplitParams(strDef);
    ParseFields(entity, params_, ref indxfld);
    return entity;
  }
  /// <summary>
  /// Values are kept exactly as read, delimiters included. Each of the three fields must exist, or
  /// indexing the list throws.
  /// </summary>
  static internal void ParseFields(TripleStringEntity entity, List<string> args, ref int fieldIndex)
  {
    entity.FirstValue = args[fieldIndex++];
    entity.SecondValue = args[fieldIndex++];
    entity.ThirdValue = args[fieldIndex++];
  }

  internal override string STPData()
  {
    return base.STPData() + UtilityIFC.cComma + FirstValue + UtilityIFC.cComma + SecondValue + UtilityIFC.cComma + ThirdValue;
  }
}
