/*
 * Styled item subtype that adds a Position reference and a global-or-local enum after the
 * inherited IfcStyledItem attributes, reading and writing them in the same order.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class GlobalOrLocalStyledItem : StyledItemBase
{
  internal int Position;
  internal IfcGlobalOrLocalEnum GlobalOrLocal;

  public override string KeyWord
  {
    get
    {
      return GlobalOrLocalKeyword;
    }
  }

  internal GlobalOrLocalStyledItem(GlobalOrLocalStyledItem item) : base(item)
  {
    Position = item.Position;
    GlobalOrLocal = item.GlobalOrLocal;
  }

  internal GlobalOrLocalStyledItem()
  {
  }

  internal new static GlobalOrLocalStyledItem Parse(string strDef)
  {
    GlobalOrLocalStyledItem ia = new GlobalOrLocalStyledItem();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  internal static void ReadFields(GlobalOrLocalStyledItem item, List<string> fields, ref int index)
  {
    StyledItemBase.ReadBaseFields(item, fields, ref index);

    item.Position = UtilityIFC.Options.ParseRefValue(fields[index++]);

    string tmp = fields[index++];
    // A field equal to LookupString(6139) leaves GlobalOrLocal at the enum's default zero value.
    // Otherwise every LookupString(8080) is removed, and Enum.Parse must then find a member name.
    if (tmp != ResourceStrings.LookupString(6139))
      item.GlobalOrLocal = (IfcGlobalOrLocalEnum)Enum.Parse(typeof(IfcGlobalOrLocalEnum), tmp.Replace(ResourceStrings.LookupString(8080), ""));
  }

  internal override string STPData()
  {
    // The enum is always written, even when the read field was the unset marker, so such a record
    // is written back with the default member.
    return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(Position) + ResourceStrings.LookupString(5656) + GlobalOrLocal.ToString() + ResourceStrings.LookupString(8080);
  }

  internal static string GlobalOrLocalKeyword = ResourceStrings.LookupString(3490);
}
