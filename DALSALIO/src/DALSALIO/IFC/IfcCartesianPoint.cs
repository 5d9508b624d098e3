/*
 * Represents an IFC Cartesian point that stores either a 2D or a 3D coordinate, never both valid
 * at once, and exposes it as a Rhino Point3d with z 0 in the 2D case. Points are read from STEP
 * fields by ReadPointAttributes or from a bare coordinate string by Parse, and STPData writes them
 * back with near-zero values snapped to 0. GetOrCreate3d and GetOrCreate2d return the model's
 * shared InstanceZero for points within tolerance of the origin, and Destruct refuses to remove
 * such points. isDuplicate, TransformInPlace and the Rhino document helpers all work through
 * Location, so they treat 2D and 3D points alike.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcCartesianPoint : IfcPoint
    {
        internal static string PointKeyword = "IFCCARTESIANPOINT";
        public override string KeyWord 
        {  
            get { return PointKeyword; }
        }
        /// <summary>
        /// Whichever of the two is valid decides the point's dimension; the other one stays Unset.
        /// </summary>
        private Point3d coord3d = Point3d.Unset;
        private Point2d coord2d = Point2d.Unset;

        internal Point3d Position3d { get { return Location; } }
        internal override Point3d Location
        {
            get
            {
                // A new point is returned each time, with z 0 for a 2D point, so (1,2) reads as
                // (1,2,0); when neither coordinate is set, the unset 2D values pass through.
                if (coord3d.IsValid)
                    return new Point3d(coord3d.X, coord3d.Y, coord3d.Z);
                else
                    return new Point3d(coord2d.X, coord2d.Y, 0); 
            } 
        }

        internal Point3d Coords3d {
            // Each setter clears the other coordinate, so only one dimension stays valid.
            set { this.coord3d = value; this.coord2d = Point2d.Unset; } 
        }
        internal Point2d Coords2d {
            set { this.coord2d = value; this.coord3d = Point3d.Unset; }
        }


        internal IfcCartesianPoint()
        {
        }

        internal IfcCartesianPoint(IfcCartesianPoint o)
        {
            // Only the valid coordinate is copied, so the copy keeps the same dimension.
            if (o.coord3d.IsValid)
                this.coord3d = new Point3d(o.coord3d.X, o.coord3d.Y, o.coord3d.Z);
            else
                this.coord2d = new Point2d(o.coord2d.X, o.coord2d.Y);
        }

        internal IfcCartesianPoint(STPModelData m, Point3d p, List<int> genData)
        : base(m, genData)
        {
            this.coord3d = new Point3d(p.X, p.Y, p.Z);
        }

        internal IfcCartesianPoint(STPModelData m, Point2d p, List<int> genData)
        : base(m, genData)
        {
            this.coord2d = new Point2d(p.X, p.Y);
        }

        public IfcCartesianPoint(STPModelData m, double x, double y, double z)
            : base(m, new List<int>())
        {
            this.coord3d = new Point3d(x, y, z);
        }

        internal static void ReadPointAttributes(IfcCartesianPoint o, List<string> fields, ref int idx)
        {
            IfcPoint.parseFields(o, fields, ref idx);

            string f = fields[idx++];
            // A field equal to the looked-up resource string leaves both coordinates unset; any
            // other field has its first and last characters stripped before the list is split.
            if (f != ResourceStrings.LookupString(6139))
            {
                List<string> nums = UtilityIFC.Options.CrackList(f.Substring(1, f.Length - 2));

                // One value gives a 2D point with y 0, two values give a 2D point and three give a
                // 3D point; any other count leaves the point unset.
                switch (nums.Count)
                {
                    case 1:
                        o.coord2d = new Point2d(double.Parse(nums[0], ggBasic.NumberInfo), 0);
                        break;
                    case 2:
                        o.coord2d = new Point2d(double.Parse(nums[0], ggBasic.NumberInfo),
                                                double.Parse(nums[1], ggBasic.NumberInfo));
                        break;
                    case 3:
                        o.coord3d = new Point3d(double.Parse(nums[0], ggBasic.NumberInfo),
                                                double.Parse(nums[1], ggBasic.NumberInfo),
                                                double.Parse(nums[2], ggBasic.NumberInfo));
                        break;
                    default:
                        break;
                }
            }
        }

        internal static IfcCartesianPoint Parse(string str)
        {
            IfcCartesianPoint o = new IfcCartesianPoint();

            // Only a string starting with '(' is read; anything else returns a point with no
            // coordinates.
            switch (str[0])
            {
                case '(':
                    int i = 1;
                    string tmpString = UtilityIFC.Options.GetNextParameter(str, ref i);
                    double x = 0.0, y = 0.0;
                    if (!String.IsNullOrEmpty(tmpString))
                        x = Double.Parse(tmpString, ggBasic.niDOT);
                    tmpString = UtilityIFC.Options.GetNextParameter(str, ref i);
                    if (!String.IsNullOrEmpty(tmpString))
                        y = Double.Parse(tmpString, ggBasic.niDOT);

                    // If that's the end of the line, chop here
                    if (i >= str.Length)
                    {
                        o.coord2d = new Point2d(x, y);
                        break;
                    }

                    // Whatever follows y, minus the final character, is taken as z; an empty
                    // remainder keeps the point 2D.
                    tmpString = str.Substring(i, str.Length - i - 1);
                    if (!String.IsNullOrEmpty(tmpString))
                    {
                        double z = Double.Parse(tmpString, ggBasic.niDOT);
                        o.coord3d = new Point3d(x, y, z);
                    }
                    else
                    {
                        o.coord2d = new Point2d(x, y);
                    }
                    break;

                default:
                    break;
            }

            return o;
        }


        internal static IfcCartesianPoint GetOrCreate3d(STPModelData m, Point3d p, List<int> genData)
        {
            // With a model tolerance of 0.001, the point (0.0005,0,0) returns the shared
            // InstanceZero instead of a new entity.
            if (p.DistanceTo(Point3d.Origin) < m.Tolerance)
                return m.InstanceZero;
            else
                return new IfcCartesianPoint(m, p, genData);
        }

        internal static IfcCartesianPoint GetOrCreate2d(STPModelData m, Point2d p, List<int> genData)
        {
            if (p.DistanceTo(Point2d.Origin) < m.Tolerance)
                return m.InstanceZero;
            else
                return new IfcCartesianPoint(m, p, genData);
        }


        internal override string STPData()
        {
            if (ModelContext.SuppressOutput)
                return "";

            IfcGeometricRepresentationContext context = ModelContext.GeometricContext;
            // Coordinates whose magnitude is below the threshold are written as 0. The threshold
            // is one hundredth of the context precision, or 1e-6 when there is no context, so a
            // precision of 1e-5 zeroes any value under 1e-7.
            double zero = 1.0e-6;
            if (context != null)
                zero = ModelContext.GeometricContext.Precision / 100.0;
            // The 3D branch writes three values and the 2D branch writes two, both wrapped in the
            // same pair of looked-up strings.
            if (this.coord3d.IsValid)
            {
                double x = this.coord3d.X;
                if (Math.Abs(x) < zero) x = 0.0;
                double y = this.coord3d.Y;
                if (Math.Abs(y) < zero) y = 0.0;
                double z = this.coord3d.Z;
                if (Math.Abs(z) < zero) z = 0.0;
                return base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.DoubleToIFC(x) + "," + UtilityIFC.Options.DoubleToIFC(y)
                    + "," + UtilityIFC.Options.DoubleToIFC(z) + ResourceStrings.LookupString(5920);
            }
            else
            {
                double x = coord2d.X;
                if (Math.Abs(x) < zero) x = 0.0;
                double y = coord2d.Y;
                if (Math.Abs(y) < zero) y = 0.0;
                return base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.DoubleToIFC(x) + "," + UtilityIFC.Options.DoubleToIFC(y) + ResourceStrings.LookupString(5920);
            }
        }

        internal override bool isDuplicate(STPEntity e)
        {
            IfcCartesianPoint o = e as IfcCartesianPoint;

            if (o == null)
                return false;

            // The comparison goes through Position3d, so a 2D point (1,2) matches a 3D point
            // (1,2,0) within ModelContext.Tolerance.
            Point3d ptLocal = this.Position3d;
            return ptLocal.DistanceTo(o.Position3d) < ModelContext.Tolerance;
        }

        internal bool AddToDocument(string name)
        {
            ObjectAttributes attribs = new ObjectAttributes();
            attribs.Name = name;
            // The point is added to the active Rhino document under the given name, and the method
            // always returns true.
            RhinoDoc.ActiveDoc.Objects.AddPoint(this.Position3d, attribs);

            return true;
        }

        public override GeometryBase getGeom(bool precise)
        {
            return new Point(Position3d);
        }

        internal void TransformInPlace(Transform xform)
        {
            Point3d ptLocal = this.Position3d;
            ptLocal.Transform(xform);

            // A 2D point stays 2D and drops the transformed z, while a 3D point keeps all three
            // values.
            if (this.coord2d.IsValid)
                this.coord2d = new Point2d(ptLocal.X, ptLocal.Y);
            else
                this.coord3d = ptLocal;
        }

        internal void ScaleInPlace(double factor)
        {
            if (this.coord2d.IsValid)
                this.coord2d *= factor;
            else
                this.coord3d *= factor;
        }

        public override bool Destruct(bool children)
        {
            Point3d ptLocal = this.Position3d;
            // Points at the origin within tolerance, and the InstanceZero entity itself, are kept
            // and false is returned, because GetOrCreate3d and GetOrCreate2d hand InstanceZero to
            // many callers.
            if (ptLocal.DistanceTo(Point3d.Origin) < ModelContext.Tolerance || this.id == ModelContext.InstanceZero.id)
                return false;
            return base.Destruct(children);
        }
    }
}
