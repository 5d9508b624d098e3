/*
 * Holds the dimensions of a C-shaped channel section and converts them to and from a field record.
 * Parsing reads the inherited parameterized-profile fields, then depth, width, wall thickness,
 * girth and internal fillet radius, moving one shared index. Writing emits the same values in the
 * same order. Both directions depend on an export flag. When it is 0, parsing steps over one extra
 * field and writing appends one extra looked-up string; parsing checks
 * UtilityIFC.ModelData.ExportFlag and writing checks ModelContext.ExportFlag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;

/// <summary>
/// C shaped channel section
/// </summary>
class CShapeProfile : IfcParameterizedProfileDef
{
    internal static string CShapeKeyword = ResourceStrings.LookupString(20515);
    public override string KeyWord { get { return CShapeKeyword; } }

    internal double Depth;
    internal double Width;
    internal double WallThickness;
    internal double Girth;
    internal double InternalFilletRadius;

    internal CShapeProfile()
    {
        // The default constructor in case no arguments are passed in.
    }

    internal CShapeProfile(CShapeProfile basis)
        : base(basis)
    {
        Depth = basis.Depth;
        Width = basis.Width;
        WallThickness = basis.WallThickness;
        Girth = basis.Girth;
        InternalFilletRadius = basis.InternalFilletRadius;
    }

    /// <summary>
    /// Delegates to the internal constructor with an empty genData list.
    /// </summary>
    public CShapeProfile(STPModelData model, string name, double depth, double width, double wallThickness, double girth, double internalFilletRadius)
        : this(model, name, depth, width, wallThickness, girth, internalFilletRadius, new List<int>())
    {
    }

    internal CShapeProfile(STPModelData model, string name, double depth, double width, double wallThickness, double girth, double internalFilletRadius,
        List<int> genData)
        : base(model, name, genData)
    {
        Depth = depth;
        Width = width;
        WallThickness = wallThickness;
        Girth = girth;
        InternalFilletRadius = internalFilletRadius;
    }

    /// <summary>
    /// Expects ipos at the start of the inherited fields and leaves it just past everything this
    /// record consumes. A missing field makes the list indexer throw, and a value that cannot be
    /// parsed makes Double.Parse throw.
    /// </summary>
    internal static void ParseCShapeFields(CShapeProfile p, List<string> arrFields, ref int ipos)
    {
        IfcParameterizedProfileDef.parseFields(p, arrFields, ref ipos);
        p.Depth = Double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
        p.Width = Double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
        p.WallThickness = Double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
        p.Girth = Double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
        p.InternalFilletRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);

        // The skipped field is neither read nor checked; only the index moves, so the caller's
        // next read starts one field later.
        if (UtilityIFC.ModelData.ExportFlag == 0)
            ipos++;
    }

    internal static CShapeProfile Parse(string strDef)
    {
        CShapeProfile p = new CShapeProfile();
        int pos = 0;
        ParseCShapeFields(p, UtilityIFC.Options.Parse(strDef), ref pos);
        return p;
    }

    internal override string STPData()
    {
        string[] parts = new string[12];

        parts[0] = base.STPData();
        parts[1] = ResourceStrings.LookupString(5752);
        parts[2] = UtilityIFC.Options.FormatReal(Depth);
        parts[3] = ResourceStrings.LookupString(5752);
        parts[4] = UtilityIFC.Options.FormatReal(Width);
        parts[5] = ResourceStrings.LookupString(5752);
        parts[6] = UtilityIFC.Options.FormatReal(WallThickness);
        parts[7] = ResourceStrings.LookupString(5752);
        parts[8] = UtilityIFC.Options.FormatReal(Girth);
        parts[9] = ResourceStrings.LookupString(5752);
        parts[10] = UtilityIFC.Options.FormatReal(InternalFilletRadius);

        // This extra string stands on its own, with no preceding looked-up string, unlike each
        // numeric field above.
        if (ModelContext.ExportFlag == 0)
            parts[11] = ResourceStrings.LookupString(6051);
        else
            parts[11] = "";
        return string.Concat(parts);
    }
}
