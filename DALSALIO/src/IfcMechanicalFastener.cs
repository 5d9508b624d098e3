/*
 * Covers mechanical fasteners: the occurrence class and its matching type class, each read from
 * and written to STEP attribute lists. The occurrence always carries nominal length and diameter,
 * followed by a predefined kind when the schema is not IFC2x3. Parse and STPData keep that same
 * attribute order. CreatePropertySet builds a property set that holds only the values a caller
 * actually supplied. Baking returns no objects when the model context excludes fasteners. The type
 * class stores depth and length and may build a circular profile representation from the depth
 * when it is constructed.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal partial class IfcMechanicalFastener : IfcElementComponent
{
    /// <summary>
    /// Both nominal values are read and written in every schema, and they always come before the
    /// predefined type.
    /// </summary>
    internal double NominalLength;
    internal double NominalDiameter;

    internal static string KeywordText = "IFCMECHANICALFASTENER";
    internal IfcMechanicalFastenerTypeEnum fastenerKind = IfcMechanicalFastenerTypeEnum.NOTDEFINED;
    public IfcMechanicalFastenerTypeEnum PredefinedType
    {
        get { return fastenerKind; }
        set { fastenerKind = value; }
    }
    public override string KeyWord => KeywordText;

    internal IfcMechanicalFastener()
    {
    }
    internal IfcMechanicalFastener(IfcMechanicalFastener c) : base(c)
    {
        NominalLength = c.NominalLength;
        NominalDiameter = c.NominalDiameter;
        fastenerKind = c.fastenerKind;
    }
    /// <summary>
    /// Passes a null element type to the base.
    /// </summary>
    internal IfcMechanicalFastener(IfcProduct container, IfcRepresentationItem optRep, List<int> owners) :
        base(container, (IfcElementComponentType)null, optRep, owners) { }

    internal static IfcMechanicalFastener Parse(string strDef)
    {
        IfcMechanicalFastener m = new IfcMechanicalFastener();

        int pos = 0;
        ParseAttributes(m, UtilityIFC.Options.SplitLineIntoSegments(strDef), ref pos);
        return m;
    }

    internal static void ParseAttributes(IfcMechanicalFastener t, List<string> attributes, ref int pos)
    {
        IfcElementComponent.parseFields(t, attributes, ref pos);
        // These two values are consumed before the schema check, so an IFC2x3 definition still
        // needs both of them present.
        t.NominalLength = UtilityIFC.Options.ConvertStrToDouble(attributes[pos++]);
        t.NominalDiameter = UtilityIFC.Options.ConvertStrToDouble(attributes[pos++]);
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        string part21value = attributes[pos++];
        // Replace removes every dot, so ".X." becomes "X". A "$" is skipped and leaves NOTDEFINED.
        if (part21value.StartsWith("."))
            t.fastenerKind = (IfcMechanicalFastenerTypeEnum)Enum.Parse(typeof(IfcMechanicalFastenerTypeEnum), part21value.Replace(".", ""));
    }


    internal override string STPData()
    {
        string data = base.STPData();
        // For example, length 10, diameter 2 and kind NOTDEFINED outside IFC2x3 give base data +
        // ",10,2,$", with the numbers formatted by ConvertDoubleToPart21.
        return data +
            "," + UtilityIFC.Options.ConvertDoubleToPart21(NominalLength) + "," + UtilityIFC.Options.ConvertDoubleToPart21(NominalDiameter) +
            (ModelContext.ExportFlag == Schema.IFC2x3 ?
                "" :
                (fastenerKind == IfcMechanicalFastenerTypeEnum.NOTDEFINED ? ",$" : ",." + fastenerKind.ToString() + ".")
            );
    }

    /// <summary>
    /// Each argument is added only when it carries a value: lengths must be positive, counts must
    /// not be negative, and strings must be non-empty. Passing -1 for a count therefore leaves it
    /// out. Property names come from ResourceStrings lookups.
    /// </summary>
    internal static IfcPropertySet CreatePropertySet(STPModelData doc, double len, double width, int nbr, int nbrWashers,
    string material, string finish, string standardCode, string standardYear, List<int> owners)
    {
        List<IfcProperty> props = new List<IfcProperty>();
        if (len > 0)
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(9961), "", new IfcPositiveLengthMeasure(len), null, owners));
        if (width > 0)
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(9878), "", new IfcPositiveLengthMeasure(width), null, owners));
        // Zero counts as a value and is added; only negative counts are skipped.
        if (nbr >= 0)
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(9861), "", new IfcCountMeasure(nbr), null, owners));
        if (nbrWashers >= 0)
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(9871), "", new IfcCountMeasure(nbrWashers), null, owners));
        if (!string.IsNullOrEmpty(material))
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(9914), "", new IfcLabel(material), null, owners));
        if (!string.IsNullOrEmpty(finish))
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(9892), "", new IfcLabel(finish), null, owners));
        if (!string.IsNullOrEmpty(standardCode))
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(9903), "", new IfcLabel(standardCode), null, owners));
        if (!string.IsNullOrEmpty(standardYear))
            props.Add(new IfcPropertySingleValue(doc, ResourceStrings.LookupString(22870), "", new IfcLabel(standardYear), null, owners));
        // Returns null instead of an empty set, so callers must check for null before using the
        // result.
        if (props.Count == 0)
            return null;
        return new IfcPropertySet("ModelProperties", props, owners);
    }

    override internal List<Guid> BakeIntoDocument(double tol, Rhino.DocObjects.Layer layer, bool substituteMaterials, ref int projGeomSurfaceCount)
    {
        // Fasteners turned off yield an empty list, and nothing is baked.
        if (!ModelContext.IncludeFasteners)
            return new List<Guid>();

        return base.BakeIntoDocument(tol, layer, substituteMaterials, ref projGeomSurfaceCount);
    }
    internal List<Guid> CollectGuids(double tol, Rhino.DocObjects.Layer layer, bool substituteMaterials, ref int projGeomSurfaceCount)
    {
        // This goes through the virtual BakeIntoDocument, so the IncludeFasteners check applies
        // here too.
        return BakeIntoDocument(tol, layer, substituteMaterials, ref projGeomSurfaceCount);
    }
}

internal class IfcMechanicalFastenerType : IfcElementComponentType
{
    internal static string TypeKeywordText = "IFCMECHANICALFASTENERTYPE";
    internal IfcMechanicalFastenerTypeEnum fastenerKind = IfcMechanicalFastenerTypeEnum.NOTDEFINED;
    public IfcMechanicalFastenerTypeEnum PredefinedType
    {
        get { return fastenerKind; }
        set { fastenerKind = value; }
    }
    public override string KeyWord => TypeKeywordText;

    internal double Depth;
    internal double Length;

    /// <summary>
    /// Set only by the depth-based constructor; it is not parsed, written by STPData or copied, so
    /// it can be null.
    /// </summary>
    internal IfcShapeRepresentation ShapeRepresentation;
    internal IfcMechanicalFastenerType() { }
    /// <summary>
    /// The copy constructor does not copy ShapeRepresentation.
    /// </summary>
    internal IfcMechanicalFastenerType(IfcMechanicalFastenerType c) : base(c) { fastenerKind = c.fastenerKind; Depth = c.Depth; Length = c.Length; }

    internal IfcMechanicalFastenerType(STPModelData doc, string name, double depth, double length, IfcMechanicalFastenerTypeEnum pdt, List<int> owners) : base(doc, name, owners)
    {
        Depth = depth;
        // Depth is treated as a diameter. A depth of 12 gives a circle of radius 6. A depth at or
        // below the model tolerance leaves ShapeRepresentation null.
        if (Depth > ModelContext.Tolerance)
        {
            double rad = Depth / 2;
            IfcCurve profile = new Circle2(doc, rad, owners);
            ShapeRepresentation = IfcShapeRepresentation.FromCurveDefinition(doc, profile, owners);
        }
        Length = length;
        fastenerKind = pdt;

    }
    internal static IfcMechanicalFastenerType Parse(string strDef)
    {
        IfcMechanicalFastenerType m = new IfcMechanicalFastenerType();
        int pos = 0;
        ParseAttributes(m, UtilityIFC.Options.SplitLineIntoSegments(strDef), ref pos);

        return m;
    }

    internal static void ParseAttributes(IfcMechanicalFastenerType t, List<string> attributes, ref int pos)
    {
        IfcElementComponentType.parseFields(t, attributes, ref pos);
        // In IFC2x3 nothing more is read, so fastenerKind stays NOTDEFINED and Depth and Length
        // stay 0.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        // Type, depth, length: the order STPData writes.
        t.fastenerKind = (IfcMechanicalFastenerTypeEnum)Enum.Parse(typeof(IfcMechanicalFastenerTypeEnum), attributes[pos++].Replace(".", ""));
        t.Depth = UtilityIFC.Options.ConvertStrToDouble(attributes[pos++]);
        t.Length = UtilityIFC.Options.ConvertStrToDouble(attributes[pos++]);
    }

    internal override string STPData()
    {
        // Unlike the occurrence, the kind is always written as a dotted token, NOTDEFINED
        // included. This matches ParseAttributes, which parses the token without checking for "$".
        return base.STPData() + (ModelContext.ExportFlag == Schema.IFC2x3 ? "" : ",." + fastenerKind.ToString() + ".," + UtilityIFC.Options.ConvertDoubleToPart21(Depth) + "," + UtilityIFC.Options.ConvertDoubleToPart21(Length));
    }


}
