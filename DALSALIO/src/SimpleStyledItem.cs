/*
 * Styled item subtype with nothing beyond IfcStyledItem's attributes: ReadFields hands the whole
 * field list to StyledItemBase.ReadBaseFields, and STPData and linking come unchanged from
 * IfcStyledItem, so only the KeyWord value sets it apart.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class SimpleStyledItem : StyledItemBase
{
  public override string KeyWord
  {
    get
    {
      return SimpleKeyword;
    }
  }

  internal SimpleStyledItem(SimpleStyledItem item) : base(item)
  {
  }

  internal SimpleStyledItem()
  {
  }

  internal new static SimpleStyledItem Parse(string strDef)
  {
    SimpleStyledItem ia = new SimpleStyledItem();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  internal static void ReadFields(SimpleStyledItem item, List<string> fields, ref int index)
  {
    StyledItemBase.ReadBaseFields(item, fields, ref index);
  }

  internal static string SimpleKeyword = ResourceStrings.LookupString(3193);
}
