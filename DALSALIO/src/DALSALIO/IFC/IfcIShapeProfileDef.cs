/*
 * Describes a symmetric I-section by overall width and depth, web and flange thickness, fillet
 * radius and, optionally, flange edge radius and slope. It turns these into record text, a Rhino
 * outline curve, a polyline and a bounding box. The section is centred on the origin, with width
 * along X and depth along Y. Parsing and writing share the field order width, depth, web
 * thickness, flange thickness and fillet radius, followed by the two optional flange values, which
 * depend on an export flag. getOuterProfileCurve builds the outline once, caches it in
 * mProfileCurve and hands out copies, and it uses getPolyline when no fillet arcs are drawn.
 * Subclasses reuse parseFields and STPData to add their own trailing fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;



namespace DALSALIO.IFC
{
    public class IfcIShapeProfileDef : IfcParameterizedProfileDef
    {
        internal static string mKW = ResourceStrings.LookupString(20682);
        public override string KeyWord { get { return mKW; } }
        internal double mOverallWidth;
        internal double mOverallDepth;
        internal double mWebThickness;
        internal double mFlangeThickness;
        internal double mFilletRadius;

        /// <summary>
        /// These two optional values are set by the internal constructor, by parsing and through
        /// the properties, but the outline and polyline below do not use them.
        /// </summary>
        internal double mFlangeEdgeRadius;
        internal double mFlangeSlope;

        public double FlangeEdgeRadius { get { return mFlangeEdgeRadius; } set { mFlangeEdgeRadius = value; } }
        public double FlangeSlope { get { return mFlangeSlope; } set { mFlangeSlope = value; } }

        internal IfcIShapeProfileDef()
        {
            // The default constructor in case no arguments are passed in.
        }

        internal IfcIShapeProfileDef(IfcIShapeProfileDef basis)
            : base(basis)
        {
            // copy constructor
            mOverallWidth = basis.mOverallWidth;
            mOverallDepth = basis.mOverallDepth;
            mWebThickness = basis.mWebThickness;
            mFlangeThickness = basis.mFlangeThickness;
            mFilletRadius = basis.mFilletRadius;
            mFlangeEdgeRadius = basis.mFlangeEdgeRadius;
            mFlangeSlope = basis.mFlangeSlope;
        }

        //public subclasses will pass in here
        public IfcIShapeProfileDef(STPModelData model, string name, double overallDepth, double overalWidth, double webThickness, double flangeThickness, double filletRadius)
            : this(model, name, overallDepth, overalWidth, webThickness, flangeThickness, filletRadius, 0, 0, new List<int>())
        {
        }

        //internal subclasses will pass in here
        internal IfcIShapeProfileDef(STPModelData model, string name, double h, double b, double tw, double tf, double fr,
            double fer, double fs, List<int> genData)
            : base(model, name, genData)
        {
            // The argument order here is h then b, stored as depth and width, while parseFields
            // and STPData both handle width before depth.
            mOverallDepth = h;
            mOverallWidth = b;
            mWebThickness = tw;
            mFlangeThickness = tf;
            mFilletRadius = fr;
            mFlangeEdgeRadius = fer;
            mFlangeSlope = fs;
            // m_GenData  was set in base constructor.
        }

        /// Used below and by subclasses for Parse.
        internal static IfcIShapeProfileDef Parse(string strDef)
        {
            // The field list built from strDef is read from its first entry, so it must start with
            // the inherited parameterized-profile fields.
            IfcIShapeProfileDef p = new IfcIShapeProfileDef();
            int pos0 = 0;
            List<string> arrFields = UtilityIFC.Options.Parse(strDef);

            int pos = pos0;
            IfcIShapeProfileDef.parseFields(p, arrFields, ref pos);

            return p;
        }

        /// <summary>
        /// Subclasses call this too: it reads the inherited fields, then the five required numbers,
        /// and leaves ipos on the next unread field so the caller can continue. For example, if the
        /// inherited fields leave ipos at 3 and the flag is non-zero, indices 3 to 9 fill width,
        /// depth, web thickness, flange thickness, fillet radius, edge radius and slope, and ipos
        /// ends at 10.
        /// </summary>
        internal static void parseFields(IfcIShapeProfileDef p, List<string> arrFields, ref int ipos)
        {
            IfcParameterizedProfileDef.parseFields(p, arrFields, ref ipos);
            p.mOverallWidth = Double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
            p.mOverallDepth = Double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
            p.mWebThickness = Double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
            p.mFlangeThickness = Double.Parse(arrFields[ipos++], ggBasic.NumberInfo);
            p.mFilletRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);

            // With ExportFlag 0 the record has no flange edge radius and slope fields, so ipos
            // stays on the first subclass field and the two keep their defaults.
            if (UtilityIFC.ModelData.ExportFlag == 0)
            {
                return;
            }
            p.mFlangeEdgeRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
            p.mFlangeSlope = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        }

      /// <summary>
      /// The array holds one slot for the inherited record, ten for the five looked-up-string and
      /// value pairs, and one slot for the optional tail, which makes 12.
      /// </summary>
      internal override string STPData()
        {
            string[] parts = new string[8+4];

            parts[0] = base.STPData();
            parts[1] = ResourceStrings.LookupString(5752);
            parts[2] = UtilityIFC.Options.FormatReal(mOverallWidth);
            parts[3] = ResourceStrings.LookupString(5752);
            parts[4] = UtilityIFC.Options.FormatReal(mOverallDepth);
            parts[5] = ResourceStrings.LookupString(5752);
            parts[6] = UtilityIFC.Options.FormatReal(mWebThickness);
            parts[7] = ResourceStrings.LookupString(5752);
            parts[8] = UtilityIFC.Options.FormatReal(mFlangeThickness);
            parts[9] = ResourceStrings.LookupString(5752);
            parts[10] = UtilityIFC.Options.FormatReal(mFilletRadius);
            
            // With ExportFlag 0 the two optional flange fields are left out entirely. Otherwise
            // they are written through FormatReal.
            if (ModelContext.ExportFlag == 0)
                parts[11] = "";
            else
                parts[11] = ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(mFlangeEdgeRadius) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(mFlangeSlope);
            return string.Concat(parts);
        }

        /// This method returns a Rhino curve which is the outer boundary of this profile.
        internal override Curve getOuterProfileCurve(bool precise)
        {
            // A cached curve answers any non-precise request. A precise request also gets the
            // cached curve when one exists, because the build below runs only while mProfileCurve
            // is null.
            if (mProfileCurve != null && !precise)
            {
                // use the generic curve
                return mProfileCurve.DuplicateCurve();
            }


            // The outline is built once and kept. Duplicates are returned, so changes a caller
            // makes to the returned curve do not reach the cache.
            if (null == mProfileCurve)
            {
           // Fillets are drawn as true arcs only for a precise request with a positive radius.
           // Otherwise the polyline from getPolyline is used: it cuts each fillet with a straight
           // segment, and at radius 0 it has square inner corners.
           PolyCurve pc = new PolyCurve();

            //as per specs
            if (precise && mFilletRadius > 0)
                {

                // The outline starts at the lower end of the right web face and runs
                // counter-clockwise: up the web, around the top flange, down the left web, then
                // around the bottom flange. Each segment starts where the previous one ended.
                Point3d l3 = new Point3d(mWebThickness / 2, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius, 0);
                Point3d l4 = new Point3d(mWebThickness / 2, mOverallDepth / 2 - mFlangeThickness - mFilletRadius, 0);
                bool b13 = pc.Append(new Line(l3, l4));
                // Each fillet is a three-point arc. Its middle point b is offset from the corner
                // where the web face meets the flange underside by mFilletRadius times
                // MathConstants.SqrtTwoReciprocalGap along each axis.
                Point3d b = new Point3d(mWebThickness / 2 + mFilletRadius * MathConstants.SqrtTwoReciprocalGap,
                                        mOverallDepth / 2 - mFlangeThickness - mFilletRadius * MathConstants.SqrtTwoReciprocalGap, 0);
                Point3d l5 = new Point3d(mWebThickness / 2 + mFilletRadius, mOverallDepth / 2 - mFlangeThickness, 0);
                pc.Append(new Arc(l4, b, l5));

                Point3d l6 = new Point3d(mOverallWidth / 2, mOverallDepth / 2 - mFlangeThickness, 0);
                pc.Append(new Line(l5, l6));

                Point3d l7 = new Point3d(mOverallWidth / 2, mOverallDepth / 2, 0);
                pc.Append(new Line(l6, l7));

                Point3d l8 = new Point3d(-mOverallWidth / 2, mOverallDepth / 2, 0);
                pc.Append(new Line(l7, l8));

                Point3d l9 = new Point3d(-mOverallWidth / 2, mOverallDepth / 2 - mFlangeThickness, 0);
                pc.Append(new Line(l8, l9));

                Point3d l10 = new Point3d(-mWebThickness / 2 - mFilletRadius, mOverallDepth / 2 - mFlangeThickness, 0);
                pc.Append(new Line(l9, l10));

                b = new Point3d(-mWebThickness / 2 - mFilletRadius * MathConstants.SqrtTwoReciprocalGap,
                                mOverallDepth / 2 - mFlangeThickness - mFilletRadius * MathConstants.SqrtTwoReciprocalGap, 0);
                Point3d l11 = new Point3d(-mWebThickness / 2, mOverallDepth / 2 - mFlangeThickness - mFilletRadius, 0);
                pc.Append(new Arc(l10, b, l11));

                Point3d l12 = new Point3d(-mWebThickness / 2, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius, 0);
                pc.Append(new Line(l11, l12));

                b = new Point3d(-mWebThickness / 2 - mFilletRadius * MathConstants.SqrtTwoReciprocalGap, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius * MathConstants.SqrtTwoReciprocalGap, 0);
                Point3d l13 = new Point3d(-mWebThickness / 2 - mFilletRadius, -mOverallDepth / 2 + mFlangeThickness, 0);
                pc.Append(new Arc(l12, b, l13));

                Point3d l14 = new Point3d(-mOverallWidth / 2, -mOverallDepth / 2 + mFlangeThickness, 0);
                pc.Append(new Line(l13, l14));

                Point3d l15 = new Point3d(-mOverallWidth / 2, -mOverallDepth / 2, 0);
                pc.Append(new Line(l14, l15));

                Point3d l16 = new Point3d(mOverallWidth / 2, -mOverallDepth / 2, 0);
                pc.Append(new Line(l15, l16));

                Point3d l17 = new Point3d(mOverallWidth / 2, -mOverallDepth / 2 + mFlangeThickness, 0);
                pc.Append(new Line(l16, l17));

                Point3d l18 = new Point3d(mWebThickness / 2 + mFilletRadius, -mOverallDepth / 2 + mFlangeThickness, 0);
                pc.Append(new Line(l17, l18));

                b = new Point3d(mWebThickness / 2 + mFilletRadius * MathConstants.SqrtTwoReciprocalGap, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius * MathConstants.SqrtTwoReciprocalGap, 0);
                // The end point of this last arc repeats l3's coordinates, which closes the
                // outline.
                pc.Append(new Arc(l18, b, new Point3d(mWebThickness / 2, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius, 0)));
                mProfileCurve = pc;
                }
            else
                {
                // getPolyline does not read its argument, so passing false here does not change
                // the vertices.
                Polyline polyline = getPolyline(false);
                mProfileCurve = new PolylineCurve(polyline);
                }
            }

            return mProfileCurve.DuplicateCurve();
        }

        /// <summary>
        /// The accurate path defers to the base. The quick path uses the four corners (±width/2,
        /// ±depth/2). For example, width 200 and depth 400 give (100, 200), (-100, -200),
        /// (100, -200) and (-100, 200) before the profile and caller transforms are applied.
        /// </summary>
        internal override BoundingBox GetBoundingBox(bool accurate, Transform tr)
        {
            if (accurate)
            {
                return base.GetBoundingBox(true, tr);
            }
            return GetCornerBox(mOverallWidth / 2, mOverallDepth / 2, tr);
        }

        /// <summary>
        /// Follows the same vertex sequence as the precise outline, with each fillet replaced by a
        /// straight segment between its two end points. The second point of each fillet pair is
        /// added only for a positive radius, because at radius 0 it would equal the point before
        /// it. This gives 17 vertices with fillets and 13 without, and in both cases the last
        /// vertex equals the first, so the polyline is closed. For example, width 200, depth 400,
        /// web 10, flange 20 and fillet 15 start with (5, -165), (5, 165) and (20, 180).
        /// </summary>
        internal override Polyline getPolyline(bool accurate)
        {
            Polyline pl = new Polyline();
            pl.Add(new Point3d(mWebThickness / 2, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius, 0));
            pl.Add(new Point3d(mWebThickness / 2, mOverallDepth / 2 - mFlangeThickness - mFilletRadius, 0));
            if (mFilletRadius > 0) pl.Add(new Point3d(mWebThickness / 2 + mFilletRadius, mOverallDepth / 2 - mFlangeThickness, 0));
            pl.Add(new Point3d(mOverallWidth / 2, mOverallDepth / 2 - mFlangeThickness, 0));
            pl.Add(new Point3d(mOverallWidth / 2, mOverallDepth / 2, 0));
            pl.Add(new Point3d(-mOverallWidth / 2, mOverallDepth / 2, 0));
            pl.Add(new Point3d(-mOverallWidth / 2, mOverallDepth / 2 - mFlangeThickness, 0));
            pl.Add(new Point3d(-mWebThickness / 2 - mFilletRadius, mOverallDepth / 2 - mFlangeThickness, 0));
            if (mFilletRadius > 0) pl.Add(new Point3d(-mWebThickness / 2, mOverallDepth / 2 - mFlangeThickness - mFilletRadius, 0));
            pl.Add(new Point3d(-mWebThickness / 2, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius, 0));
            if (mFilletRadius > 0) pl.Add(new Point3d(-mWebThickness / 2 - mFilletRadius, -mOverallDepth / 2 + mFlangeThickness, 0));
            pl.Add(new Point3d(-mOverallWidth / 2, -mOverallDepth / 2 + mFlangeThickness, 0));
            pl.Add(new Point3d(-mOverallWidth / 2, -mOverallDepth / 2, 0));
            pl.Add(new Point3d(mOverallWidth / 2, -mOverallDepth / 2, 0));
            pl.Add(new Point3d(mOverallWidth / 2, -mOverallDepth / 2 + mFlangeThickness, 0));
            pl.Add(new Point3d(mWebThickness / 2 + mFilletRadius, -mOverallDepth / 2 + mFlangeThickness, 0));
            if (mFilletRadius > 0) pl.Add(new Point3d(mWebThickness / 2, -mOverallDepth / 2 + mFlangeThickness + mFilletRadius, 0));
            return pl;
        }

    }
}
