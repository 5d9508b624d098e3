/*
 * Extends mechanical material properties with pressure, temperature and flow ranges and a list of
 * related instance ids, and serializes them as STEP attributes. The keyword and the property names
 * are looked up once, in the static constructor. ParseAttributes reads the base attributes, then
 * six doubles and then the id list. STPData writes them in exactly that order, so any change to
 * the field order must be made in both methods. CreatePropertyList separately builds single-value
 * properties, leaving out any value within the document tolerance.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcMechanicalSteelMaterialProperties : IfcMechanicalMaterialProperties
{
    /// <summary>
    /// Assigned in the static constructor, together with the property names below.
    /// </summary>
    internal static string KeywordText;
    internal double PressureLow;
    internal double PressureHigh;
    internal double TemperatureLow;
    internal double TemperatureHigh;
    internal double FlowLow;
    internal double FlowHigh;
    internal static string InletPressureName;
    internal static string OutletPressureName;
    internal static string FirstAngleName;
    internal static string ThirdMeasureName;
    internal static string ThirdPressureName;
    internal static string FourthMeasureName;

    public override string KeyWord => KeywordText;
    /// <summary>
    /// Holds STEP instance ids; an empty list is written as "$".
    /// </summary>
    internal List<int> RelatedIds = new List<int>();

    static IfcMechanicalSteelMaterialProperties()
    {
        KeywordText = ResourceStrings.LookupString(22798);
        InletPressureName = ResourceStrings.LookupString(22997);
        OutletPressureName = ResourceStrings.LookupString(22977);
        FirstAngleName = ResourceStrings.LookupString(22990);
        ThirdMeasureName = ResourceStrings.LookupString(23039);
        ThirdPressureName = ResourceStrings.LookupString(23023);
        FourthMeasureName = ResourceStrings.LookupString(22912);
    }

    internal IfcMechanicalSteelMaterialProperties()
    {
    }
    internal IfcMechanicalSteelMaterialProperties(IfcMechanicalSteelMaterialProperties c) : base(c)
    {
        PressureLow = c.PressureLow;
        PressureHigh = c.PressureHigh;
        TemperatureLow = c.TemperatureLow;
        TemperatureHigh = c.TemperatureHigh;
        FlowLow = c.FlowLow;
        FlowHigh = c.FlowHigh;
        // Copies the list into a new one, so changes to the copy's ids do not affect the source.
        RelatedIds = new List<int>(c.RelatedIds);
    }
    /// <summary>
    /// v1 to v5 go to the base unchanged; only the six range values are stored here.
    /// </summary>
    internal IfcMechanicalSteelMaterialProperties(IfcMaterial material, double v1, double v2, double v3, double v4, double v5,
        double pressureLow, double pressureHigh, double temperatureLow, double temperatureHigh, double flowLow, double flowHigh, List<int> owners) :
        base(material, v1, v2, v3, v4, v5, owners)
    {
        PressureLow = pressureLow;
        PressureHigh = pressureHigh;
        TemperatureLow = temperatureLow;
        TemperatureHigh = temperatureHigh;
        FlowLow = flowLow;
        FlowHigh = flowHigh;
    }

    internal static IfcMechanicalSteelMaterialProperties Parse(string strDef)
    {
        IfcMechanicalSteelMaterialProperties m = new IfcMechanicalSteelMaterialProperties();

        int pos = 0;
        ParseAttributes(m, UtilityIFC.Options.SplitLineIntoSegments(strDef), ref pos);

        return m;
    }

    internal static void ParseAttributes(IfcMechanicalSteelMaterialProperties a, List<string> b, ref int c)
    {
        // Order after the base: pressure low, pressure high, temperature low, temperature high,
        // flow low, flow high, then the reference list.
        IfcMechanicalMaterialProperties.ParseAttributes(a, b, ref c);
        a.PressureLow = UtilityIFC.Options.ConvertStrToDouble(b[c++]);
        a.PressureHigh = UtilityIFC.Options.ConvertStrToDouble(b[c++]);
        a.TemperatureLow = UtilityIFC.Options.ConvertStrToDouble(b[c++]);
        a.TemperatureHigh = UtilityIFC.Options.ConvertStrToDouble(b[c++]);
        a.FlowLow = UtilityIFC.Options.ConvertStrToDouble(b[c++]);
        a.FlowHigh = UtilityIFC.Options.ConvertStrToDouble(b[c++]);
        string part21value = b[c++];
        // When the token equals the looked-up marker string, RelatedIds keeps its default empty
        // list.
        if (part21value != ResourceStrings.LookupString(6139))
            a.RelatedIds = UtilityIFC.Options.ParseStepReferences(part21value);
    }

    internal override string STPData()
    {
        string data = base.STPData() +
            "," + UtilityIFC.Options.ConvertDoubleToPart21(PressureLow) +
            "," + UtilityIFC.Options.ConvertDoubleToPart21(PressureHigh) +
            "," + UtilityIFC.Options.ConvertDoubleToPart21(TemperatureLow) +
            "," + UtilityIFC.Options.ConvertDoubleToPart21(TemperatureHigh) +
            "," + UtilityIFC.Options.ConvertDoubleToPart21(FlowLow) +
            "," + UtilityIFC.Options.ConvertDoubleToPart21(FlowHigh);
        if (RelatedIds.Count == 0)
            return data + ",$";
        // Three ids give prefix + ref0 + "," + ref1 + "," + ref2 + suffix. The prefix and suffix
        // come from ResourceStrings, and FormatStepReference formats each id.
        data = data + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatStepReference(RelatedIds[0]);
        for (int i = 1; i < RelatedIds.Count; i++)
            data = data + "," + UtilityIFC.Options.FormatStepReference(RelatedIds[i]);
        return data + ResourceStrings.LookupString(5920);
    }

    /// <summary>
    /// Returns a list that may be empty, never null. Because magnitudes are compared, with a
    /// tolerance of 0.001 a pressure of 0.0005 is left out while -3 is kept.
    /// </summary>
    internal static List<IfcProperty> CreatePropertyList(STPModelData doc, double inletPressure, double outletPressure, double firstAngle,
        double thirdMeasure, double thirdPressure, double fourthMeasure, List<int> owners)
    {
        List<IfcProperty> props = new List<IfcProperty>();
        double tol = doc.Tolerance;
        if (Math.Abs(inletPressure) > tol)
            props.Add(new IfcPropertySingleValue(doc, InletPressureName, "", new IfcPressureMeasure(inletPressure), null, owners));
        if (Math.Abs(outletPressure) > tol)
            props.Add(new IfcPropertySingleValue(doc, OutletPressureName, "", new IfcPressureMeasure(outletPressure), null, owners));
        if (Math.Abs(firstAngle) > tol)
            props.Add(new IfcPropertySingleValue(doc, FirstAngleName, "", new MeasureValue07(firstAngle), null, owners));
        if (Math.Abs(thirdMeasure) > tol)
            props.Add(new IfcPropertySingleValue(doc, ThirdMeasureName, "", new DerivedMeasure07(thirdMeasure), null, owners));
        if (Math.Abs(thirdPressure) > tol)
            props.Add(new IfcPropertySingleValue(doc, ThirdPressureName, "", new IfcPressureMeasure(thirdPressure), null, owners));
        if (Math.Abs(fourthMeasure) > tol)
            props.Add(new IfcPropertySingleValue(doc, FourthMeasureName, "", new MeasureValue07(fourthMeasure), null, owners));
        return props;
    }
}
