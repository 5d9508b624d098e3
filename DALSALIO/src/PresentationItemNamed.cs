/*
 * Adds a label to a presentation item: ParseLabel reads one field at the current position, and
 * STPData appends it after the base fields.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

using UtilityIFC = DALSALIO.IFC.UtilityIFC;

internal abstract class PresentationItemNamed : IfcPresentationItem
{
  internal string Label = "";

  protected PresentationItemNamed(PresentationItemNamed other)
    : base(other)
  {
    Label = other.Label;
  }
  protected PresentationItemNamed()
    : base()
  { }

  protected static void ParseLabel(PresentationItemNamed item, List<string> fields, ref int pos)
  {
    // The raw field is kept, quotes or $ included, since STPData writes it back unchanged.
    item.Label = fields[pos++];
  }

  internal override string STPData()
  {
    // The label is appended after a comma exactly as stored, without escaping.
    return base.STPData() + "," + Label;
  }
}
