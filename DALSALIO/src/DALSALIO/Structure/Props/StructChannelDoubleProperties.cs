using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;
using System.Collections.Generic;
using DALSALIO;

namespace DALSALIO.Structure.Props
{
  /// <summary>
  /// Two channels placed back to back, mirrored about the section's centre axis, with a gap of
  /// Spacing between their backs.
  /// </summary>
  public class StructChannelDoubleProperties : StructChannelProperties
  {
    internal double Spacing;  //back-to-back spacing 

    //custom constructor control
    public StructChannelDoubleProperties() : base() { }

    public StructChannelDoubleProperties(string name, double depth, double width,
      double webThick, double flangeThick, double rootRadius, double toeRadius, double spacing) :
      base(name, depth, width, webThick, flangeThick, rootRadius, toeRadius)
    {
      Spacing = spacing;

    }
    public StructChannelDoubleProperties(StructChannelDoubleProperties p) : base(p)
    {
      this.Spacing = p.Spacing;
    }
    /// <summary>
    /// Expects at least seven entries in dims, in this order; index 6 is the back-to-back spacing.
    /// A shorter array throws IndexOutOfRangeException.
    /// </summary>
    public StructChannelDoubleProperties(string name, double[] dims)
    {
      mName = name;
      h = dims[0];// depth;
      b = dims[1];// width;
      tw = dims[2];// web thickness;
      tf = dims[3];// flange thickness;
      toeRadius = dims[4];// toe radius;
      rootRadius = dims[5];// root radius;

      Spacing = dims[6];// back-to-back spacing;
    }

    /// <summary>
    /// Only depth and width move with scale; thicknesses, radii and spacing are kept from this
    /// section. Scale 0 gives this section and 1 gives sect2, so a depth of 200 to 300 at 0.5 gives
    /// 250. sect2 must be a double channel, or the cast throws.
    /// </summary>
    public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
    {
      StructChannelDoubleProperties p2 = (StructChannelDoubleProperties)sect2;

      double Depth = this.h + (p2.h - this.h) * scale;
      double Width = this.b + (p2.b - this.b) * scale;


      return new StructChannelDoubleProperties("", Depth, Width, this.WebThickness,
        this.FlangeThickness, this.toeRadius, this.rootRadius, this.Spacing);
    }
    public override StructBaseProperties extrapSect2d(double scale)
    {
      return new StructChannelDoubleProperties("", this.h * scale, this.b * scale,
        this.WebThickness, this.FlangeThickness, this.toeRadius, this.rootRadius, this.Spacing);
    }
    /// <summary>
    /// Unlike extrapSect2d, this scales every dimension including the spacing, so a factor of 2
    /// doubles the gap between the channels.
    /// </summary>
    public override StructBaseProperties scale(double scale)
    {
      return new StructChannelDoubleProperties("", this.h * scale, this.b * scale,
        this.WebThickness * scale, this.FlangeThickness * scale, this.toeRadius * scale, this.rootRadius * scale, this.Spacing * scale);
    }

    /// <summary>
    /// Create the cross-section geometry of the two channels
    /// </summary>
    /// <param name="tol">tolerance used when creating the geometry.</param>
    public override void genGeomXSect(double tol)
    {
      //get base curve with fillets
      Curve c = this.getCurve(true);


      //move the profile by half the width
      c.Transform(Transform.Translation(new Vector3d(0, this.b / 2, 0)));


      //transform outer flange to the outer dimension of the section
      Curve outer = c.DuplicateCurve();//get the outer curve of the cross-section
      outer.Transform(Transform.Mirror(Plane.WorldZX));//we create a copy and mirror it to the outmost baseline

      // A spacing of zero leaves the two backs touching on the centre axis.
      if (Spacing != 0)
      {
        c.Transform(Transform.Translation(new Vector3d(0, this.Spacing / 2, 0)));//both profiles are moved apart by half the back-to-back distance when it is not 0.
        outer.Transform(Transform.Translation(new Vector3d(0, -this.Spacing / 2, 0)));
      }

      // The filleted outlines of both channels make up the inner set passed to calcXSectFromCurve.
      var ic = new List<Curve>(new Curve[] { c, outer });  // create initial closed form by add in the inner outer curves. 

      //now repeat without fillets for the outer curves
      c = getCurve(false);
      c.Transform(Transform.Translation(new Vector3d(0, this.b / 2, 0)));

      Curve outer2 = c.DuplicateCurve();
      outer2.Transform(Transform.Mirror(Plane.WorldZX));
      if (Spacing != 0)
      {
        c.Transform(Transform.Translation(new Vector3d(0, this.Spacing / 2, 0)));
        outer2.Transform(Transform.Translation(new Vector3d(0, -this.Spacing / 2, 0)));
      }

      // The sharp-cornered copies go through the same translation and mirror steps, so they line
      // up with the filleted set.
      var oc = new List<Curve>(new Curve[] { c, outer2 });

      this.mGeom = base.calcXSectFromCurve(ic, oc, tol);
    }

    public override string ToString()
    {
      // When haveRealName is set, the stored name is returned in place of the generated dimension string.
      if (haveRealName)
      {
        return this.mName;
      }
      else
      {
        return "C " +
                this.h.ToString(ggBasic.NumberInfo) + "x" +
                this.b.ToString(ggBasic.NumberInfo) + "x" +
                this.WebThickness.ToString(ggBasic.NumberInfo) + "x" +
                this.FlangeThickness.ToString(ggBasic.NumberInfo);
      }
    }

    internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
    {
      IfcUShapeProfileDef p0 = new IfcUShapeProfileDef(md, "Flat", this.h, this.b, this.WebThickness, this.FlangeThickness, this.toeRadius, this.rootRadius, 0, genData);
      // This moves the channel off centre by half of spacing plus width. For example, spacing 10
      // and width 100 place it 55 from the axis.
      p0.Position = new IfcAxis2Placement2D(md, new Point2d(((this.Spacing + this.b) / 2), 0), genData);

      // The mirrored copy of p0 is the second channel, so both share the same dimensions.
      MirroredProfileDef p1 = new MirroredProfileDef(md, "Root-Toe", p0, "", genData);

      return new CompositeProfileDef(md, name, p0, p1, "", genData);
    }

  }
}
