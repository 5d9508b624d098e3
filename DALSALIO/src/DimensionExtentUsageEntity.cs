/*
 * Holds a dimensional extent usage enumeration value on top of the EntityBase fields, and reads
 * and writes it as a STEP enumeration. Parse reads the base fields first, then one enumeration
 * field. STPData appends the value between dots after the base output.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class DimensionExtentUsageEntity : EntityBase
{
    public override string KeyWord
    {
        get
        {
            return DimensionKeyWord;
        }
    }

    internal IfcDimensionExtentUsage DimensionExtentUsage;

    // ---------------------------------------------------------------------------------------------------

    internal DimensionExtentUsageEntity()
    {
    }

    /// <summary>
    /// The copy takes the usage value and the base state of d.
    /// </summary>
    internal DimensionExtentUsageEntity(DimensionExtentUsageEntity d) : base(d)
    {
        this.DimensionExtentUsage = d.DimensionExtentUsage;
    }

    // ---------------------------------------------------------------------------------------------------
    // ---------------------------------------------------------------------------------------------------

    internal static DimensionExtentUsageEntity Parse(string strDef)
    {
        DimensionExtentUsageEntity ent = new DimensionExtentUsageEntity();
        int ipos = 0;
        ParseAttributes(ent, UtilityIFC.Options.STPFieldSplitter(strDef), ref ipos);
        return ent;
    }

    // ---------------------------------------------------------------------------------------------------

    internal static void ParseAttributes(DimensionExtentUsageEntity p, List<string> arrFields, ref int ipos)
    {
        parseFields(p, arrFields, ref ipos);
        // The field must be an enumeration such as ".NAME.", and the dots are removed before
        // Enum.Parse. Enum.Parse throws ArgumentException when the name is not a member, including
        // for $.
        p.DimensionExtentUsage = (IfcDimensionExtentUsage)Enum.Parse(typeof(IfcDimensionExtentUsage), arrFields[ipos++].Replace(".", ""));
    }

    // ---------------------------------------------------------------------------------------------------

    internal override string STPData()
    {
        // No comma is written before the value here.
        return base.STPData() +
            "." + DimensionExtentUsage.ToString() + ".";
    }

    internal static string DimensionKeyWord = "IFCDIMENSIONALEXTENTUSAGE";
}
