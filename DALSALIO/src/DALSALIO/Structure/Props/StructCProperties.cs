/*
 * Describes a lipped C section of one uniform thickness and builds its outline as a curve in the
 * YZ plane, centred on the origin. getCurve traces the closed outline with or without fillets, and
 * falls back to the plain channel outline when the lip is too short. genGeomXSect combines the
 * filleted and sharp outlines through the base routine. The scaling methods derive new sections
 * from the stored dimensions.
 */
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;
using System.Collections.Generic;

namespace DALSALIO.Structure.Props
{
  public class StructCProperties : StructChannelProperties
  {
    internal double Girth;//imported custom section => C-section with lip girth;

    //custom constructor for copying purposes
    public StructCProperties(StructCProperties p) : base(p)
    {
      this.Girth = p.Girth;
      this.toeRadius = p.toeRadius;
    }

    /// <summary>
    /// The single thickness is passed to the base as both web and flange thickness. The value
    /// passed as rootRadius is stored as toeRadius, which getCurve uses for the inner fillets.
    /// </summary>
    public StructCProperties(string name, double depth, double width, double girth,
      double thick, double rootRadius) :
      base(name, depth, width, thick, thick)
    {
      this.h = depth;
      this.b = width;
      this.Girth = girth;

      this.toeRadius = rootRadius;
    }

    /// <summary>
    /// Only depth and width are interpolated: for example, h 100, other h 200 and scale 0.5 give
    /// 150. The lip, thickness and radius are taken from this section. sect2 must be a
    /// StructCProperties or the cast throws.
    /// </summary>
    public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
    {
      StructCProperties other = (StructCProperties)sect2;

      double Depth = this.h + (other.h - this.h) * scale;
      double Width = this.b + (other.b - this.b) * scale;

      return new StructCProperties("", Depth, Width, this.Girth, this.tw, this.toeRadius);

    }

    /// <summary>
    /// Depth, width, lip and thickness are multiplied, but toeRadius is left unchanged; scale below
    /// does the same.
    /// </summary>
    public override StructBaseProperties extrapSect2d(double scale)
    {
      return new StructCProperties("", this.h * scale, this.b * scale,
        this.Girth * scale, this.tw * scale, this.toeRadius);
    }

    public override StructBaseProperties scale(double scale)
    {
      return new StructCProperties("", this.h * scale, this.b * scale,
        this.Girth * scale, this.tw * scale, this.toeRadius);
    }


