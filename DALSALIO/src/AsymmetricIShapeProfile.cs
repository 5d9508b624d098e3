/*
 * Adds separate top flange dimensions to an I-shape profile, whose inherited fields describe the
 * rest of the section. Parsing and writing both handle the inherited fields first. The top flange
 * fields follow in the order width, thickness, fillet radius and edge radius, and parsing moves
 * one shared field index through them. The edge radius is optional in both directions: it is read
 * only when fields remain, and it is written only when ModelContext.ExportFlag is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;

/// <summary>
/// I section with a top flange that differs from the bottom one
/// </summary>
class AsymmetricIShapeProfile : IfcIShapeProfileDef
{
    internal static string AsymmetricIShapeKeyword = ResourceStrings.LookupString(20734);
    public override string KeyWord { get { return AsymmetricIShapeKeyword; } }

    internal double TopFlangeWidth;
    internal double TopFlangeThickness;
    internal double TopFlangeFilletRadius;
    internal double TopFlangeEdgeRadius;

    internal AsymmetricIShapeProfile()
    {
        // The default constructor in case no arguments are passed in.
    }

    /// <summary>
    /// The inherited I-shape values come through the base copy constructor, so only the four top
    /// flange values are copied here.
    /// </summary>
    internal AsymmetricIShapeProfile(AsymmetricIShapeProfile basis)
        : base(basis)
    {
        TopFlangeWidth = basis.TopFlangeWidth;
        TopFlangeThickness = basis.TopFlangeThickness;
        TopFlangeFilletRadius = basis.TopFlangeFilletRadius;
        TopFlangeEdgeRadius = basis.TopFlangeEdgeRadius;
    }

    /// <summary>
    /// ipos must point at the first inherited field, and it ends just past the last field consumed.
    /// For example, if the inherited fields leave ipos at 9 and the list holds 12 entries, indices
    /// 9 to 11 fill width, thickness and fillet radius, and the edge radius keeps its default of 0.
    /// </summary>
    internal static void ParseAsymmetricFields(AsymmetricIShapeProfile p, List<string> arrFields, ref int ipos)
    {
        IfcIShapeProfileDef.parseFields(p, arrFields, ref ipos);
        p.TopFlangeWidth = Double.Parse(arrFields[ipos++], DALSALIO.ggBasic.NumberInfo);
        p.TopFlangeThickness = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        p.TopFlangeFilletRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);

        if (ipos < arrFields.Count)
            p.TopFlangeEdgeRadius = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
    }

    internal static AsymmetricIShapeProfile Parse(string strDef)
    {
        AsymmetricIShapeProfile p = new AsymmetricIShapeProfile();
        int pos = 0;
        ParseAsymmetricFields(p, UtilityIFC.Options.Parse(strDef), ref pos);
        return p;
    }

    internal override string STPData()
    {
        string[] parts = new string[8];

        parts[0] = base.STPData();
        parts[1] = ResourceStrings.LookupString(5752);
        parts[2] = UtilityIFC.Options.FormatReal(TopFlangeWidth);
        parts[3] = ResourceStrings.LookupString(5752);
        parts[4] = UtilityIFC.Options.FormatReal(TopFlangeThickness);
        parts[5] = ResourceStrings.LookupString(5752);
        parts[6] = UtilityIFC.Options.FormatReal(TopFlangeFilletRadius);

        // The edge radius is appended together with the looked-up string that precedes it, so
        // leaving it out drops both.
        if (ModelContext.ExportFlag == 0)
            parts[7] = ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(TopFlangeEdgeRadius);
        else
            parts[7] = "";
        return string.Concat(parts);
    }
}
