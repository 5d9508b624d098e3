/*
 * Abstract base for the styled item subtypes; ReadBaseFields reads the inherited item, styles and
 * name through IfcStyledItem.ReadAttributes.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal abstract class StyledItemBase : IfcStyledItem
{
  protected StyledItemBase(StyledItemBase styledItem) : base(styledItem)
  {
  }

  protected StyledItemBase()
  {
  }

  protected static void ReadBaseFields(StyledItemBase item, List<string> fields, ref int index)
  {
    IfcStyledItem.ReadAttributes(item, fields, ref index);
  }
}
