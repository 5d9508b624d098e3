/*
 * Models a rectangular hollow section, given by definition text or explicit dimensions. It builds
 * its outline as an outer and an inner rectangle and writes an IFC hollow rectangle profile that
 * carries the corner radii. mDepth and mWidth expose the base fields h and b.
 */
using System.Collections.Generic;
using System.Globalization;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A rectangular hollow section: depth, width, web and flange thickness, outer and inner
    /// corner radius.
    /// </summary>
    public partial class StructRHSProperties : StructBasePropertiesTypPerim, IStructRHSProfile
    {
        internal double OuterRadius;
        internal double InnerRadius;

        public double CornerRadius { get { return OuterRadius; } }
        internal double mDepth { get { return h; } set { h = value; } }
        internal double mWidth { get { return b; } set { b = value; } }

        /// <summary>
        /// Definition text such as "RHS100x50x5" or "SHS100x5", in millimetres after a three
        /// character prefix; two numbers give a square.
        /// </summary>
        public StructRHSProperties(string def) : base(def)
        {
            List<double> dims = new List<double>();
            // Text from the fourth character on is split on 'x' and '/', and pieces that do not
            // parse are dropped, so 'RHS100x50x5' gives 0.1, 0.05, 0.005. Text shorter than three
            // characters makes Substring throw.
            foreach (string s in def.Substring(3).Split('x', '/'))
            {
                double v;
                if (double.TryParse(s, NumberStyles.Any, ggBasic.niDOT, out v))
                    dims.Add(v / 1000);
            }
            // 'SHS100x5' gives 0.1 and 0.005; repeating the first value makes 0.1, 0.1, 0.005, a
            // square.
            if (dims.Count == 2)
                dims.Insert(0, dims[0]);
            // With fewer than two numbers all dimensions stay zero. Numbers past the third are
            // ignored, and one wall thickness serves both web and flange.
            if (dims.Count >= 3)
            {
                h = dims[0];
                b = dims[1];
                tw = tf = dims[2];
            }
        }

        public StructRHSProperties(string name, double depth, double width, double webThick, double flangeThick) : base(name)
        {
            h = depth;
            b = width;
            tw = webThick;
            tf = flangeThick;
        }

        public StructRHSProperties(string name, double depth, double width, double webThick, double flangeThick, double outerRadius, double innerRadius)
            : this(name, depth, width, webThick, flangeThick)
        {
            OuterRadius = outerRadius;
            InnerRadius = innerRadius;
        }

        internal StructRHSProperties(StructRHSProperties p) : base(p)
        {
            OuterRadius = p.OuterRadius;
            InnerRadius = p.InnerRadius;
        }

        public override void genGeomXSect(double tol)
        {
            // Inner corners sit tw in from the sides and tf in from top and bottom. Corners are
            // sharp; the radii reach only the IFC profile.
            double y = b / 2, z = h / 2, yi = y - tw, zi = z - tf;
            Polyline outer = new Polyline(new Point3d[] { new Point3d(0, -y, z), new Point3d(0, y, z), new Point3d(0, y, -z), new Point3d(0, -y, -z), new Point3d(0, -y, z) });
            Polyline inner = new Polyline(new Point3d[] { new Point3d(0, -yi, zi), new Point3d(0, yi, zi), new Point3d(0, yi, -zi), new Point3d(0, -yi, -zi), new Point3d(0, -yi, zi) });
            mGeom = calcXSectFromCurve(new List<Curve>(new Curve[] { new PolylineCurve(outer), new PolylineCurve(inner) }), null, tol);
        }

        public override string ToString()
        {
            if (haveRealName) return mName;
            // Writes depth, width and web thickness as stored, without scaling to millimetres.
            return "RHS" + h.ToString(ggBasic.NumberInfo) + "x" + b.ToString(ggBasic.NumberInfo) + "x" + tw.ToString(ggBasic.NumberInfo);
        }

        internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData)
        {
            // Only tw goes out as the wall thickness; tf is not passed.
            return new IfcRectangleHollowProfileDef(md, name, h, b, tw, OuterRadius, InnerRadius, genData);
        }
    }
}
