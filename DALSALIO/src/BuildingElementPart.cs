/*
 * Models a building element part entity that reads itself from a split STEP field list and writes
 * itself back as STEP text. It adds one predefined-type attribute after the fields of its
 * element-component base. Parse builds an empty instance and passes the fields to ParseFields.
 * ParseFields first lets the base consume its fields through the shared ipos cursor, then reads
 * the enumeration. STPData appends the same attribute after the base output. Under IFC2x3 the
 * attribute is neither read nor written, so it stays NOTDEFINED.
 */
using System.Collections.Generic;
using Rhino.DocObjects;
using DALSALIO.IFC;

internal class BuildingElementPart : IfcElementComponent
{
    internal static string buildingElementPartKeyword = "IFCBUILDINGELEMENTPART";
    public override string KeyWord { get { return buildingElementPartKeyword; } }
    public IfcBuildingElementPartTypeEnum PredefinedType { get { return predefinedTypeValue; } set { predefinedTypeValue = value; } }
    internal IfcBuildingElementPartTypeEnum predefinedTypeValue = IfcBuildingElementPartTypeEnum.NOTDEFINED;

    internal BuildingElementPart()
    {
    }
    internal BuildingElementPart(BuildingElementPart other) : base(other)
    {
        predefinedTypeValue = other.predefinedTypeValue;
    }
    internal BuildingElementPart(IfcProduct container, IfcBuildingElementPartType type, IfcObjectPlacement optPlc, IfcRepresentationItem optRep, List<int> genData) : base(container, type, optPlc, optRep, genData)
    {

    }
    /// <summary>
    /// Passes no type object and no placement to the base, so only the representation item and
    /// container are set.
    /// </summary>
    internal BuildingElementPart(IfcProduct container, IfcRepresentationItem optRep, List<int> genData) : base(container, null, null, optRep, genData)
    {

    }

    internal BuildingElementPart(IfcProduct container, List<IfcRepresentationItem> reps, List<int> genData) : base(container, reps, genData)
    {

    }
    
    internal static BuildingElementPart Parse(string strDef)
    {
        BuildingElementPart s = new BuildingElementPart();
        int ipos = 0;
        ParseFields(s, UtilityIFC.Options.ParseStringToFields(strDef), ref ipos);
        return s;
    }

    internal static void ParseFields(BuildingElementPart a, List<string> arrFields, ref int ipos)
    {
        IfcElementComponent.parseFields(a, arrFields, ref ipos);
        // IFC2x3 has no predefined-type field here, so the cursor is not advanced past the base
        // fields.
        if (UtilityIFC.ModelData.iSchema == Schema.IFC2x3)
        {
            return;
        }
        string strEl = arrFields[ipos++];
        // A field without the enumeration start delimiter (an unset marker) leaves NOTDEFINED. An
        // unknown name makes Enum.Parse throw, because there is no catch here.
        if (strEl.StartsWith(UtilityIFC.str_Enumeration_start_delimiter))
        {
            a.predefinedTypeValue = (IfcBuildingElementPartTypeEnum)System.Enum.Parse(typeof(IfcBuildingElementPartTypeEnum), strEl.Replace(UtilityIFC.str_Enumeration_start_delimiter, ""));
        }
    }

    internal override string STPData()
    {
        // NOTDEFINED is written as the empty second-delimiter form rather than by name. Any other
        // value is written as comma delimiter, name and end delimiter.
        return base.STPData() + (schema.iSchema == Schema.IFC2x3? "": (predefinedTypeValue == IfcBuildingElementPartTypeEnum.NOTDEFINED? UtilityIFC.str_Comma_delimiter2: (UtilityIFC.str_Comma_delimiter + predefinedTypeValue.ToString() + UtilityIFC.str_Enumeration_end_delimiter)));
    }
}
