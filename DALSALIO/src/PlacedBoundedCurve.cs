/*
 * Half-space solid that also references a placement and a boundary curve by instance number; the
 * two references follow the IfcHalfSpaceSolid fields when read and written, and SplitBrep resolves
 * them from the model before handing the split to the base class.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// Half space bounded by a placed curve.
/// </summary>
internal class PlacedBoundedCurve : IfcHalfSpaceSolid
{
  internal static string PlacedBoundedCurveKeyword = ResourceStrings.LookupString(14893);
  internal int PlacementRef;
  internal int CurveRef;
  public override string KeyWord { get { return PlacedBoundedCurveKeyword; } }
  internal PlacedBoundedCurve() : base() { }
  internal PlacedBoundedCurve(PlacedBoundedCurve l) : base(l)
  {
    PlacementRef = l.PlacementRef;
    CurveRef = l.CurveRef;
  }
  internal static void ReadFields(PlacedBoundedCurve e, List<string> arrFields, ref int ipos)
  {
    IfcHalfSpaceSolid.ReadFields(e, arrFields, ref ipos);
    e.PlacementRef = UtilityIFC.Options.Int(arrFields[ipos++]);
    e.CurveRef = UtilityIFC.Options.Int(arrFields[ipos++]);
  }
  internal static PlacedBoundedCurve Parse(string strDef)
  {
    PlacedBoundedCurve l = new PlacedBoundedCurve();
    int ipos = 0;
    ReadFields(l, UtilityIFC.Options.Args(strDef), ref ipos);
    return l;
  }
  internal override Brep SplitBrep(Brep brep, double tolerance)
  {
    // These are direct casts, so an InvalidCastException is thrown if either reference points at
    // an instance of another type.
    IfcBoundedCurve boundary = (IfcBoundedCurve)Model.Instances[CurveRef];
    Curve curve = boundary.getCurve();
    IfcAxis2Placement3D placement = (IfcAxis2Placement3D)Model.Instances[PlacementRef];
    // The curve is first moved by the placement's transform, then re-expressed through a change of
    // basis between the solid's plane from GetPlane and the world XY plane.
    curve.Transform(placement.Transform);
    Plane plane = GetPlane();
    curve.Transform(Rhino.Geometry.Transform.ChangeBasis(plane, Plane.WorldXY));
    // The returned Brep comes from the base split, called with the same brep and tolerance.
    return base.SplitBrep(brep, tolerance);
  }
  internal override string STPData()
  {
    return base.STPData() +
      "," + UtilityIFC.Options.Ref(PlacementRef) +
      "," + UtilityIFC.Options.Ref(CurveRef);
  }
} // eoc
