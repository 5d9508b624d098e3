/*
 * Fastener component plus a helper that builds its common property set. The predefined type exists
 * only outside IFC2x: ParseFields reads it when the global export flag is not IFC2x, and STPData
 * appends it under the same condition, writing NOTDEFINED as '$'. Baking into the Rhino document
 * is skipped unless the model's bCreateElement flag is set. BuildPropertySet turns each supplied
 * value into a single-value property, leaves out empty strings, non-positive numbers and UNKNOWN
 * logicals, and returns null when nothing remains.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using DALSALIO.IFC;

#region Fastener (IFC4)

internal class Fastener : IfcElementComponent
{
    public override string KeyWord => FastenerKeyWord;
    internal static string FastenerKeyWord = "IFCFASTENER";

    /// <summary>
    /// Backing field of PredefinedType, copied by the copy constructor and set by the default
    /// constructor.
    /// </summary>
    internal IfcFastenerTypeEnum FastenerPredefinedType = IfcFastenerTypeEnum.NOTDEFINED;

    /// <summary>
    /// Predefined Type
    /// </summary>
    public IfcFastenerTypeEnum PredefinedType
    {
        get { return FastenerPredefinedType; }
        set { FastenerPredefinedType = value; }
    }

    /// <summary>
    /// no impl ctor
    /// </summary>
    internal Fastener() : base() { }

    /// <summary>
    /// copy ctor
    /// </summary>
    /// <param name="a"></param>
    internal Fastener(Fastener a) : base(a)
    {
        FastenerPredefinedType = a.FastenerPredefinedType;
    }

    /// <summary>
    /// default ctor
    /// </summary>
    internal Fastener(IfcProduct p, IfcRepresentationItem rep, IfcFastenerTypeEnum type, List<int> genData)
            : base(p, null, null, rep, genData) 
    {
        FastenerPredefinedType = type;
    }

    internal static void ParseFields(Fastener t, List<string> arrFields, ref int ipos)
    {
        IfcElementComponent.parseFields(t, arrFields, ref ipos);
        string strVal;
        // The version comes from the global UtilityIFC.ModelData, not from t.ModelContext, so it
        // follows whichever model that global holds at parse time.
        if (UtilityIFC.ModelData.ExportFlag != eIFCversion.IFC2x)
        {
            strVal = arrFields[ipos++];
            // "$" reads as NOTDEFINED. Enum.Parse throws on an unknown name.
            t.FastenerPredefinedType = (strVal.Trim() == "$") ? IfcFastenerTypeEnum.NOTDEFINED
                : (IfcFastenerTypeEnum)Enum.Parse(typeof(IfcFastenerTypeEnum), strVal.Replace(".", ""));
        }
    }

    internal static Fastener Parse(string strDef)
    {
        int ipos = 0;
        Fastener f = new Fastener();
        ParseFields(f, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
        return f;
    }

    internal override string STPData()
    {
        // Mirrors ParseFields: IFC2x adds nothing; any other version appends ',$' for NOTDEFINED
        // and ',.NAME.' for every other value.
        return base.STPData()
            + ((ModelContext.ExportFlag == eIFCversion.IFC2x) ? "" :
                ((FastenerPredefinedType == IfcFastenerTypeEnum.NOTDEFINED) ? ",$" : ",." + FastenerPredefinedType.ToString() + "."));
    }

    internal override List<Guid> BakeIntoDocument(double dTolerance, Rhino.DocObjects.Layer pLayer, bool parent_isHidden, ref int iCount)
    {
        // When element creation is off, returns an empty list, bakes nothing and leaves iCount
        // unchanged.
        if (!ModelContext.bCreateElement) return new List<Guid>();

        return base.BakeIntoDocument(dTolerance, pLayer, parent_isHidden, ref iCount);
    }

    internal static IfcPropertySet BuildPropertySet(STPModelData m, string FireRating
        , string IsExternal, string LoadBearing, string Status
        , int NumberOfShankSectors
        , string ShankSectorsDiameter
        , double AverageShankSectorsDiameter
        , double MinimumConnectedSubstrateThickness
        , double MaximumConnectedSubstrateThickness
        , double Length
        , double Mass
        , double ActionResistanceCompressive
        , double ActionResistanceShear
        , double ActionResistancePullThrough
        , IfcLogicalEnum IsFireStop
        , IfcLogicalEnum IsMechanical
        , List<int> genData)
    {
        // Each property is added only when its input carries a value, and the order of these
        // checks fixes the order of the properties in the set.
        List<IfcProperty> lstProperty = new List<IfcProperty>();
        if (!string.IsNullOrEmpty(FireRating))
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "FireRating", "", new IfcLabel(FireRating)
                    , null, genData));
        }

        // IsExternal and LoadBearing arrive as strings and are stored as labels, not as booleans.
        if (!string.IsNullOrEmpty(IsExternal))
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "IsExternal", "", new IfcLabel(IsExternal)
                    , null, genData));
        }
        if (!string.IsNullOrEmpty(LoadBearing))
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "LoadBearing", "", new IfcLabel(LoadBearing)
                    , null, genData));
        }
        if (!string.IsNullOrEmpty(Status))
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "Status", "", new IfcLabel(Status)
                    , null, genData));
        }
        // Only positive counts are written, so 0 or a negative number leaves out
        // NumberOfShankSectors.
        if (NumberOfShankSectors > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "NumberOfShankSectors", "", new IfcInteger(NumberOfShankSectors)
                    , null, genData));
        }
        if (!string.IsNullOrEmpty(ShankSectorsDiameter))
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "ShankSectorsDiameter", "", new IfcLabel(ShankSectorsDiameter)
                    , null, genData));
        }
        // Numeric measures are wrapped as IfcPositiveLengthMeasure and included only when above
        // zero; for example, Length 0.0 is dropped, while 12.5 becomes a Length property.
        if (AverageShankSectorsDiameter > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "AverageShankSectorsDiameter", "", new IfcPositiveLengthMeasure(AverageShankSectorsDiameter)
                    , null, genData));
        }
        if (MinimumConnectedSubstrateThickness > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "MinimumConnectedSubstrateThickness", "", new IfcPositiveLengthMeasure(MinimumConnectedSubstrateThickness)
                    , null, genData));
        }
        if (MaximumConnectedSubstrateThickness > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "MaximumConnectedSubstrateThickness", "", new IfcPositiveLengthMeasure(MaximumConnectedSubstrateThickness)
                    , null, genData));
        }
        if (Length > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "Length", "", new IfcPositiveLengthMeasure(Length)
                    , null, genData));
        }
        if (Mass > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "Mass", "", new IfcPositiveLengthMeasure(Mass)
                    , null, genData));
        }
        if (ActionResistanceCompressive > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "ActionResistanceCompressive", "", new IfcPositiveLengthMeasure(ActionResistanceCompressive)
                    , null, genData));
        }
        if (ActionResistanceShear > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "ActionResistanceShear", "", new IfcPositiveLengthMeasure(ActionResistanceShear)
                    , null, genData));
        }
        if (ActionResistancePullThrough > 0)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "ActionResistancePullThrough", "", new IfcPositiveLengthMeasure(ActionResistancePullThrough)
                    , null, genData));
        }
        // Logicals map to booleans: UNKNOWN is left out, TRUE gives true, and any other value
        // gives false.
        if (IsFireStop != IfcLogicalEnum.UNKNOWN)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "IsFireStop", "", new IfcBoolean(IsFireStop == IfcLogicalEnum.TRUE)
                    , null, genData));
        }
        if (IsMechanical != IfcLogicalEnum.UNKNOWN)
        {
            lstProperty.Add(new IfcPropertySingleValue(m, "IsMechanical", "", new IfcBoolean(IsMechanical == IfcLogicalEnum.TRUE)
                    , null, genData));
        }

        // When no input carried a value, the method returns null rather than an empty set, so
        // callers get null in that case.
        if (lstProperty.Count > 0)
            return new IfcPropertySet("Pset_FastenerCommon", lstProperty, genData);

        return null;
    }
}
#endregion Fastener
