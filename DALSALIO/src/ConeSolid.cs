/*
 * Holds a right circular cone primitive that is read from and written to STEP-style field lists
 * and can be turned into a Rhino Brep. Parse splits a definition string into fields and hands them
 * to ReadFields. STPData writes the base fields back followed by the two doubles. GetBrep builds
 * the cone on world XY, flips it to face outward and then applies the placement transform.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

using DALSALIO;

internal class IfcRightCircularCone : IfcCsgPrimitive3D
{
    internal double Radius = 0;

    internal double Height = 0;

    public override string KeyWord
    {
        get
        {
            return ConeKeyword;
        }
    }

    internal IfcRightCircularCone() : base()
    {
    }

    internal IfcRightCircularCone(IfcRightCircularCone _IfcCone) : base(_IfcCone)
    {

        this.Radius = _IfcCone.Radius;
        this.Height = _IfcCone.Height;
    }

    /// <summary>
    /// The base class reads its leading fields first, then the two values are read in this order;
    /// index ends just past the last field read.
    /// </summary>
    static internal void ReadFields(IfcRightCircularCone _IfcCone, List<string> paramList, ref int index)
    {
        IfcCsgPrimitive3D.parseFields(_IfcCone, paramList, ref index);
        _IfcCone.Radius = UtilityIFC.Options.StpFormatDouble(paramList[index++]);
        _IfcCone.Height = UtilityIFC.Options.StpFormatDouble(paramList[index++]);
    }


    static internal IfcRightCircularCone Parse(string strDef)
    {
        IfcRightCircularCone retDef = new IfcRightCircularCone();
        int index = 0;
        IfcRightCircularCone.ReadFields(retDef, UtilityIFC.Options.ParseFieldsInDef(strDef), ref index);

        return retDef;
    }

    internal override String STPData()
    {
        // The field order must match ReadFields, with the separator string between fields.
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Radius) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Height);
    }

    public override Brep GetBrep(Boolean Precise)
    {
        Transform cfPlacement = GetPlacementTransform();

        Plane p = Plane.WorldXY;
        double height = this.Radius;
        double radius = this.Height;

        Cone cStart = new Cone(p, height, radius);

        Brep brep = cStart.ToRevSurface().ToBrep();
        if (brep.SolidOrientation == BrepSolidOrientation.Inward)
            brep.Flip();

        // When the placement transform is not valid, the cone is left where it was built on world
        // XY.
        if (cfPlacement.IsValid)
        {
            brep.Transform(cfPlacement);
        }
        return brep;
    }

    internal static string ConeKeyword = ResourceStrings.LookupString(15594);
}
