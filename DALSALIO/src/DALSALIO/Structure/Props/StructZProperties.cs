/*
 * Describes a Z-shaped section by its depth, width, thicknesses and fillet radii, and derives new
 * sections and geometry from these values. The extrapolation and scale methods return unnamed
 * sections with depth and width changed and thicknesses and radii kept. genGeomXSect builds the
 * closed outline in the world YZ plane (x = 0), with arcs at root and toe when either radius is
 * positive, and stores the result of calcXSectFromCurve in mGeom. getIFC passes the same six
 * dimensions to LShapeProfileDef2.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Z-shaped section stored as depth (h), width (b), web thickness (tw) and flange
    /// thickness (tf), plus optional root and toe fillet radii.
    /// </summary>
    public class StructZProperties : StructBasePropertiesTypPerim
    {
        #region members
        #region inputs
        /// <summary>
        /// When both radii are zero, genGeomXSect builds a sharp-cornered polyline. If either is
        /// positive, it takes the filleted branch.
        /// </summary>
        internal double RootRadius;
        internal double ToeRadius;
        #endregion
        #endregion
        #region constructors
        #region start
        /// <summary>
        /// The copy constructor sets only tw and tf from tw and tf here; everything else comes
        /// from the base copy constructor.
        /// </summary>
        public StructZProperties(StructZProperties p) : base(p)
        {
            tw = p.tw;
            tf = p.tf;
            RootRadius = p.RootRadius;
            ToeRadius = p.ToeRadius;
        }

        /// <summary>
        /// Maps depth to h, width to b, webThick to tw and flangeThick to tf; the name goes to the
        /// base constructor.
        /// </summary>
        public StructZProperties(string name, double depth, double width, double webThick, double flangeThick, double rootRadius, double toeRadius)
            : base(name)
        {
            h = depth;
            b = width;
            tw = webThick;
            tf = flangeThick;
            RootRadius = rootRadius;
            ToeRadius = toeRadius;
        }
        #endregion
        #endregion
        #region virtuals
        /// <summary>
        /// Depth and width are interpolated towards sect2: scale 0 keeps this section, 1 gives
        /// sect2's. Thicknesses and radii are carried over unscaled. sect2 must
        /// be a StructZProperties or the cast throws.
        /// </summary>
        public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            StructZProperties other = (StructZProperties)sect2;
            // Example: h = 200, other.h = 300 and scale = 0.25 give depth 225. A scale above 1 or
            // below 0 extrapolates past either end.
            double depth = h + (other.h - h) * scale;
            double width = b + (other.b - b) * scale;

            return new StructZProperties("", depth, width, tw, tf, RootRadius, ToeRadius);
        }

        public override StructBaseProperties extrapSect2d(double scale)
        {
            // Example: h = 200, b = 80 and scale 0.5 give depth 100 and width 40, while tw, tf and
            // the radii stay as they are.
            double depth = h * scale;
            double width = b * scale;

            return new StructZProperties("", depth, width, tw, tf, RootRadius, ToeRadius);
        }

        /// <summary>
        /// Gives the same result as extrapSect2d(double) for the same factor.
        /// </summary>
        public override StructBaseProperties scale(double scale)
        {
            double depth = h * scale;
            double width = b * scale;

            return new StructZProperties("", depth, width, tw, tf, RootRadius, ToeRadius);
        }

        internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
        {
            return new LShapeProfileDef2(md, name, h, b, tw, tf, RootRadius, ToeRadius, genData);
        }

        public override void genGeomXSect(double tol)
        {
            // lenX is half the depth and is laid along world Z; lenZ is half the width and is laid
            // along world Y. Example: h = 200, b = 80, tw = 6, tf = 10, RootRadius = 8 and
            // ToeRadius = 4 give lenX 100, lenZ 40, flangeZ 90 (inner flange face), toeZ 94, rootZ
            // 82, yc 3, ryc 11 and toeY 36.
            double lenX = h / 2.0;
            double lenZ = b / 2.0;
            double flangeZ = lenX - tf;
            double toeZ = flangeZ + ToeRadius;
            double rootZ = flangeZ - RootRadius;
            double yc = tw / 2.0;
            double ryc = yc + RootRadius;
            double toeY = lenZ - ToeRadius;
            // Web ends up holding the whole closed outer outline, not only the web.
            Curve Web;
            List<Curve> innerJoints = null;

            if (RootRadius > 0 || ToeRadius > 0)
            {
                // Each arc's midpoint is set from the arc's centre towards the corner by radius
                // times this factor on both axes, which fixes a three-point arc through it.
                double minAngleChord = 1.0 - MathConstants.SqrtTwoReciprocalGap;
                double zy = toeY + ToeRadius * minAngleChord;
                double zt = toeZ - ToeRadius * minAngleChord;
                double ryt = ryc - RootRadius * minAngleChord;
                double ztrfr = rootZ + RootRadius * minAngleChord;

                // The outline starts at the bottom of the web's -Y face and climbs to rootZ. It
                // turns through the root arc onto the upper flange's inner face, runs out to toeY,
                // turns through the toe arc to the flange tip and closes around the top. The
                // second half repeats these points with Y and Z negated for the lower flange, so
                // the shape is point-symmetric about the origin and ends at its start point.
                Web = new PolyCurve();
                Point3d pt = new Point3d(0, -yc, -lenX);
                Point3d nextPt = new Point3d(0, -yc, rootZ);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -ryc, flangeZ);
                Point3d midP = new Point3d(0, -ryt, ztrfr);
                ((PolyCurve)Web).Append(new ArcCurve(new Arc(pt, midP, nextPt)));
                pt = nextPt;
                nextPt = new Point3d(0, -toeY, flangeZ);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -lenZ, toeZ);
                midP = new Point3d(0, -zy, zt);
                ((PolyCurve)Web).Append(new ArcCurve(new Arc(pt, midP, nextPt)));
                pt = nextPt;
                nextPt = new Point3d(0, -lenZ, lenX);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, yc, lenX);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, yc, -rootZ);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, ryc, -flangeZ);
                midP = new Point3d(0, ryt, -ztrfr);
                ((PolyCurve)Web).Append(new ArcCurve(new Arc(pt, midP, nextPt)));
                pt = nextPt;
                nextPt = new Point3d(0, toeY, -flangeZ);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, lenZ, -toeZ);
                midP = new Point3d(0, zy, -zt);
                ((PolyCurve)Web).Append(new ArcCurve(new Arc(pt, midP, nextPt)));
                pt = nextPt;
                nextPt = new Point3d(0, lenZ, -lenX);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -yc, -lenX);
                ((PolyCurve)Web).Append(new LineCurve(pt, nextPt));

                // inner repeats the vertices of Web but joins them with straight chords where Web
                // has arcs. It is passed to calcXSectFromCurve as the inner-joint list.
                PolyCurve inner = new PolyCurve();
                pt = new Point3d(0, -yc, -lenX);
                nextPt = new Point3d(0, -yc, rootZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -ryc, flangeZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -toeY, flangeZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -lenZ, toeZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -lenZ, lenX);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, yc, lenX);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, yc, -rootZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, ryc, -flangeZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, toeY, -flangeZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, lenZ, -toeZ);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, lenZ, -lenX);
                inner.Append(new LineCurve(pt, nextPt));
                pt = nextPt;
                nextPt = new Point3d(0, -yc, -lenX);
                inner.Append(new LineCurve(pt, nextPt));
                innerJoints = new List<Curve>(new Curve[1] { inner });
            }
            else
            {
                // Without fillets the outline has eight corners, and the ninth point repeats the
                // first to close the polyline. With the example values the corners, as (y, z), are
                // (-3,-100), (-3,90), (-40,90), (-40,100), (3,100), (3,-90), (40,-90) and
                // (40,-100).
                Polyline pW = new Polyline();
                pW.Add(new Point3d(0, -yc, -lenX));
                pW.Add(new Point3d(0, -yc, flangeZ));
                pW.Add(new Point3d(0, -lenZ, flangeZ));
                pW.Add(new Point3d(0, -lenZ, lenX));
                pW.Add(new Point3d(0, yc, lenX));
                pW.Add(new Point3d(0, yc, -flangeZ));
                pW.Add(new Point3d(0, lenZ, -flangeZ));
                pW.Add(new Point3d(0, lenZ, -lenX));
                pW.Add(new Point3d(0, -yc, -lenX));
                Web = new PolylineCurve(pW);
            }

            // The outline goes in as a one-element curve list; innerJoints is null in the
            // sharp-cornered case.
            mGeom =calcXSectFromCurve(new List<Curve>( new Curve[1]{Web }), innerJoints, tol);
        }
        #endregion
    }
}
