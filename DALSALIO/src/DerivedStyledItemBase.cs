/*
 * Abstract layer over StyledItemBase that adds no fields; ReadDerivedFields reads only the base
 * styled-item attributes through ReadBaseFields.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal abstract class DerivedStyledItemBase : StyledItemBase
{
  protected DerivedStyledItemBase(DerivedStyledItemBase item) : base(item)
  {
  }

  protected DerivedStyledItemBase()
  {
  }

  protected static void ReadDerivedFields(DerivedStyledItemBase item, List<string> fields, ref int index)
  {
    StyledItemBase.ReadBaseFields(item, fields, ref index);
  }
}
