/*
 * Styled item subtype that adds no fields of its own: ReadFields defers entirely to
 * StyledItemBase.ReadBaseFields, so it reads exactly the IfcStyledItem attributes, and within this
 * class only KeyWord sets it apart.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class BasicStyledItem : StyledItemBase
{
  public override string KeyWord
  {
    get
    {
      return BasicKeyword;
    }
  }

  internal BasicStyledItem(BasicStyledItem item) : base(item)
  {
  }

  internal BasicStyledItem()
  {
  }

  internal new static BasicStyledItem Parse(string strDef)
  {
    BasicStyledItem ia = new BasicStyledItem();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  internal static void ReadFields(BasicStyledItem item, List<string> fields, ref int index)
  {
    StyledItemBase.ReadBaseFields(item, fields, ref index);
  }

  internal static string BasicKeyword = ResourceStrings.LookupString(3094);
}
