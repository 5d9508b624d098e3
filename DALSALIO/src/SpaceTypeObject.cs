/*
 * Holds a space type record. Parse builds an empty instance. ParseFields lets the spatial
 * structure element type consume its fields, then reads the predefined type from the next field.
 * STPData writes that type in dots after the base data.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Always writes the predefined type, NOTDEFINED included, whatever the schema.
/// </summary>
internal class IfcSpaceType : IfcSpatialStructureElementType
{
    public override string KeyWord { get { return StpKeyWord; } }

    internal IfcSpaceTypeEnum PredefinedTypeValue = IfcSpaceTypeEnum.NOTDEFINED;
    internal IfcSpaceTypeEnum PredefinedType {
        get
        {
            return PredefinedTypeValue;
        }
        set
        {
            PredefinedTypeValue = value;
        }
    }

    internal IfcSpaceType() : base() { }
    internal IfcSpaceType(IfcSpaceType other) : base(other) { PredefinedTypeValue = other.PredefinedTypeValue; }

    /// <summary>
    /// pred is stored as given, with no schema check. By contrast, IfcSpace.PredefinedType maps
    /// values to NOTDEFINED under IFC2x3.
    /// </summary>
    internal IfcSpaceType(STPModelData m, string name, IfcSpaceTypeEnum pred, List<int> genData) : base(m, name, genData) { PredefinedTypeValue = pred; }

    internal static void ParseFields(IfcSpaceType s, List<string> arrFields, ref int ipos)
    {
        IfcSpatialStructureElementType.parseFields(s, arrFields, ref ipos);
        // A field that fails to parse leaves the type as NOTDEFINED. The catch also hides a
        // missing field.
        try
        {
            // ".INTERNAL." becomes "INTERNAL". ipos++ runs before the index is read, so ipos moves
            // on by one even when the field is missing or fails to parse.
            s.PredefinedTypeValue = (IfcSpaceTypeEnum)Enum.Parse(typeof(IfcSpaceTypeEnum), arrFields[ipos++].Replace(".", "").Replace("\'", ""));
        }
        catch (Exception) { }
    }

    internal static IfcSpaceType Parse(string strDef)
    {
        IfcSpaceType s = new IfcSpaceType();
        int ipos=0;
		ParseFields(s, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return s;
    }

    /// <summary>
    /// INTERNAL is written as ",.INTERNAL.".
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() +
                 ",." + PredefinedTypeValue.ToString() + ".";
    }

    internal new static string StpKeyWord = "IFCSPACETYPE";
}