    /// <summary>
    /// Starts at the back of the web (Y = -w), goes over the top flange, down the top lip and along
    /// the inner faces, and leaves through the bottom lip, so the open side faces +Y.
    /// </summary>
    protected override Curve getCurve(bool fillets)
    {
      double a = this.Girth;
      double b = this.tw;

      // A lip shorter than the thickness cannot be drawn, so the unlipped base outline is used
      // instead.
      if (a < b)
      {
        return base.getCurve(fillets);
      }

      // e is the Z of the lip tips, f the Y of the inner faces, and g the Z of the inner flange
      // faces. For example, depth 100, girth 20 and thickness 2 give d 50, e 30 and g 48.
      var w = this.b / 2;
      var d = this.h / 2;
      var e = d - a;
      var f = w - b;
      var g = d - b;

      if (this.toeRadius > 0 && fillets)
      {
        // Outer corners use radius toeRadius + tw and inner corners use toeRadius, so each pair of
        // fillets shares a centre (-n or n, o) and the wall stays uniform through the bend.
        var h = this.toeRadius + this.tw;
        var i = 1 - MathConstants.SqrtTwoReciprocalGap;
        var j = w - h * i;
        var k = d - h * i;
        var l = f - this.toeRadius * i;
        var m = g - this.toeRadius * i;
        var n = w - h;
        var o = d - h;
        var p = f - this.toeRadius;
        var q = g - this.toeRadius;

        var crv = new PolyCurve { };

        // Each segment starts at the previous end point, so the PolyCurve stays connected and the
        // final arc returns to this first point. The lip tip corners stay sharp.
        var pt = new Point3d(0, -w, -o);
        var pt1 = new Point3d(0, -w, o);
        crv.Append(new LineCurve(pt, pt1));

        pt = pt1;
        var inter = new Point3d(0, -j, k);
        pt1 = new Point3d(0, -n, d);
        crv.Append(new ArcCurve(new Arc(pt, inter, pt1)));


        pt = pt1;
        pt1 = new Point3d(0, n, d);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        inter = new Point3d(0, j, k);
        pt1 = new Point3d(0, w, o);

        crv.Append(new ArcCurve(new Arc(pt, inter, pt1)));


        pt = pt1;
        pt1 = new Point3d(0, w, e);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        pt1 = new Point3d(0, f, e);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        pt1 = new Point3d(0, f, q);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        inter = new Point3d(0, l, m);
        pt1 = new Point3d(0, p, g);
        crv.Append(new ArcCurve(new Arc(pt, inter, pt1)));


        pt = pt1;
        pt1 = new Point3d(0, -p, g);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        inter = new Point3d(0, -l, m);
        pt1 = new Point3d(0, -f, q);
        crv.Append(new ArcCurve(new Arc(pt, inter, pt1)));


        pt = pt1;
        pt1 = new Point3d(0, -f, -q);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        inter = new Point3d(0, -l, -m);
        pt1 = new Point3d(0, -p, -g);
        crv.Append(new ArcCurve(new Arc(pt, inter, pt1)));


        pt = pt1;
        pt1 = new Point3d(0, p, -g);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        inter = new Point3d(0, l, -m);
        pt1 = new Point3d(0, f, -q);
        crv.Append(new ArcCurve(new Arc(pt, inter, pt1)));


        pt = pt1;
        pt1 = new Point3d(0, f, -e);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        pt1 = new Point3d(0, w, -e);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        pt1 = new Point3d(0, w, -o);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        inter = new Point3d(0, j, -k);
        pt1 = new Point3d(0, n, -d);
        crv.Append(new ArcCurve(new Arc(pt, inter, pt1)));


        pt = pt1;
        pt1 = new Point3d(0, -n, -d);
        crv.Append(new LineCurve(pt, pt1));


        pt = pt1;
        crv.Append(new ArcCurve(new Arc(pt, new Point3d(0, -j, -k), new Point3d(0, -w, -o))));
        return crv;

      }
      else
      {
        // Repeating the first point at the end closes the polyline.
        var c = new Polyline();
        c.Add(new Point3d(0, -w, -d));
        c.Add(new Point3d(0, -w, d));
        c.Add(new Point3d(0, w, d));
        c.Add(new Point3d(0, w, e));
        c.Add(new Point3d(0, f, e));
        c.Add(new Point3d(0, f, g));
        c.Add(new Point3d(0, -f, g));
        c.Add(new Point3d(0, -f, -g));
        c.Add(new Point3d(0, f, -g));
        c.Add(new Point3d(0, f, -e));
        c.Add(new Point3d(0, w, -e));
        c.Add(new Point3d(0, w, -d));
        c.Add(new Point3d(0, -w, -d));
        return new PolylineCurve(c);
      }
    }


    public override void genGeomXSect(double tol)
    {
      //profile with fillets for the internal topology
      var ic = new List<Curve>(new Curve[] { this.getCurve(true) });

      //this is the outer topology
      var oc = new List<Curve>(new Curve[] { this.getCurve(false) });

      //combine the internal and outer topology into a closed form
      this.mGeom = base.calcXSectFromCurve(ic, oc, tol);

    }

    internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
    {
      return new CShapeProfile(md, name, this.h, this.b, this.tw, this.Girth, this.toeRadius, genData);
    }
  }
}
