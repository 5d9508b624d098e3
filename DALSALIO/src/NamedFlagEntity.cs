/*
 * Reads and writes a record that holds a name and a boolean flag, in that order, after the
 * inherited fields. Parse feeds the split definition string to ParseFields, and STPData writes the
 * fields back in the same order.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class NamedFlagEntity : EntityRecord
{
    internal string entityName;

    internal bool hasFlag;

    public override string KeyWord
    {
        get { return keyWordValue; }
    }

    internal NamedFlagEntity()
        : base()
    {
    }

    internal NamedFlagEntity(NamedFlagEntity d)
        : base(d)
    {
        entityName = d.entityName;
        hasFlag = d.hasFlag;
    }

    internal static NamedFlagEntity Parse(string strDef)
    {
        NamedFlagEntity d = new NamedFlagEntity();

        int ipos = 0;

        ParseFields(d, UtilityIFC.Options.GetParams(strDef), ref ipos);

        return d;
    }

    internal static void ParseFields(NamedFlagEntity d, List<string> arrFields, ref int ipos)
    {
        EntityRecord.parseFields(d, arrFields, ref ipos);

        // Delimiters are stripped on read, and STPData puts single quotes back around the name.
        d.entityName = arrFields[ipos++].Replace(Constants.STRING_DELIMITER, "");

        d.hasFlag = UtilityIFC.Options.IfcIsTrue(arrFields[ipos++]);
    }

    internal override String STPData()
    {
        return base.STPData() + ",'" + entityName + "'," + UtilityIFC.Options.IfcBoolToString(hasFlag);
    }

    internal static string keyWordValue = "IFCPROPERTYSINGLEVALUE";
}
