/*
 * Models a U-shaped profile centred on the origin, with depth along y, the web on the negative-x
 * side, and two flanges of equal thickness reaching to +FlangeWidth/2. Parse and ParseAttributes
 * fill the seven dimensions from a split text record after the inherited fields. STPData writes
 * them back in the same order, and both handle one extra token when an export flag is 0. For
 * geometry, getOuterProfileCurve builds an exact outline from lines and arcs when a radius reaches
 * the model tolerance. Otherwise it falls back to getPolyline, which replaces each rounded corner
 * with straight segments.
 */
namespace DALSALIO.IFC
{
    using System.Collections.Generic;

    using Rhino;
    using Rhino.Geometry;

    public class IfcUShapeProfileDef : IfcParameterizedProfileDef
    {
        internal static string KeywordText = ResourceStrings.LookupString(0x53C5);
        internal double Depth;
        internal double FlangeWidth;
        internal double WebThickness;
        internal double FlangeThickness;
        internal double FilletRadius;
        internal double EdgeRadius;
        internal double FlangeSlope;

        internal IfcUShapeProfileDef()
        {
        }

        internal IfcUShapeProfileDef(IfcUShapeProfileDef a) : base(a)
        {
            this.Depth = a.Depth;
            this.FlangeWidth = a.FlangeWidth;
            this.WebThickness = a.WebThickness;
            this.FlangeThickness = a.FlangeThickness;
            this.FilletRadius = a.FilletRadius;
            this.EdgeRadius = a.EdgeRadius;
            this.FlangeSlope = a.FlangeSlope;
        }

        /// <summary>
        /// Public entry point that passes an empty list as the last argument of the internal
        /// constructor; the dimensions are stored as given, with no check on sign or size.
        /// </summary>
        public IfcUShapeProfileDef(STPModelData m, string name, double depth, double flangeWidth, double webThickness, double flangeThickness, double filletRadius, double edgeRadius, double flangeSlope) : this(m, name, depth, flangeWidth, webThickness, flangeThickness, filletRadius, edgeRadius, flangeSlope, new List<int>())
        {
        }

        /// <summary>
        /// Positional arguments map in stored order: c Depth, d FlangeWidth, e WebThickness, f
        /// FlangeThickness, g FilletRadius, h EdgeRadius, i FlangeSlope; a, b and l go to the base
        /// constructor.
        /// </summary>
        internal IfcUShapeProfileDef(STPModelData a, string b, double c, double d, double e, double f, double g, double h, double i, List<int> l) : base(a, b, l)
        {
            this.Depth = c;
            this.FlangeWidth = d;
            this.WebThickness = e;
            this.FlangeThickness = f;
            this.FilletRadius = g;
            this.EdgeRadius = h;
            this.FlangeSlope = i;
        }

        /// <summary>
        /// Reads the seven channel values in stored order starting at index c, leaving c just past
        /// them. The first four must be plain numbers or double.Parse throws; the three radii and
        /// slope go through ParseReal instead.
        /// </summary>
        internal static void ParseAttributes(IfcUShapeProfileDef a, List<string> b, ref int c)
        {
            parseFields(a, b, ref c);
            a.Depth = double.Parse(b[c++], ggBasic.NumberInfo);
            a.FlangeWidth = double.Parse(b[c++], ggBasic.NumberInfo);
            a.WebThickness = double.Parse(b[c++], ggBasic.NumberInfo);
            a.FlangeThickness = double.Parse(b[c++], ggBasic.NumberInfo);
            a.FilletRadius = UtilityIFC.Options.ParseReal(b[c++]);
            a.EdgeRadius = UtilityIFC.Options.ParseReal(b[c++]);
            a.FlangeSlope = UtilityIFC.Options.ParseReal(b[c++]);
            // When this flag is 0 the record carries one more token after FlangeSlope, which is
            // skipped unread so that c ends past the whole record; STPData writes a matching extra
            // string under its own flag check.
            if (UtilityIFC.ModelData.ExportFlag == 0)
            {
                c++;
            }
        }

        public override string KeyWord
        {
            get
            {
                return KeywordText;
            }
        }

        internal static IfcUShapeProfileDef Parse(string strDef)
        {
            IfcUShapeProfileDef a = new IfcUShapeProfileDef();
            int num = 0;
            ParseAttributes(a, UtilityIFC.Options.Split(strDef), ref num);
            return a;
        }

        internal override string STPData()
        {
            // Follows ParseAttributes order: the four fields read with double.Parse are written
            // with FormatReal and the three read with ParseReal with FormatDouble, and the last
            // element adds a looked-up string only when ModelContext.ExportFlag is 0, otherwise an
            // empty string.
            string[] strArray = new string[] { base.STPData(), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.Depth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.FlangeWidth), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.WebThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatReal(this.FlangeThickness), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatDouble(this.FilletRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatDouble(this.EdgeRadius), ResourceStrings.LookupString(0x1678), UtilityIFC.Options.FormatDouble(this.FlangeSlope), (ModelContext.ExportFlag == 0) ? ResourceStrings.LookupString(0x17A3) : "" };
            return string.Concat(strArray);
        }

