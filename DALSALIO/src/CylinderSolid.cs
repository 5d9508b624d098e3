/*
 * Holds a right circular cylinder primitive that can be parsed from a STEP-style field list, built
 * directly from a plane and sizes, written back with STPData, and converted to a capped Rhino
 * Brep. The base class handles the shared leading fields in every path, and the two sizes follow
 * them. GetBrep revolves a circle of the given radius on world XY into a surface, caps it into a
 * solid and orients it outward. It then moves the solid by the placement transform, or returns
 * null if capping fails.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

using DALSALIO;

internal class IfcRightCircularCylinder : IfcCsgPrimitive3D
{
    internal double Height = 0;

    internal double Radius = 0;

    public override string KeyWord
    {
        get
        {
            return CylinderKeyword;
        }
    }

    internal IfcRightCircularCylinder() : base()
    {
    }

    internal IfcRightCircularCylinder(IfcRightCircularCylinder _IfcCylinder) : base(_IfcCylinder)
    {

        this.Height = _IfcCylinder.Height;
        this.Radius = _IfcCylinder.Radius;
    }

    /// <summary>
    /// The model, plane and parse list go to the base constructor, and only the two sizes are
    /// stored here.
    /// </summary>
    internal IfcRightCircularCylinder(STPModelData model, Plane p, double height, double radius, List<int> parseList)
        : base(model, p, parseList)
    {
        this.Radius = radius;
        this.Height = height;
    }

    /// <summary>
    /// Height is read before Radius, which is the order STPData writes them.
    /// </summary>
    static internal void ReadFields(IfcRightCircularCylinder _IfcCylinder, List<string> paramList, ref int index)
    {
        IfcCsgPrimitive3D.parseFields(_IfcCylinder, paramList, ref index);
        _IfcCylinder.Height = UtilityIFC.Options.StpFormatDouble(paramList[index++]);
        _IfcCylinder.Radius = UtilityIFC.Options.StpFormatDouble(paramList[index++]);
    }


    static internal IfcRightCircularCylinder Parse(string strDef)
    {
        IfcRightCircularCylinder retDef = new IfcRightCircularCylinder();
        int index = 0;
        IfcRightCircularCylinder.ReadFields(retDef, UtilityIFC.Options.ParseFieldsInDef(strDef), ref index);

        return retDef;
    }

    internal override String STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Height) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Radius);
    }

    public override Brep GetBrep(Boolean Precise)
    {
        Transform cfPlacement = this.GetPlacementTransform();

        // The cylinder starts on world XY with its axis along Z from the origin, and only the
        // placement transform moves it.
        Circle c = new Circle(Plane.WorldXY, Radius);
        double height = this.Height;
        Cylinder cStart = new Cylinder(c, height);

        Brep brep = cStart.ToRevSurface().ToBrep();
        // The revolved surface is open at both ends, and capping is what makes it a closed solid.
        // CapPlanarHoles returns null when capping fails, and then no brep is returned.
        brep = brep.CapPlanarHoles(ModelContext.Tolerance);
        if (brep == null)
            return null;
        if (brep.SolidOrientation == BrepSolidOrientation.Inward)
            brep.Flip();

        if (cfPlacement.IsValid)
        {
            brep.Transform(cfPlacement);
        }
        return brep;
    }

    internal static string CylinderKeyword = ResourceStrings.LookupString(15489);
}
