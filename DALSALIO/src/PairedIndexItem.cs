/*
 * Geometric representation item holding two integer indices read after the base geometric fields.
 * Parse splits the definition and ReadFields fills the base fields, then FirstIndex and
 * SecondIndex. STPData appends both after base.STPData() in the same order, so a parsed item
 * writes its fields back in the order they were read.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class PairedIndexItem : IfcGeometricRepresentationItem
{
  internal int FirstIndex;
  internal int SecondIndex;

  public override string KeyWord
  {
    get
    {
      return PairedIndexKeyword;
    }
  }

  internal PairedIndexItem(PairedIndexItem item) : base(item)
  {
    FirstIndex = item.FirstIndex;
    SecondIndex = item.SecondIndex;
  }

  internal PairedIndexItem()
  {
  }

  internal static void ReadFields(PairedIndexItem item, List<string> fields, ref int index)
  {
    IfcGeometricRepresentationItem.parseFields(item, fields, ref index);

    // Both values are read with ParseRefValue, the counterpart of the FormatRefValue used on
    // output.
    item.FirstIndex = UtilityIFC.Options.ParseRefValue(fields[index++]);

    item.SecondIndex = UtilityIFC.Options.ParseRefValue(fields[index++]);
  }

  internal static PairedIndexItem Parse(string strDef)
  {
    PairedIndexItem ia = new PairedIndexItem();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  /// <summary>
  /// Both values go through FormatRefValue, the same conversion used for entity indices elsewhere.
  /// </summary>
  internal override string STPData()
  {
    return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(FirstIndex) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(SecondIndex);
  }

  internal static string PairedIndexKeyword = ResourceStrings.LookupString(3138);
}
