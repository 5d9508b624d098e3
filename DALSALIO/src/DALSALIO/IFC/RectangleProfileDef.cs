/*
 * Describes solid and hollow rectangular cross-section profiles: it reads and writes their
 * STEP-style records and builds Rhino curves for them. A record string is split into fields, and
 * chained static parseFields calls consume those fields in order, base fields first. STPData
 * writes the values back in that same order. Geometry is built in local coordinates centred on the
 * origin, with X spanning mXDim and Y spanning mYDim, and is then moved by the profile's own
 * Transform. The hollow subclass adds an inner boundary inset by the wall thickness, and it can
 * replace either boundary with rounded shapes when precise output is asked for.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public class IfcRectangleProfileDef : IfcParameterizedProfileDef, IMeasureMarker, IfcInterface
    {
        /// <summary>
        /// Full extent along local X. The public constructor fills it from width, so width maps to
        /// X and depth maps to Y.
        /// </summary>
        internal double mXDim;
        internal double mYDim;

        /// <summary>
        /// Returns this class's static keyword. The hollow subclass declares its own mKW and
        /// override, so each type reports its own keyword.
        /// </summary>
        public override string KeyWord => mKW;

        internal IfcRectangleProfileDef() { }
        /// <summary>
        /// Copy constructor: the base constructor copies inherited state, then both dimensions are
        /// copied here.
        /// </summary>
        internal IfcRectangleProfileDef(IfcRectangleProfileDef c) : base(c)
        {
            mXDim = c.mXDim; 
            mYDim = c.mYDim;
        }

        /// <summary>
        /// Passes an empty genData list to the base. Example: depth 300 and width 150 give mXDim
        /// 150 and mYDim 300.
        /// </summary>
        public IfcRectangleProfileDef(STPModelData m, string name,
                        double depth, double width) : base(m, name, new List<int>())
        {
            mXDim = width;
            mYDim = depth;
        }
        internal IfcRectangleProfileDef(STPModelData m, string name,
                        double h, double b, List<int> genData) : base(m, name, genData)
        {
            mXDim = b;
            mYDim = h;
        }
        /// <summary>
        /// Reads the base class fields first, then the X and Y dimensions in that order. ipos is
        /// left just past the last field consumed, so subclasses can continue reading from there. A
        /// missing or non-numeric field throws from the indexer or from double.Parse.
        /// </summary>
        internal static new void parseFields(IfcRectangleProfileDef p, List<string> arrFields, ref int ipos)
        {
            IfcParameterizedProfileDef.parseFields(p, arrFields, ref ipos);
            p.mXDim = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
            p.mYDim = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
        }
        internal override string STPData()
        {
            // Appends X and then Y after the base data, each preceded by resource string 5752, in
            // the same order parseFields reads them.
            return String.Concat(base.STPData(), ResourceStrings.LookupString(5752),
                            UtilityIFC.Options.FormatDouble(mXDim), ResourceStrings.LookupString(5752),
                            UtilityIFC.Options.FormatDouble(mYDim));
        }
        /// <summary>
        /// Starts from an empty instance and fills it from the split record, beginning at field
        /// zero.
        /// </summary>
        internal static IfcRectangleProfileDef Parse(string strDef)
        {
            var rect = new IfcRectangleProfileDef();
            int ipos = 0;
            parseFields(rect, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
            return rect;
        }

        /// <summary>
        /// The outline is the already transformed closed rectangle from getPolyline, wrapped as a
        /// polyline curve.
        /// </summary>
        internal override Curve getOuterProfileCurve(bool precise)
        {
            return new PolylineCurve(getPolyline(precise));
        }

        /// <summary>
        /// The quick box is taken from the four corners moved by tr combined with the profile's
        /// own Transform. The accurate path is left to the base class.
        /// </summary>
        internal override BoundingBox GetBoundingBox(bool accurate, Transform tr)
        {
            if(accurate)
                return base.GetBoundingBox(accurate, tr);

            // Example: mXDim 200, mYDim 100 gives corners (100,50,0), (-100,-50,0), (100,-50,0)
            // and (-100,50,0) before transforming.
            return GetCornerBox(mXDim / 2, mYDim / 2, tr);
        }
        /// <summary>
        /// Uses five points, with the last repeating the first so the polyline is closed. It runs
        /// up the left side, right along the top, down the right side and back. Example: mXDim 200
        /// and mYDim 100 give hx 100 and hy 50, so the corners run from (-100,-50) to (100,50).
        /// </summary>
        internal override Polyline getPolyline(bool accurate)
        {
            Polyline pl = new Polyline();
            double hx = mXDim / 2, hy = mYDim / 2, hz = 0;
            pl.Add(new Point3d(-hx, -hy, hz));
            pl.Add(new Point3d(-hx, hy, hz));
            pl.Add(new Point3d(hx, hy, hz));
            pl.Add(new Point3d(hx, -hy, hz));
            pl.Add(new Point3d(-hx, -hy, hz));
            pl.Transform(Transform);
            return pl;
        }
        /// <summary>
        /// Returns only two opposite corners, the local minimum and maximum. After a rotation these
        /// need not be the minimum and maximum in world coordinates.
        /// </summary>
        internal Point3d[] getCorners(Transform trn)
        {
            // With this product order, each point gets this.Transform first and trn second.
            Transform trns = trn * this.Transform;
            return new Point3d[2]
               {
              trns * new Point3d(-mXDim / 2, -mYDim / 2, 0),
              trns * new Point3d(mXDim / 2, mYDim / 2, 0)
               };
        }
        internal static string mKW = ResourceStrings.LookupString(20663);
    }

    /// <summary>
    /// Adds a wall thickness and inner and outer fillet radii to the rectangle; mXDim and mYDim
    /// remain the outer dimensions.
    /// </summary>
    public class IfcRectangleHollowProfileDef : IfcRectangleProfileDef
    {
        internal double mWallThickness;
        internal double mInnerFilletRadius;
        internal double mOuterFilletRadius;

        public override string KeyWord => mKW;
        internal IfcRectangleHollowProfileDef() { }
        internal IfcRectangleHollowProfileDef(IfcRectangleHollowProfileDef c) : base(c)
        {
            mWallThickness = c.mWallThickness;
            mInnerFilletRadius = c.mInnerFilletRadius;
            mOuterFilletRadius = c.mOuterFilletRadius;
        }
        /// <summary>
        /// This constructor takes the outer radius before the inner radius, whereas records store
        /// the inner radius before the outer one.
        /// </summary>
        public IfcRectangleHollowProfileDef(STPModelData m, string name, double depth, double width, double wallThickness, double outerFilletRadius, double innerFilletRadius) 
            :this(m, name, depth, width, wallThickness, outerFilletRadius, innerFilletRadius, new List<int>())
        {
        }
        internal IfcRectangleHollowProfileDef(STPModelData m, string name, double h, double b, double tw, double ro, double ri, List<int> genData) 
            : base(m, name, h, b, genData)
        {
            mWallThickness = tw;
            mInnerFilletRadius = ri;
            mOuterFilletRadius = ro;
        }
        /// <summary>
        /// Parses the rectangle fields, then the wall thickness with double.Parse, then both radii
        /// through Options.ParseDouble, inner before outer.
        /// </summary>
        internal static new void parseFields(IfcRectangleHollowProfileDef p, List<string> arrFields, ref int ipos)
        {
            IfcRectangleProfileDef.parseFields(p, arrFields, ref ipos);
            p.mWallThickness = double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
            p.mInnerFilletRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
            p.mOuterFilletRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        }
        /// <summary>
        /// Writes the wall thickness, inner radius and outer radius in the same order parseFields
        /// reads them.
        /// </summary>
        internal override string STPData()
        {
            return String.Concat(base.STPData(), ResourceStrings.LookupString(5752),
                UtilityIFC.Options.FormatDouble(mWallThickness), ResourceStrings.LookupString(5752),
                UtilityIFC.Options.FormatDouble(mInnerFilletRadius), ResourceStrings.LookupString(5752),
                UtilityIFC.Options.FormatDouble(mOuterFilletRadius));
        }
        internal static IfcRectangleHollowProfileDef Parse(string strDef)
        {
            var rect = new IfcRectangleHollowProfileDef();
            int ipos = 0;
            parseFields(rect, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
            return rect;
        }

        /// <summary>
        /// The returned list holds the outer boundary first and the inner boundary second.
        /// </summary>
        internal override List<Curve> getProfileCurves(bool precise)
        {
            var crvs = new List<Curve>();
            var oCrv = getOuterProfileCurve(precise);
            crvs.Add(oCrv);
            // Without precise output, or when the inner radius is below model tolerance, the inner
            // boundary is a sharp rectangle inset by the wall on every side. Example: 200 by 100
            // with wall 10 gives hx 90 and hy 40.
            if (!precise || mInnerFilletRadius < ModelContext.Tolerance)
            {
                double hx = mXDim / 2 - mWallThickness;
                double hy = mYDim / 2 - mWallThickness;

                Polyline pl = new Polyline();
                pl.Add(new Point3d(-hx, -hy, 0));
                pl.Add(new Point3d(-hx, hy, 0));
                pl.Add(new Point3d(hx, hy, 0));
                pl.Add(new Point3d(hx, -hy, 0));
                pl.Add(new Point3d(-hx, -hy, 0));
                pl.Transform(Transform);
                crvs.Add(new PolylineCurve(pl));
            }
            else
            {
                // Clear inner dimensions: 200 by 100 with wall 10 gives 180 and 80. A radius equal
                // to half a clear dimension means that direction is fully rounded, which selects
                // one of the special shapes below.
                double xD = mXDim - 2 * mWallThickness;
                double yD = mYDim - 2 * mWallThickness;
                Curve iCrv = null;
                if(Math.Abs(xD - 2 * mInnerFilletRadius) < ModelContext.Tolerance)
                {
                    if (Math.Abs(yD - 2 * mInnerFilletRadius) < ModelContext.Tolerance)
                    {
                        // Both clear dimensions equal twice the radius, so the inner boundary is a
                        // full circle centred on the origin.
                        iCrv = new ArcCurve(new Circle(mInnerFilletRadius));
                    }
                    else
                    {
                        // Only X is fully rounded: straight vertical sides at x = ±w joined by
                        // arcs through the top and bottom midpoints. Example: xD 20, yD 80 and
                        // radius 10 give w 10 and z 30.
                        var iPlCrv = new PolyCurve();
                        double z = yD / 2 - mInnerFilletRadius;
                        double w = xD / 2;
                        iPlCrv.Append(new Line(-w, -z, 0, -w, z, 0));
                        iPlCrv.Append(new Arc(new Point3d(-w, z, 0), new Point3d(0, yD / 2, 0), new Point3d(w, z, 0)));
                        iPlCrv.Append(new Line(w, z, 0, w, -z, 0));
                        iPlCrv.Append(new Arc(new Point3d(w, -z, 0), new Point3d(0, -yD / 2, 0), new Point3d(-w, -z, 0)));
                        iCrv = iPlCrv;
                    }
                }
                else if (Math.Abs(yD - 2 * mInnerFilletRadius) < ModelContext.Tolerance)
                {
                    // Only Y is fully rounded: straight horizontal sides at y = ±w joined by arcs
                    // through the left and right midpoints.
                    var iPlCrv = new PolyCurve();
                    double z = xD / 2 - mInnerFilletRadius;
                    double w = yD / 2 ;
                    iPlCrv.Append(new Line(-z, w, 0, z, w, 0));
                    iPlCrv.Append(new Arc(new Point3d(z, w, 0), new Point3d(xD / 2, 0, 0), new Point3d(z, -w, 0)));
                    iPlCrv.Append(new Line(z, -w, 0, -z, -w, 0));
                    iPlCrv.Append(new Arc(new Point3d(-z, -w, 0), new Point3d(-xD / 2, 0, 0), new Point3d(-z, w, 0)));
                    iCrv = iPlCrv;
                }
                else
                {
                    // General rounded rectangle: four straight edges shortened by the radius, plus
                    // four quarter arcs. Each arc is given by its start point, start tangent and
                    // end point, so it joins the preceding edge smoothly. Example: xD 180, yD 80
                    // and radius 5 give z 85 and w 35.
                    var iPlCrv = new PolyCurve();
                    double x = xD / 2, z = x - mInnerFilletRadius;
                    double y = yD / 2, w = y - mInnerFilletRadius;
                    iPlCrv.Append(new Line(-z, y, 0, z, y, 0));
                    iPlCrv.Append(new Arc(new Point3d(z, y, 0), new Vector3d(1, 0, 0), new Point3d(x, w, 0)));
                    iPlCrv.Append(new Line(x, w, 0, x, -w, 0));
                    iPlCrv.Append(new Arc(new Point3d(x, -w, 0), new Vector3d(0, -1, 0), new Point3d(z, -y, 0)));
                    iPlCrv.Append(new Line(z, -y, 0, -z, -y, 0));
                    iPlCrv.Append(new Arc(new Point3d(-z, -y, 0), new Vector3d(-1, 0, 0), new Point3d(-x, -w , 0)));
                    iPlCrv.Append(new Line(-x, -w , 0, -x, w, 0));
                    iPlCrv.Append(new Arc(new Point3d(-x, w , 0), new Vector3d(0, 1, 0), new Point3d(-z, y, 0)));
                    iCrv = iPlCrv;
                }
                // The rounded shapes are built in local coordinates, so the profile Transform is
                // applied here; the sharp branch applies it to its own polyline.
                iCrv.Transform(Transform);
                crvs.Add(iCrv);
            }
            return crvs;
        }

        /// <summary>
        /// Mirrors the inner-boundary logic, but uses the full dimensions and the outer radius.
        /// </summary>
        internal override Curve getOuterProfileCurve(bool precise)
        {
            // The fallback is the base rectangle, which getPolyline has already transformed, so
            // only the rounded shapes built below need the transform at the end.
            if (!precise || mOuterFilletRadius < ModelContext.Tolerance)
                return base.getOuterProfileCurve(precise);

            Curve oCrv = null;
            if(Math.Abs(mXDim - 2 * mOuterFilletRadius) < ModelContext.Tolerance)
            {
                if (Math.Abs(mYDim - 2 * mOuterFilletRadius) < ModelContext.Tolerance)
                {
                    oCrv = new ArcCurve(new Circle(mOuterFilletRadius));
                }
                else
                {
                    var plCrv = new PolyCurve();
                    double z = mYDim / 2 - mOuterFilletRadius;
                    double w = mXDim / 2;
                    plCrv.Append(new Line(-w, -z, 0, -w, z, 0));
                    plCrv.Append(new Arc(new Point3d(-w, z, 0), new Point3d(0, mYDim / 2, 0), new Point3d(w, z, 0)));
                    plCrv.Append(new Line(w, z, 0, w, -z, 0));
                    plCrv.Append(new Arc(new Point3d(w, -z, 0), new Point3d(0, -mYDim / 2, 0), new Point3d(-w, -z, 0)));
                    oCrv = plCrv;
                }
            }
            else if (Math.Abs(mYDim - 2 * mOuterFilletRadius) < ModelContext.Tolerance)
            {
                var plCrv = new PolyCurve();
                double z = mXDim / 2 - mOuterFilletRadius;
                double w = mYDim / 2;
                plCrv.Append(new Line(-z, w, 0, z, w, 0));
                plCrv.Append(new Arc(new Point3d(z, w, 0), new Point3d(mXDim/2, 0, 0), new Point3d(z, -w, 0)));
                plCrv.Append(new Line(z, -w, 0, -z, -w, 0));
                plCrv.Append(new Arc(new Point3d(-z, -w, 0), new Point3d(-mXDim / 2, 0, 0), new Point3d(-z, w, 0)));
                oCrv = plCrv;
            }
            else
            {
                // Example: 200 by 100 with outer radius 10 gives x 100, z 90, y 50 and w 40, so
                // the top edge runs from (-90,50) to (90,50).
                var plCrv = new PolyCurve();
                double x = mXDim / 2, z = x - mOuterFilletRadius;
                double y = mYDim / 2, w = y - mOuterFilletRadius;
                plCrv.Append(new Line(-z, y, 0, z, y, 0));
                plCrv.Append(new Arc(new Point3d(z, y, 0), new Vector3d(1, 0, 0), new Point3d(x, w, 0)));
                plCrv.Append(new Line(x, w, 0, x, -w, 0));
                plCrv.Append(new Arc(new Point3d(x, -w, 0), new Vector3d(0, -1, 0), new Point3d(z, -y, 0)));
                plCrv.Append(new Line(z, -y, 0, -z, -y, 0));
                plCrv.Append(new Arc(new Point3d(-z, -y, 0), new Vector3d(-1, 0, 0), new Point3d(-x, -w, 0)));
                plCrv.Append(new Line(-x, -w, 0, -x, w, 0));
                plCrv.Append(new Arc(new Point3d(-x, w, 0), new Vector3d(0, 1, 0), new Point3d(-z, y, 0)));
                oCrv = plCrv;
            }
            oCrv.Transform(Transform);
            return oCrv;
        }

        /// <summary>
        /// Static keyword for the hollow type; it hides the base class field of the same name.
        /// </summary>
        internal static string mKW = ResourceStrings.LookupString(20652);
    }
}