        /// <summary>
        /// Uses the four outer corners (±FlangeWidth/2, ±Depth/2), e.g. width 100 and depth 200
        /// give (50, 100), (-50, 100), (-50, -100) and (50, -100). The box spans all four
        /// transformed corners, so it also holds under a rotating tr;
        /// the accurate flag is ignored.
        /// </summary>
        internal override BoundingBox GetBoundingBox(bool accurate, Transform tr)
        {
            return GetCornerBox(this.FlangeWidth / 2.0, this.Depth / 2.0, tr);
        }

        internal override Curve getOuterProfileCurve(bool precise)
        {
            // Radii below this tolerance count as zero here, whereas getPolyline compares them
            // with 0, so a tiny positive radius still yields chamfer points there.
            double tolerance = ModelContext.Tolerance;
            if (precise)
            {
                double filletRadius = this.FilletRadius;
                // An exact curve is built only when precise is set and at least one radius reaches
                // tolerance; every other case uses the polyline below.
                if (filletRadius >= tolerance || this.EdgeRadius >= tolerance)
                {
                    PolyCurve curve = new PolyCurve();
                    // The outline starts at the top outer corner (W/2, D/2), runs left, down the
                    // back of the web and across to (W/2, -D/2), then climbs the inside and
                    // returns to the start.
                    Point3d start = new Point3d(this.FlangeWidth / 2.0, this.Depth / 2.0, 0.0);
                    Point3d end = new Point3d(-this.FlangeWidth / 2.0, this.Depth / 2.0, 0.0);
                    curve.Append(new Line(start, end));
                    start = end;
                    end = new Point3d(-this.FlangeWidth / 2.0, -this.Depth / 2.0, 0.0);
                    curve.Append(new Line(start, end));
                    start = end;
                    end = new Point3d(this.FlangeWidth / 2.0, -this.Depth / 2.0, 0.0);
                    curve.Append(new Line(start, end));
                    // Bottom flange tip: either one line up to the inner face y = -D/2 +
                    // FlangeThickness, or a line stopping EdgeRadius short plus an arc with start
                    // tangent +Y ending EdgeRadius in from the tip.
                    if (this.EdgeRadius < tolerance)
                    {
                        curve.Append(new Line(end, new Point3d(this.FlangeWidth / 2.0, (-this.Depth / 2.0) + this.FlangeThickness, 0.0)));
                    }
                    else
                    {
                        start = end;
                        end = new Point3d(this.FlangeWidth / 2.0, ((-this.Depth / 2.0) + this.FlangeThickness) - this.EdgeRadius, 0.0);
                        curve.Append(new Line(start, end));
                        start = end;
                        end = new Point3d((this.FlangeWidth / 2.0) - this.EdgeRadius, (-this.Depth / 2.0) + this.FlangeThickness, 0.0);
                        curve.Append(new Arc(start, Vector3d.YAxis, end));
                    }
                    // Inner corner where the bottom flange meets the web face x = -W/2 +
                    // WebThickness: sharp when the fillet is below tolerance, otherwise rounded.
                    if (filletRadius < tolerance)
                    {
                        start = end;
                        end = new Point3d((-this.FlangeWidth / 2.0) + this.WebThickness, (-this.Depth / 2.0) + this.FlangeThickness, 0.0);
                        curve.Append(new Line(start, end));
                        start = end;
                        end = new Point3d((-this.FlangeWidth / 2.0) + this.WebThickness, (this.Depth / 2.0) - this.FlangeThickness, 0.0);
                        curve.Append(new Line(start, end));
                    }
                    else
                    {
                        start = end;
                        end = new Point3d(((-this.FlangeWidth / 2.0) + this.WebThickness) + filletRadius, (-this.Depth / 2.0) + this.FlangeThickness, 0.0);
                        curve.Append(new Line(start, end));
                        start = end;
                        // Start tangent -X continues the leftward line along the flange face, so
                        // the arc bends up onto the web face; with W 100, D 200, WebThickness 10,
                        // FlangeThickness 15 and fillet 8 it runs from (-32, -85) to (-40, -77).
                        Vector3d axis = new Vector3d(-1.0, 0.0, 0.0);
                        end = new Point3d((-this.FlangeWidth / 2.0) + this.WebThickness, ((-this.Depth / 2.0) + this.FlangeThickness) + filletRadius, 0.0);
                        curve.Append(new Arc(start, axis, end));
                        start = end;
                        // The section is symmetric about the x-axis, so negating Y gives the start
                        // of the top fillet; in the example (-40, -77) becomes (-40, 77).
                        end = new Point3d(end.X, -end.Y, 0.0);
                        curve.Append(new Line(start, end));
                        start = end;
                        end = new Point3d(((-this.FlangeWidth / 2.0) + this.WebThickness) + filletRadius, (this.Depth / 2.0) - this.FlangeThickness, 0.0);
                        // Start tangent +Y continues up the web, so the arc turns right onto the
                        // top flange's inner face, ending at (-32, 85) in the example.
                        curve.Append(new Arc(start, Vector3d.YAxis, end));
                    }
                    // Top flange tip mirrors the bottom one: straight to the tip, or a line
                    // stopping EdgeRadius short and an arc with start tangent +X.
                    if (this.EdgeRadius < tolerance)
                    {
                        start = end;
                        end = new Point3d(this.FlangeWidth / 2.0, (this.Depth / 2.0) - this.FlangeThickness, 0.0);
                        curve.Append(new Line(start, end));
                    }
                    else
                    {
                        start = end;
                        end = new Point3d((this.FlangeWidth / 2.0) - this.EdgeRadius, (this.Depth / 2.0) - this.FlangeThickness, 0.0);
                        curve.Append(new Line(start, end));
                        start = end;
                        end = new Point3d(this.FlangeWidth / 2.0, ((this.Depth / 2.0) - this.FlangeThickness) + this.EdgeRadius, 0.0);
                        curve.Append(new Arc(start, Vector3d.XAxis, end));
                    }
                    // Ends at the start point, so the PolyCurve is closed.
                    curve.Append(new Line(end, new Point3d(this.FlangeWidth / 2.0, this.Depth / 2.0, 0.0)));
                    return curve;
                }
            }
            return new PolylineCurve(this.getPolyline(false));
        }

