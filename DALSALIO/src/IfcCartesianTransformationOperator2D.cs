/*
 * Specialises the transformation operator for 2D placements, taking its keyword from the resource
 * table. It stores its location through GetOrCreate2d, so a location at the origin reuses the
 * model's InstanceZero. The vector constructor creates IfcDirection entities only for non-zero
 * vectors and leaves the other references at 0, so the rotation keeps identity columns for them.
 * FromLine mirrors across the vertical plane through a line and then reads the resulting matrix
 * back through mkAxis2Placement2D.
 */
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using DALSALIO.Forms;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal class IfcCartesianTransformationOperator2D : IfcCartesianTransformationOperator
{
    internal static string PlacementKeyword = ResourceStrings.LookupString(1416);
    public override string KeyWord
    {
        get { return PlacementKeyword; }
    }

    internal IfcCartesianTransformationOperator2D()
    {
    }

    internal IfcCartesianTransformationOperator2D(IfcCartesianTransformationOperator2D o)
    : base(o)
    {
    }

    internal IfcCartesianTransformationOperator2D(STPModelData m,
    		IfcDirection dir, IfcDirection nor,
    		Point2d coo, double sc, List<int> genData)
    : base(m, dir, nor, IfcCartesianPoint.GetOrCreate2d(m, coo, genData), sc, genData)
    {
    }

    internal IfcCartesianTransformationOperator2D(STPModelData m, Vector2d dir, Vector2d nor,
    		Point2d coo, double sc, List<int> genData)
    : base(m, dir.Length > 0 ? new IfcDirection(m, dir, genData) : null,
            nor.Length > 0 ? new IfcDirection(m, nor, genData) : null,
                        IfcCartesianPoint.GetOrCreate2d(m, coo, genData), sc, genData)
    {
    }

    internal static IfcCartesianTransformationOperator2D FromLine(STPModelData m,
    		Line l, List<int> genData) {
        double from_x = l.FromX;
        double from_y = l.FromY;
        double from_z = 0.0;
        Point3d pPos = new Point3d(from_x, from_y, from_z);
        Vector3d vZ = new Point3d(l.ToX, l.ToY, 0.0) - pPos;
        // The plane contains the line and the Z axis. For a line from (0,0) to (1,0) the mirror
        // flips y, which gives direction (1,0), normal (0,-1) and position (0,0).
        Plane pl = new Plane(pPos, vZ, Vector3d.ZAxis);
        Transform trans = Transform.Mirror(pl);
        return mkAxis2Placement2D(m, trans, genData);
    }

    internal static IfcCartesianTransformationOperator2D Parse(string strDef)
    {
        IfcCartesianTransformationOperator2D o = new IfcCartesianTransformationOperator2D();
        int i = 0;
        // The fields are split from the whole definition and read starting at index 0.
        ReadPlacementAttributes(o, UtilityIFC.Options.CrackList(strDef), ref i);
        return o;
    }

    internal static void ReadPlacementAttributes(IfcCartesianTransformationOperator2D o, List<string> a, ref int i)
    {
        IfcCartesianTransformationOperator.ReadAttributes(o, a, ref i);
    }

    private static IfcCartesianTransformationOperator2D mkAxis2Placement2D(STPModelData m,
    		Transform trans, List<int> genData)
    {
        // The first two columns supply the direction and the normal and the last column supplies
        // the position, all taken in XY; the scale is fixed at 1.0.
        double m00 = trans.M00;
        double m10 = trans.M10;
        Vector2d vDir = new Vector2d(m00, m10);
        Vector2d vNor = new Vector2d(trans.M01, trans.M11);
        Point2d pPos = new Point2d(trans.M03, trans.M13);
        return new IfcCartesianTransformationOperator2D(m, vDir, vNor, pPos, 1.0, genData);
    }
}
}
