/*
 * Describes a rectangular profile with rounded corners. It reads its fields from a STEP line,
 * writes them back in the same order, and builds its outline as one closed curve centred on the
 * origin. getOuterProfileCurve picks one of three shapes: four quarter-arc corners, a stadium with
 * two semicircular ends, or a full circle. The choice depends on whether the radius uses up half
 * of either side. The result is then mapped through the profile's Transform.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// <c>IfcRoundedRectangleProfileDef</c>
    /// </summary>
    public class IfcRoundedRectangleProfileDef : IfcRectangleProfileDef
    {
        /// <summary>
        /// Corner radius, read as the last field and written last by STPData; when twice this value
        /// matches a side length within model tolerance, that side has no straight edge left.
        /// </summary>
        internal double Radius;

        //A non-trivial subtype of IfcRectangleProfileDef in which the corners are rounded with the radius as defined.
        public override string KeyWord
        {
            get
            {
                return KeyWordText;
            }
        }
        internal static string KeyWordText = "IFCROUNDEDRECTANGLEPROFILEDEF";

        internal IfcRoundedRectangleProfileDef() : base() { }

        internal IfcRoundedRectangleProfileDef(IfcRoundedRectangleProfileDef a) : base(a)
        {
            this.Radius = a.Radius;
        }
        /// <summary>
        /// The base receives the two dimensions and an empty curve list; Radius is assigned
        /// afterwards, so it is still zero while the base constructor runs.
        /// </summary>
        public IfcRoundedRectangleProfileDef(STPModelData m, string name, double h, double b, double r) :
            base(m, name, h, b, new List<int>())
        {
            this.Radius = r;
            
        }
        internal static void ParseFields(IfcRoundedRectangleProfileDef instance, List<string> fields, ref int fieldIndex)
        {

            // Inherited fields come first and advance fieldIndex, so the radius is read from the
            // field right after them; swapping these calls would read the radius from the wrong
            // position.
            IfcRectangleProfileDef.parseFields(instance, fields, ref fieldIndex);
            instance.Radius = Double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);

        }

        /// <summary>
        /// Parsing a line from a STEP Physical File to construct an <seealso cref="IfcRoundedRectangleProfileDef"/>.
        /// </summary>
        /// <param name="strDef"> String defining the <seealso cref="IfcRoundedRectangleProfileDef"/> segment from STEP Physical File</param>
        /// <returns> The <seealso cref="IfcRoundedRectangleProfileDef"/> corresponding to <c>strDef</c></returns>
        internal new static IfcRoundedRectangleProfileDef Parse(string strDef)
        {

            IfcRoundedRectangleProfileDef aRoundedRectangleProfile = new IfcRoundedRectangleProfileDef();
            int mFieldIndex = 0;


            {
                List<string> fields = UtilityIFC.Options.parseIFCline(strDef);
                ParseFields(aRoundedRectangleProfile, fields, ref mFieldIndex);
            }

            return aRoundedRectangleProfile;
        }

        protected override void fillProfileCurves(bool precise)
        {
             mCurves.Add(getOuterProfileCurve(precise));  
        }

        internal override Curve getOuterProfileCurve(bool precise)
        {
            double aTol = ModelContext.Tolerance;
            PolyCurve p = new PolyCurve();
            // Halving the full dimensions centres the outline on the origin, and each offset marks
            // where a straight edge ends and a corner arc begins; mXDim 200, mYDim 100, Radius 10
            // give xExtent 100, xOffset 90, yExtent 50, yOffset 40.
            double xExtent = mXDim / 2.0;
            {
                double xOffset = xExtent - Radius;
                double yExtent = mYDim / 2.0;

                {

                    double yOffset = yExtent - Radius;
                    
                    // Both sides keep straight parts, so the curve runs clockwise from the bottom
                    // of the left edge through four lines and four quarter arcs back to its start;
                    // each Arc is built from start point, start tangent and end point, so the
                    // tangent must follow the preceding line, e.g. YAxis after the upward left
                    // edge.
                    if (Math.Abs(mXDim - 2 * Radius) > aTol && Math.Abs(mYDim - 2 * Radius) > aTol)
                    {


                        Point3d a = new Point3d(-xExtent, yOffset, 0);
                        p.Append(new Line(new Point3d(-xExtent, -yOffset, 0), a));
                        Point3d c = new Point3d(-xOffset, yExtent, 0);

                        p.Append(new ArcCurve(new Arc(a, Vector3d.YAxis, c)));
                        a = new Point3d(xOffset, yExtent, 0);
                        p.Append(new Line(c, a));
                        c = new Point3d(xExtent, yOffset, 0);
                        p.Append(new ArcCurve(new Arc(a, Vector3d.XAxis, c)));
                        a = new Point3d(xExtent, -yOffset, 0);
                        p.Append(new Line(c, a));
                        c = new Point3d(xOffset, -yExtent, 0);



                        p.Append(new ArcCurve(new Arc(a, -Vector3d.YAxis, c)));

                        a = new Point3d(-xOffset, -yExtent, 0);
                        p.Append(new Line(c, a));

                        p.Append(new ArcCurve(new Arc(a, -Vector3d.XAxis, new Point3d(-xExtent, -yOffset, 0))));


                    }
                    else if (Math.Abs(mXDim - 2 * Radius) > aTol)
                    {
                        Point3d a = new Point3d(xOffset, yExtent, 0);
                        p.Append(new Line(new Point3d(-xOffset, yExtent, 0), a));
                        Point3d c = new Point3d(xOffset, -yExtent, 0);

                        p.Append(new ArcCurve(new Arc(a, Vector3d.XAxis, c)));
                        a = new Point3d(-xOffset, -yExtent, 0);
                        p.Append(new Line(c, a));

                        p.Append(new ArcCurve(new Arc(a, -Vector3d.XAxis, new Point3d(-xOffset, yExtent, 0))));


                    }
                    else if(Math.Abs(mYDim - 2 * Radius) > aTol)
                    {
                        // Only the width is used up by two radii, giving a vertical stadium of
                        // left and right lines joined by top and bottom semicircles.
                        Point3d a = new Point3d(-xExtent, yOffset, 0);
                        p.Append(new Line(new Point3d(-xExtent, -yOffset, 0), a));
                        Point3d c = new Point3d(xExtent, yOffset, 0);

                        p.Append(new ArcCurve(new Arc(a, Vector3d.YAxis, c)));
                        a = new Point3d(xExtent, -yOffset, 0);
                        p.Append(new Line(c, a));

                        p.Append(new ArcCurve(new Arc(a, -Vector3d.YAxis, new Point3d(-xExtent, -yOffset, 0))));

                    }
                    else
                    {
                        // Both sides equal 2*Radius, so the outline is a circle; it is transformed
                        // and returned here, skipping the PolyCurve transform below.
                        Circle rnd = new Circle(Plane.WorldXY,Radius);
                        rnd.Transform(Transform);
                        return new ArcCurve(rnd);

                    }
                }
            }
            p.Transform(Transform);

            return p;

        }

        internal override string STPData()
        {
            // Radius follows the inherited fields, matching the order ParseFields reads them.
            return base.STPData() + "," + UtilityIFC.Options.double_str(Radius);
        }
    }
}
