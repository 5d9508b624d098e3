/*
 * Styled item subtype with no fields of its own: Parse builds an empty item, and ReadFields reads
 * only the IfcStyledItem attributes through StyledItemBase.ReadBaseFields, so within this class it
 * differs from its siblings only by KeyWord.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class PlainStyledItem : StyledItemBase
{
  public override string KeyWord
  {
    get
    {
      return PlainKeyword;
    }
  }

  internal PlainStyledItem()
  {
  }

  internal PlainStyledItem(PlainStyledItem item) : base(item)
  {
  }

  internal new static PlainStyledItem Parse(string strDef)
  {
    PlainStyledItem ia = new PlainStyledItem();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  internal static void ReadFields(PlainStyledItem item, List<string> fields, ref int index)
  {
    StyledItemBase.ReadBaseFields(item, fields, ref index);
  }

  internal static string PlainKeyword = ResourceStrings.LookupString(3124);
}
