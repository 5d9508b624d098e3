/*
 * Pipe fitting type record that stores a predefined fitting type and writes it as its last STEP
 * field. The bend constructor also builds an optional property set from two values and records its
 * step id on the type. CreateDistributionElement turns the type into an IfcPipeFitting connected
 * to given ports inside a distribution system.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino.Geometry;
using Rhino.Display;
using Rhino.DocObjects;

internal class IfcPipeFittingType : CableCarrierFittingTypeBase
{
    public override string KeyWord { get { return typeKeyWord; } }
    internal IfcPipeFittingTypeEnum PredefinedType { get { return predefinedType; } set { predefinedType = value; } }
    internal IfcPipeFittingTypeEnum predefinedType = IfcPipeFittingTypeEnum.NOTDEFINED;
    /// <summary>
    /// Looked-up keyword, shared by all pipe fitting types.
    /// </summary>
    internal static String typeKeyWord = ResourceStrings.LookupString(23146);

    internal IfcPipeFittingType() { }
    internal IfcPipeFittingType(IfcPipeFittingType argType) : base(argType)
    { predefinedType = argType.predefinedType; }
    /// <summary>
    /// Bend variant: the predefined type is always BEND, whether or not any property was created.
    /// </summary>
    internal IfcPipeFittingType(STPModelData m, String name, double angle, double radius, List<int> prevDef)
                : base(m, name, prevDef)
    {
        IfcPropertySet bendProps = CreateBendProperties(m, radius, angle);
        // The set is attached only when CreateBendProperties created at least one property, since
        // it returns null otherwise.
        if (bendProps != null)
            hasPropertySets.Add(bendProps.StepId);
        predefinedType = IfcPipeFittingTypeEnum.BEND;
    }
    internal IfcPipeFittingType(STPModelData m, String name, IfcPipeFittingTypeEnum type, List<int> prevDef)
                : base(m, name, prevDef)
    { predefinedType = type; }

    internal static void ParseFittingTypeFields(IfcPipeFittingType fittingType, List<String> fields, ref int index)
    {
        IfcPipeFittingType.ParseTypeBaseFields(fittingType, fields, ref index);
        // Always consumes a field, with no schema check and no bounds check. Every occurrence of
        // the token looked up as 8080 is removed before Enum.Parse.
        fittingType.predefinedType = (IfcPipeFittingTypeEnum)Enum.Parse(typeof(IfcPipeFittingTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }
    internal static IfcPipeFittingType Parse(String strDef)
    {
        IfcPipeFittingType fittingType = new IfcPipeFittingType();
        int iField = 0;

        ParseFittingTypeFields(fittingType, UtilityIFC.Helper.Split(strDef), ref iField);

        return fittingType;
    }
    internal override String STPData()
    {
        // Always writes the type name, including NOTDEFINED.
        return base.STPData() + ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(8080);
    }
    /// <summary>
    /// Each positive value becomes one property, and values of zero or less are left out. Returns
    /// null when both are left out. The radius is divided by m.PlaneAngleFactor first, so radius 500 with m.PlaneAngleFactor
    /// of 1000 is stored as 0.5.
    /// </summary>
    internal static IfcPropertySet CreateBendProperties(STPModelData m, double radius, double area)
    {
        // One empty prevDef list is shared by every property and by the set.
        List<int> prevDef = new List<int>();
        List<IfcProperty> props = new List<IfcProperty>();
        // Both values are compared with this threshold, so only strictly positive values pass.
        const double zeroLengthMeasure = 0.0;

        // Zero or a negative radius adds no property, and neither does NaN, because the comparison
        // is then false.
        if (radius > zeroLengthMeasure) 
            props.Add(new IfcPropertySingleValue(m, ResourceStrings.LookupString(23132), "", new IfcPlaneAngleMeasure(radius / m.PlaneAngleFactor), null, prevDef));
        if (area > zeroLengthMeasure)
            props.Add(new IfcPropertySingleValue(m, ResourceStrings.LookupString(23110), "", new IfcPositiveLengthMeasure(area), null, prevDef));

        // The integer count is compared with the double constant; a count of 0 returns null and
        // nothing is built.
        return (props.Count == zeroLengthMeasure) ? null : new IfcPropertySet(ResourceStrings.LookupString(23155), props, prevDef);
    }

    internal override IfcDistributionElement CreateDistributionElement(IfcDistributionPort sourcePort, IfcDistributionPort targetPort, IfcDistributionSystem system, List<int> prevDef)
    {
        // Factory used through the base class; the fitting gets this type, the two ports and the
        // system, and is placed in the system's spatial element.
        return new IfcPipeFitting(system, this, sourcePort, targetPort, prevDef);
    }
}
