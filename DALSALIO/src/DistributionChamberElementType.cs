/*
 * A distribution chamber element type whose own attribute, ChamberElementType, is read and written
 * as a required STEP enumeration after the flow element type fields. Unlike the occurrence class,
 * it has no schema-dependent branch.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class DistributionChamberElementType : IfcDistributionFlowElementType
{
    /// <summary>
    /// Has no explicit initializer, so a new instance holds the enum's zero value until it is
    /// parsed or copied.
    /// </summary>
    internal IfcDistributionChamberElementTypeEnum ChamberElementType;

    public override string KeyWord
    {
        get
        {
            return DistributionChamberTypeKeyWord;
        }
    }

    // ---------------------------------------------------------------------------------------------------

    internal DistributionChamberElementType()
    {
    }

    internal DistributionChamberElementType(DistributionChamberElementType p) : base(p)
    {
        this.ChamberElementType = p.ChamberElementType;
    }

    // ---------------------------------------------------------------------------------------------------
    // ---------------------------------------------------------------------------------------------------

    internal static void ParseAttributes(DistributionChamberElementType p, List<string> arrFields, ref int ipos)
    {
        IfcDistributionFlowElementType.parseFields(p, arrFields, ref ipos);
        // The field is always consumed and must be a dotted enumeration member name. Enum.Parse
        // throws ArgumentException for $ or any unknown name. For example, ".NOTDEFINED." is read
        // as NOTDEFINED.
        p.ChamberElementType = (IfcDistributionChamberElementTypeEnum)Enum.Parse(typeof(IfcDistributionChamberElementTypeEnum), arrFields[ipos++].Replace(".", ""));
    }

    // ---------------------------------------------------------------------------------------------------
    // ---------------------------------------------------------------------------------------------------

    internal static DistributionChamberElementType Parse(string strDef)
    {
        DistributionChamberElementType ent = new DistributionChamberElementType();
        int ipos = 0;
        ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
        return ent;
    }

    internal override string STPData()
    {
        // The value is always written as ",.NAME.", NOTDEFINED included, so $ is never produced
        // here.
        return base.STPData() +
            ",." + ChamberElementType.ToString() + ".";
    }

    internal static string DistributionChamberTypeKeyWord = "IFCDISTRIBUTIONCHAMBERELEMENTTYPE";
}
