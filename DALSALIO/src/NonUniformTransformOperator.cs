/*
 * Extends the 2D operator with a second scale factor, which is read after the inherited fields and
 * appended after them in STPData so both orders match. It overrides ScaleAround, so Transformation
 * scales X by ScaleFactor and Y by the second factor.
 */
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;

internal class NonUniformTransformOperator : IfcCartesianTransformationOperator2D
{
    internal static string NonUniformKeyword = ResourceStrings.LookupString(1455);
    public override string KeyWord
    {
        get { return NonUniformKeyword; }
    }

    private double secondScale;

    internal double SecondScale
    {
        get { return this.secondScale; }
    }

    internal NonUniformTransformOperator()
    {
    }

    internal NonUniformTransformOperator(NonUniformTransformOperator o)
    : base(o)
    {
        this.secondScale = o.secondScale;
    }

    /// <summary>
    /// The new modifier hides the inherited Parse, so the result has this type and the extra field
    /// is read.
    /// </summary>
    internal static new NonUniformTransformOperator Parse(string strDef)
    {
        NonUniformTransformOperator o = new NonUniformTransformOperator();
        int i = 0;
        ReadOperatorAttributes(o, UtilityIFC.Options.CrackList(strDef), ref i);
        return o;
    }

    internal static void ReadOperatorAttributes(NonUniformTransformOperator o, List<string> fields, ref int idx)
    {
        IfcCartesianTransformationOperator2D.ReadPlacementAttributes(o, fields, ref idx);
        o.secondScale = UtilityIFC.Options.IFC2Double(fields[idx++]);
    }

    internal override string STPData()
    {
        return base.STPData() + "," + UtilityIFC.Options.Double2IFC(this.secondScale);
    }

    internal override Transform ScaleAround(Point3d p)
    {
        // The plane at p with world X and Y axes scales X by ScaleFactor and Y by secondScale and
        // leaves Z unchanged; with factors 2 and 3 about the origin, (1,1,0) becomes (2,3,0).
        return Transform.Scale(new Plane(p, Vector3d.XAxis, Vector3d.YAxis), this.ScaleFactor, this.secondScale, 1.0);
    }
}
