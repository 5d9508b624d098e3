/*
 * Extends the circle profile with a wall thickness and produces an outer circle plus, for precise
 * requests, an inner circle. When the thickness is at or below ModelContext.Tolerance, both
 * KeyWord and STPData fall back to the plain circle form, so a near-zero wall is written as an
 * ordinary circle. Parsing, however, always reads a thickness field after the circle fields.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  public class IfcCircleHollowProfileDef : IfcCircleProfileDef
  {
    internal static string HollowKeyWord = ResourceStrings.LookupString(20489);
    internal double mWallThickness;

    public override string KeyWord
    {
      get
      {
        // Chooses the keyword with the same tolerance test that STPData uses, so the keyword
        // always agrees with whether the thickness field is present.
        return mWallThickness <= ModelContext.Tolerance ? base.KeyWord : HollowKeyWord;
      }
    }

    internal IfcCircleHollowProfileDef()
    {
    }

    internal IfcCircleHollowProfileDef(IfcCircleHollowProfileDef c)
      : base(c)
    {
      mWallThickness = c.mWallThickness;
    }

    public IfcCircleHollowProfileDef(
      STPModelData m,
      string name,
      double radius,
      double wallThickness)
      : base(m, name, radius)
    {
      mWallThickness = wallThickness;
    }

    internal IfcCircleHollowProfileDef(
      STPModelData m,
      string name,
      double radius,
      double thickness,
      List<int> genData)
      : base(m, name, radius, genData)
    {
      mWallThickness = thickness;
    }

    internal static void parseFields(
      IfcCircleHollowProfileDef p,
      List<string> arrFields,
      ref int ipos)
    {
      IfcCircleProfileDef.parseFields(p, arrFields, ref ipos);
      // Reads the thickness unconditionally, so the input text must include the field that follows
      // the radius.
      p.mWallThickness = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
    }

    internal static IfcCircleHollowProfileDef Parse(string strDef)
    {
      IfcCircleHollowProfileDef p = new IfcCircleHollowProfileDef();
      int ipos = 0;
      List<string> arrFields = UtilityIFC.Options.Split(strDef);
      parseFields(p, arrFields, ref ipos);
      return p;
    }

    internal override string STPData()
    {
      // Omits the thickness field when the wall is within tolerance, which matches the base
      // keyword chosen in that case.
      return base.STPData() + (mWallThickness > ModelContext.Tolerance ? ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(mWallThickness) : "");
    }

    internal override List<Curve> getProfileCurves(bool precise)
    {
      List<Curve> curveList = new List<Curve>();
      Point3d center = Point3d.Origin;
      Transform xf = Transform;
      center.Transform(xf);
      // Centres the circle on the placement origin moved by Transform, keeping world X/Y axes for
      // the circle plane.
      curveList.Add(new ArcCurve(new Circle(new Plane(center, Vector3d.XAxis, Vector3d.YAxis), mRadius)));
      if (precise)
        curveList.Add(new ArcCurve(new Circle(new Plane(center, Vector3d.XAxis, Vector3d.YAxis), mRadius - mWallThickness)));
      return curveList;
    }
  }
}
