/*
 * Describes an elliptical section by its two semi-axes, reads them after the inherited
 * parameterized-profile fields, and draws the outline as a Rhino NURBS curve.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;

/// <summary>
/// elliptical section given by its two semi axes
/// </summary>
class EllipseProfile : IfcParameterizedProfileDef
{
    internal static string EllipseKeyword = ResourceStrings.LookupString(20695);
    public override string KeyWord { get { return EllipseKeyword; } }

    internal double SemiAxis1;
    internal double SemiAxis2;

    internal EllipseProfile()
    {
        // The default constructor in case no arguments are passed in.
    }

    internal EllipseProfile(EllipseProfile basis)
        : base(basis)
    {
        SemiAxis1 = basis.SemiAxis1;
        SemiAxis2 = basis.SemiAxis2;
    }

    internal EllipseProfile(STPModelData model, string name, double semiAxis1, double semiAxis2, List<int> genData)
        : base(model, name, genData)
    {
        SemiAxis1 = semiAxis1;
        SemiAxis2 = semiAxis2;
    }

    /// <summary>
    /// ipos must point at the inherited fields and ends just past the second semi-axis. The two
    /// values are stored as read, with no check on their sign or their relative size.
    /// </summary>
    internal static void ParseEllipseFields(EllipseProfile p, List<string> arrFields, ref int ipos)
    {
        IfcParameterizedProfileDef.parseFields(p, arrFields, ref ipos);
        p.SemiAxis1 = Double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
        p.SemiAxis2 = Double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
    }

    internal static EllipseProfile Parse(string strDef)
    {
        EllipseProfile p = new EllipseProfile();
        int pos = 0;
        ParseEllipseFields(p, UtilityIFC.Options.Parse(strDef), ref pos);
        return p;
    }

    /// <summary>
    /// Builds a new curve on every call, with no cache and whatever the value of precise. The world
    /// XY plane is moved by the profile's Transform, and the ellipse gets SemiAxis1 along that
    /// plane's X axis and SemiAxis2 along its Y axis. For example, semi-axes 50 and 20 with an
    /// identity transform span x from -50 to 50 and y from -20 to 20.
    /// </summary>
    internal override Curve getOuterProfileCurve(bool precise)
    {
        Plane plane = Plane.WorldXY;
        plane.Transform(Transform);
        Ellipse ellipse = new Ellipse(plane, SemiAxis1, SemiAxis2);
        return ellipse.ToNurbsCurve();
    }
}
