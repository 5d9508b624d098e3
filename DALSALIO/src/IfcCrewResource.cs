/*
 * Maps a crew resource and its type object to and from STEP field lists. Each Parse builds an
 * empty instance, splits the definition into fields and lets the base reader take the leading
 * fields before the predefined type is read, with one shared position passed by ref. STPData does
 * the reverse by appending the type as a dotted enumeration to the base output. Copy constructors
 * carry the type field over.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;


class IfcCrewResource : ResourceBase
{
    public override string KeyWord
    {
        get { return CrewResourceKeyword; }
    }

    internal IfcCrewResourceTypeEnum CrewResourceType = IfcCrewResourceTypeEnum.NOTDEFINED;

    internal IfcCrewResource() { }
    internal IfcCrewResource(IfcCrewResource cr) : base(cr)
    {
        CrewResourceType = cr.CrewResourceType;
    }
    /// <summary>
    /// The crewType argument goes only to the base constructor; CrewResourceType is not set here
    /// and keeps its NOTDEFINED default.
    /// </summary>
    internal IfcCrewResource(STPModelData m, IfcCrewResourceType crewType, ResourceReference reference, List<int> genData) : base(m, crewType, reference, genData) { }

    internal static IfcCrewResource Parse(string strDef)
    {
        // Position starts at 0, so the base reader takes the first fields and the type reader
        // continues where it stopped.
        IfcCrewResource cr = new IfcCrewResource(); int pos = 0;
        List<string> arrFields = UtilityIFC.Options.Split(strDef);
        ReadFields(cr, arrFields, ref pos);
        return cr;
    }

    /// <summary>
    /// IFC2X3 has no type field. Otherwise a token such as ".SITE." loses its first and last
    /// characters. Indexing tmp[0] throws on an empty string.
    /// </summary>
    internal static void ReadFields(IfcCrewResource cr, List<string> fields, ref int i)
    {
        ResourceBase.ReadResourceFields(cr, fields, ref i);
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
            return;
        string tmp = fields[i++];
        // A token not starting with '.', such as "$", leaves NOTDEFINED. For ".SITE." the length
        // is 6, so Substring(1, 4) gives "SITE".
        if (tmp[0] == '.')
            cr.CrewResourceType = (IfcCrewResourceTypeEnum)Enum.Parse(typeof(IfcCrewResourceTypeEnum), tmp.Substring(1, tmp.Length - 2));
    }

    /// <summary>
    /// The type field is written for every schema, but ReadFields skips it for IFC2X3, so both
    /// sides must agree on the schema in use.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + "," + "." + CrewResourceType.ToString() + ".";
    }

    internal static string CrewResourceKeyword = ResourceStrings.LookupString(13905);
}

class IfcCrewResourceType : ResourceTypeBase
{
    public override string KeyWord
    {
        get { return CrewResourceTypeKeyword; }
    }

    internal IfcCrewResourceTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }

    internal IfcCrewResourceTypeEnum PredefinedTypeValue = IfcCrewResourceTypeEnum.NOTDEFINED;

    internal IfcCrewResourceType() { }
    internal IfcCrewResourceType(IfcCrewResourceType crt) : base(crt)
    {
        PredefinedTypeValue = crt.PredefinedTypeValue;
    }
    internal IfcCrewResourceType(STPModelData m, string name, IfcCrewResourceTypeEnum type, List<int> genData) : base(m, name, genData)
    {
        PredefinedTypeValue = type;
    }

    internal static void ReadTypeFields(IfcCrewResourceType crt, List<string> fields, ref int i)
    {
        ResourceTypeBase.ReadTypeFields(crt, fields, ref i);
        // Unlike IfcCrewResource, this field is read for every schema and never skipped, and a "$"
        // here makes Enum.Parse throw.
        crt.PredefinedTypeValue = (IfcCrewResourceTypeEnum)Enum.Parse(typeof(IfcCrewResourceTypeEnum), fields[i++].Replace(".", ""));
    }

    internal static IfcCrewResourceType Parse(string strDef)
    {
        IfcCrewResourceType crt = new IfcCrewResourceType(); int pos = 0;
        List<string> arrFields = UtilityIFC.Options.Split(strDef);
        ReadTypeFields(crt, arrFields, ref pos);
        return crt;
    }

    internal override string STPData()
    {
        // NOTDEFINED is written as ".NOTDEFINED.", which ReadTypeFields reads back unchanged.
        return base.STPData() + "," + "." + PredefinedTypeValue.ToString() + ".";
    }

    /// <summary>
    /// The keyword is looked up once, when the static field is initialized.
    /// </summary>
    internal static string CrewResourceTypeKeyword = ResourceStrings.LookupString(13889);
}