        internal override Polyline getPolyline(bool accurate)
        {
            // Each fillet becomes one chord and each edge radius one chamfer between its tangent
            // points; the accurate flag is not used, and the loop ends on its first point so the
            // polyline is closed.
            Polyline polyline = new Polyline();
            // First point lies FilletRadius above the bottom flange's inner face: (-40, -77) in
            // the example, or (-40, -85) with a zero radius.
            polyline.Add(new Point3d((-this.FlangeWidth / 2.0) + this.WebThickness, ((-this.Depth / 2.0) + this.FlangeThickness) + this.FilletRadius, 0.0));
            polyline.Add(new Point3d((-this.FlangeWidth / 2.0) + this.WebThickness, (this.Depth / 2.0) - this.FlangeThickness - this.FilletRadius, 0.0));
            double filletRadius = this.FilletRadius;
            double num2 = 0.0;
            // The chord's far end is added only for a positive radius; at 0 the previous point
            // already is the sharp corner, so adding it would duplicate a vertex.
            if (filletRadius > num2)
            {
                polyline.Add(new Point3d(((-this.FlangeWidth / 2.0) + this.WebThickness) + this.FilletRadius, (this.Depth / 2.0) - this.FlangeThickness, 0.0));
            }
            double edgeRadius = this.EdgeRadius;
            double num3 = 0.0;
            // A positive EdgeRadius cuts the top tip corner with two points; otherwise the sharp
            // corner (W/2, D/2 - FlangeThickness) is used.
            if (edgeRadius > num3)
            {
                polyline.Add(new Point3d((this.FlangeWidth / 2.0) - this.EdgeRadius, (this.Depth / 2.0) - this.FlangeThickness, 0.0));
                polyline.Add(new Point3d(this.FlangeWidth / 2.0, ((this.Depth / 2.0) - this.FlangeThickness) + this.EdgeRadius, 0.0));
            }
            else
            {
                polyline.Add(new Point3d(this.FlangeWidth / 2.0, (this.Depth / 2.0) - this.FlangeThickness, 0.0));
            }
            polyline.Add(new Point3d(this.FlangeWidth / 2.0, this.Depth / 2.0, 0.0));
            polyline.Add(new Point3d(-this.FlangeWidth / 2.0, this.Depth / 2.0, 0.0));
            polyline.Add(new Point3d(-this.FlangeWidth / 2.0, -this.Depth / 2.0, 0.0));
            polyline.Add(new Point3d(this.FlangeWidth / 2.0, -this.Depth / 2.0, 0.0));
            double num4 = this.EdgeRadius;
            double num5 = 0.0;
            // Bottom tip and fillet mirror the top ones, with the same positive-radius tests.
            if (num4 > num5)
            {
                polyline.Add(new Point3d(this.FlangeWidth / 2.0, ((-this.Depth / 2.0) + this.FlangeThickness) - this.EdgeRadius, 0.0));
                polyline.Add(new Point3d((this.FlangeWidth / 2.0) - this.EdgeRadius, (-this.Depth / 2.0) + this.FlangeThickness, 0.0));
            }
            else
            {
                polyline.Add(new Point3d(this.FlangeWidth / 2.0, (-this.Depth / 2.0) + this.FlangeThickness, 0.0));
            }
            double num6 = this.FilletRadius;
            double num7 = 0.0;
            if (num6 > num7)
            {
                polyline.Add(new Point3d(((-this.FlangeWidth / 2.0) + this.WebThickness) + this.FilletRadius, (-this.Depth / 2.0) + this.FlangeThickness, 0.0));
            }
            polyline.Add(new Point3d((-this.FlangeWidth / 2.0) + this.WebThickness, ((-this.Depth / 2.0) + this.FlangeThickness) + this.FilletRadius, 0.0));
            return polyline;
        }
    }
}
