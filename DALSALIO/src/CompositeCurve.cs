/*
 * Composite-curve entity that adds no fields of its own: Parse splits a definition string into
 * arguments, and ReadFields passes them with a shared position counter to the
 * IfcCompositeCurveTypeB reader, so the layout is entirely the base class's.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Composite curve made of curve segments.
/// </summary>
internal class CompositeCurve : IfcCompositeCurveTypeB
{
  /// <summary>
  /// The keyword text is fetched from the resource table once, when the class is first used.
  /// </summary>
  internal static string CompositeCurveKeyword = ResourceStrings.LookupString(15096);
  public override string KeyWord { get { return CompositeCurveKeyword; } }
  internal CompositeCurve() : base() { }
  internal CompositeCurve(CompositeCurve l) : base(l) { }
  internal CompositeCurve(List<IfcCompositeCurveSegment> segments, List<int> genData)
    : base(segments, genData) { }
  internal static CompositeCurve Parse(string strDef)
  {
    CompositeCurve l = new CompositeCurve();
    int ipos = 0;
    ReadFields(l, UtilityIFC.Options.Args(strDef), ref ipos);
    return l;
  }
  internal static void ReadFields(CompositeCurve e, List<string> arrFields, ref int ipos)
  {
    IfcCompositeCurveTypeB.FillFieldsViaBase(e, arrFields, ref ipos);
  }
} // eoc
