/*
 * Type object for building element parts, parsed from and written to STEP fields with a trailing
 * predefined-type enumeration. genMappedItemElement turns the type into a placed
 * BuildingElementPart instance. That instance reuses the type's first representation map through a
 * mapped item, positioned by a transformation operator built from a plane. Construction is refused
 * under IFC2x3.
 */
using System.Collections.Generic;
using System;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal class IfcBuildingElementPartType : IfcElementComponentType
{
    internal static string buildingElementPartTypeKeyword = "IFCBUILDINGELEMENTPARTTYPE";
    public override string KeyWord { get { return buildingElementPartTypeKeyword; } }
    public IfcBuildingElementPartTypeEnum PredefinedType { get { return predefinedTypeValue; } set { predefinedTypeValue = value; } }

    internal IfcBuildingElementPartTypeEnum predefinedTypeValue = IfcBuildingElementPartTypeEnum.NOTDEFINED;

    #region Constructor
    internal IfcBuildingElementPartType()
    {
    }
    internal IfcBuildingElementPartType(IfcBuildingElementPartType other) : base(other)
    {
        this.predefinedTypeValue = other.predefinedTypeValue;
    }
    internal IfcBuildingElementPartType(STPModelData m, string name, IfcBuildingElementPartTypeEnum pt, List<int> genData) : base(m, name, genData)
    {
        // Under IFC2x3 the constructor throws after the base constructor has already run, so no
        // usable object is returned.
        if (m.iSchema != Schema.IFC2x3)
        {
            predefinedTypeValue = pt;
        }
        else
            throw new Exception("Version IFC2x3 isn't support IfcBuildingElementPart yet");
    }

    #endregion

    #region parse and output.

    internal static void ParseFields(IfcBuildingElementPartType t, System.Collections.Generic.List<string> arrFields, ref int ipos)
    {
        // IfcElementComponentType.parseFields only forwards to this same method, so calling it
        // directly consumes the same fields.
        IfcElementType.parseFields(t, arrFields, ref ipos);
        // The field is read unconditionally, with no delimiter check and no catch. A missing field
        // or unknown name throws, unlike the proxy type's parser.
        t.predefinedTypeValue = (IfcBuildingElementPartTypeEnum)System.Enum.Parse(typeof(IfcBuildingElementPartTypeEnum), arrFields[ipos++].Replace(UtilityIFC.str_Enumeration_start_delimiter, ""));

    }

    internal static IfcBuildingElementPartType Parse(string strDef)
    {
        IfcBuildingElementPartType t = new IfcBuildingElementPartType();
        int ipos = 0;
        ParseFields(t, UtilityIFC.Options.ParseStringToFields(strDef), ref ipos);
        return t;
    }

    internal override string STPData()
    {
        // The enumeration name is always written, including NOTDEFINED.
        return base.STPData() + UtilityIFC.str_Comma_delimiter + predefinedTypeValue.ToString() + UtilityIFC.str_Enumeration_end_delimiter;
    }
    
    #endregion

    internal override IfcElement genMappedItemElement(IfcProduct container, Rhino.Geometry.Plane pln, List<int> genData)
    {
        // The plane becomes a 3D transformation operator on the mapped item rather than an object
        // placement.
        var cd = new IfcCartesianTransformationOperator3D(schema, pln, genData);

        // RepresentationMaps must hold at least one map. The placement argument is null, so the
        // position comes only from the operator.
        return new BuildingElementPart(container, this, null, new IfcMappedItem(RepresentationMaps[0], cd, genData), genData);
    }
}
}
