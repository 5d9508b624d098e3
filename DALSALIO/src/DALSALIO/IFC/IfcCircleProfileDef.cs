/*
 * Defines a circle profile by its radius plus the placement inherited from
 * IfcParameterizedProfileDef. It reads and writes the radius as the field after the position
 * reference. Its geometry methods all place a circle at the placement, either as an exact arc
 * curve or as a polyline approximation, and they differ in which parts of the transform they
 * apply.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public class IfcCircleProfileDef : IfcParameterizedProfileDef
  {
    internal static string CircleKeyWord = ResourceStrings.LookupString(20501);
    internal double mRadius;

    public override string KeyWord
    {
      get
      {
        return CircleKeyWord;
      }
    }

    internal IfcCircleProfileDef()
    {
    }

    internal IfcCircleProfileDef(IfcCircleProfileDef c)
      : base(c)
    {
      mRadius = c.mRadius;
    }

    public IfcCircleProfileDef(STPModelData m, string name, double radius)
      : base(m, name, new List<int>())
    {
      mRadius = radius;
    }

    internal IfcCircleProfileDef(STPModelData m, string name, double radius, List<int> genData)
      : base(m, name, genData)
    {
      mRadius = radius;
    }

    internal static void parseFields(IfcCircleProfileDef p, List<string> arrFields, ref int ipos)
    {
      IfcParameterizedProfileDef.parseFields(p, arrFields, ref ipos);
      // The radius is parsed with ggBasic.NumberInfo and must directly follow the position
      // reference read by the base class.
      p.mRadius = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
    }

    internal override string STPData()
    {
      return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(mRadius);
    }

    internal static IfcCircleProfileDef Parse(string strDef)
    {
      IfcCircleProfileDef p = new IfcCircleProfileDef();
      int ipos = 0;
      List<string> arrFields = UtilityIFC.Options.Split(strDef);
      parseFields(p, arrFields, ref ipos);
      return p;
    }

    internal override Polyline getPolyline(bool accurate)
    {
      // Has no exact polyline form; callers must handle null when they ask for accurate output.
      if (accurate)
        return null;
      Point3d center = Point3d.Origin;
      Transform xf = Transform;
      center.Transform(xf);
      Circle circle = new Circle(new Plane(center, Vector3d.XAxis, Vector3d.YAxis), mRadius);
      // Samples 16 points spaced 22.5 degrees apart (2πi/16) and then repeats the start point,
      // which fills the 17-point capacity and closes the loop.
      int num = 16;
      Polyline polyline = new Polyline(17);
      for (int index = 0; index < num; ++index)
        polyline.Add(circle.PointAt(2.0 * index * Math.PI / 16.0));
      polyline.Add(circle.PointAt(0.0));
      return polyline;
    }

    internal override List<Curve> getProfileCurves(bool precise)
    {
      List<Curve> curveList = new List<Curve>();
      Point3d center = Point3d.Origin;
      Transform xf = Transform;
      center.Transform(xf);
      curveList.Add(new ArcCurve(new Circle(new Plane(center, Vector3d.XAxis, Vector3d.YAxis), mRadius)));
      return curveList;
    }

    internal override BoundingBox GetBoundingBox(bool accurate, Transform tr)
    {
      // The exact box comes from the base class; the quick box uses only the two diagonal corners
      // of the square around the circle.
      if (accurate)
        return base.GetBoundingBox(true, tr);
      double num1 = -mRadius;
      double num2 = -mRadius;
      double num3 = 0.0;
      Point3d pt1 = new Point3d(num1, num2, num3);
      double num4 = mRadius;
      double num5 = mRadius;
      double num6 = 0.0;
      Point3d pt2 = new Point3d(num4, num5, num6);
      // Applies the caller's transform after the profile's own placement; with both set to
      // identity and r = 10, the box is (-10,-10,0) to (10,10,0).
      Transform xf = tr * Transform;
      pt1.Transform(xf);
      pt2.Transform(xf);
      BoundingBox empty = BoundingBox.Empty;
      empty.Union(pt1);
      empty.Union(pt2);
      return empty;
    }

    internal bool isSame(Point2d loc, double radius, double tol)
    {
      // Matches only when the radius and both X and Y of the placement origin each lie within tol
      // of the given values.
      if (Math.Abs(radius - mRadius) > tol)
        return false;
      Point3d location = getLocation();
      if (Math.Abs(loc.X - location.X) > tol || Math.Abs(loc.Y - location.Y) > tol)
        return false;
      return true;
    }

    internal override Curve getOuterProfileCurve(bool precise)
    {
      // Starts from a circle on world XY at the origin and moves it with the full placement
      // transform, rotation included.
      Circle circle = new Circle(Plane.WorldXY, mRadius);
      circle.Transform(Transform);
      if (precise)
        return new ArcCurve(circle);
      ArcCurve arcCurve = new ArcCurve(circle);
      Point3d[] points = new Point3d[0];
      // The simplified outline divides the arc into 10 segments and repeats the first point to
      // close the polyline.
      arcCurve.DivideByCount(10, true, out points);
      Polyline polyline = new Polyline(points);
      polyline.Add(polyline[0]);
      return new PolylineCurve(polyline);
    }
  }
}
