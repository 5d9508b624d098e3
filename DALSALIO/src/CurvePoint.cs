/*
 * Point given by an instance reference to a curve and a parameter on it; ReadFields and STPData
 * keep the same field order, and Location evaluates the point by looking the curve up in the model
 * each time it is read.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// Point defined by a curve and a parameter on it.
/// </summary>
internal class CurvePoint : IfcPoint
{
  internal static string CurvePointKeyword = ResourceStrings.LookupString(15000);
  internal int CurveRef;
  internal double Parameter;
  public override string KeyWord { get { return CurvePointKeyword; } }
  internal CurvePoint() : base() { }
  internal CurvePoint(CurvePoint l)
  {
    CurveRef = l.CurveRef;
    Parameter = l.Parameter;
  }
  internal CurvePoint(STPModelData m, IfcCurve c, double t, List<int> genData)
    : base(m, genData)
  {
    // Only the curve's instance number is stored, not the curve object, so Location uses whichever
    // instance holds that number when it is read.
    CurveRef = c.iInstance;
    Parameter = t;
  }
  internal static void ReadFields(CurvePoint e, List<string> arrFields, ref int ipos)
  {
    IfcPoint.parseFields(e, arrFields, ref ipos);
    e.CurveRef = UtilityIFC.Options.Int(arrFields[ipos++]);
    e.Parameter = UtilityIFC.Options.Double(arrFields[ipos++]);
  }
  internal static CurvePoint Parse(string strDef)
  {
    CurvePoint l = new CurvePoint();
    int ipos = 0;
    ReadFields(l, UtilityIFC.Options.Args(strDef), ref ipos);
    return l;
  }
  internal override string STPData()
  {
    return base.STPData() +
      "," + UtilityIFC.Options.Ref(CurveRef) +
      "," + UtilityIFC.Options.Float(Parameter);
  }
  internal override Point3d Location
  {
    get
    {
      // The as-cast gives null when the referenced instance is not an IfcCurve, and Point3d.Unset
      // is returned in that case instead of a point.
      IfcCurve curve = Model.Instances[CurveRef] as IfcCurve;
      if (curve != null)
        return curve.PointAt(Parameter);
      return Point3d.Unset;
    }
  }
} // eoc
