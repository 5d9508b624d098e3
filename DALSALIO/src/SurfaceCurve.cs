/*
 * Curve entity referencing a surface and a parametric representation by instance number;
 * ReadFields and STPData handle the two references in the same order after the IfcCurve fields,
 * and the geometry constructor links the curve to an IfcSurface from the model.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// Curve referencing a surface and its parametric representation.
/// </summary>
internal class SurfaceCurve : IfcCurve
{
  internal static string SurfaceCurveKeyword = ResourceStrings.LookupString(15086);
  internal int SurfaceRef;
  internal int ParametricRef;
  public override string KeyWord { get { return SurfaceCurveKeyword; } }
  internal SurfaceCurve() : base() { }
  internal SurfaceCurve(SurfaceCurve l) : base(l)
  {
    SurfaceRef = l.SurfaceRef;
    ParametricRef = l.ParametricRef;
  }
  internal SurfaceCurve(STPModelData m, IfcSurface s, Curve c, List<int> genData)
    : base(m, genData)
  {
    // The surface is stored by instance number, then its Rhino surface is fetched so the given 3D
    // curve can be pulled back onto it within the model tolerance.
    SurfaceRef = s.iInstance;
    Surface surface = s.GetSurface();
    surface.Pullback(c, Model.Tolerance);
  }
  internal static SurfaceCurve Parse(string strDef)
  {
    SurfaceCurve l = new SurfaceCurve();
    int ipos = 0;
    ReadFields(l, UtilityIFC.Options.Args(strDef), ref ipos);
    return l;
  }
  internal static void ReadFields(SurfaceCurve e, List<string> arrFields, ref int ipos)
  {
    // SurfaceRef and ParametricRef are read from the two arguments after the base curve fields, in
    // that order.
    IfcCurve.parseFields(e, arrFields, ref ipos);
    e.SurfaceRef = UtilityIFC.Options.Int(arrFields[ipos++]);
    e.ParametricRef = UtilityIFC.Options.Int(arrFields[ipos++]);
  }
  internal override string STPData()
  {
    return base.STPData() +
      "," + UtilityIFC.Options.Ref(SurfaceRef) +
      "," + UtilityIFC.Options.Ref(ParametricRef);
  }
} // eoc
