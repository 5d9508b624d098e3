/*
 * Ellipse item with one extra instance reference, Index2, read and written after both radii by
 * reusing the EllipseCurve reader and writer.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Ellipse with an additional referenced instance.
/// </summary>
internal class IndexedEllipse : EllipseCurve
{
  internal static string IndexedEllipseKeyword = ResourceStrings.LookupString(14903);
  internal int Index2;
  public override string KeyWord { get { return IndexedEllipseKeyword; } }
  internal IndexedEllipse() : base() { }
  internal IndexedEllipse(IndexedEllipse l) : base(l)
  {
    Index2 = l.Index2;
  }
  internal static void ReadFields(IndexedEllipse e, List<string> arrFields, ref int ipos)
  {
    // The parent reader leaves ipos just past SecondRadius, so Index2 is taken from the next
    // argument.
    EllipseCurve.ReadFields(e, arrFields, ref ipos);
    e.Index2 = UtilityIFC.Options.Int(arrFields[ipos++]);
  }
  internal static IndexedEllipse Parse(string strDef)
  {
    IndexedEllipse l = new IndexedEllipse();
    int ipos = 0;
    ReadFields(l, UtilityIFC.Options.Args(strDef), ref ipos);
    return l;
  }
  internal override string STPData()
  {
    // Index2 is written last, as an instance reference, matching its read position.
    return base.STPData() + "," + UtilityIFC.Options.Ref(Index2);
  }
} // eoc
