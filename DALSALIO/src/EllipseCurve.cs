/*
 * Geometric item holding two radii; the copy constructor, ReadFields and STPData all handle them
 * as first then second after the base item's fields, and IndexedEllipse extends this layout with
 * one more field.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Geometric item holding the two radii of an ellipse.
/// </summary>
internal class EllipseCurve : IfcGeometricRepresentationItem
{
  internal static string EllipseKeyword = ResourceStrings.LookupString(14855);
  internal double FirstRadius;
  internal double SecondRadius;
  public override string KeyWord { get { return EllipseKeyword; } }
  internal EllipseCurve() : base() { }
  internal EllipseCurve(EllipseCurve l) : base(l)
  {
    FirstRadius = l.FirstRadius;
    SecondRadius = l.SecondRadius;
  }
  /// <summary>
  /// Reads FirstRadius and SecondRadius from the two arguments after the base fields and moves ipos
  /// on by two, so a subclass reader can continue from there.
  /// </summary>
  internal static void ReadFields(EllipseCurve e, List<string> arrFields, ref int ipos)
  {
    IfcGeometricRepresentationItem.parseFields(e, arrFields, ref ipos);
    e.FirstRadius = UtilityIFC.Options.Double(arrFields[ipos++]);
    e.SecondRadius = UtilityIFC.Options.Double(arrFields[ipos++]);
  }
  internal static EllipseCurve Parse(string strDef)
  {
    EllipseCurve l = new EllipseCurve();
    int ipos = 0;
    ReadFields(l, UtilityIFC.Options.Args(strDef), ref ipos);
    return l;
  }
  internal override string STPData()
  {
    // Writes the radii in the order ReadFields reads them.
    return base.STPData() +
      "," + UtilityIFC.Options.Float(FirstRadius) +
      "," + UtilityIFC.Options.Float(SecondRadius);
  }
} // eoc
