/*
 * Reads and writes an element type with a predefined transport kind, stored as one enumerated
 * field after the base element-type fields. Parse fills an empty instance from the split record.
 * STPData writes the enum name between the two delimiter strings, and ParseFieldsInto removes one
 * of those strings before calling Enum.Parse.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcTransportElementType : IfcElementType
{
    internal static string TransportKeyword = ResourceStrings.LookupString(31132);


    internal IfcTransportElementTypeEnum PredefinedType;


    public override string KeyWord
    {
        get
        {
            return TransportKeyword;
        }
    }


    internal IfcTransportElementType()
    {
    }


    internal IfcTransportElementType(IfcTransportElementType source)
        : base(source)
    {
        PredefinedType = source.PredefinedType;
    }


    /// <summary>
    /// Takes the kind directly, unlike the parameterless constructor, which leaves it at the enum's
    /// default value.
    /// </summary>
    internal IfcTransportElementType(STPModelData model, string name, IfcTransportElementTypeEnum predefinedType, List<int> references)
        : base(model, name, references)
    {
        PredefinedType = predefinedType;
    }


    internal static IfcTransportElementType Parse(string strDef)
    {
        IfcTransportElementType entity = new IfcTransportElementType();
        int index = 0;
        ParseFieldsInto(entity, UtilityIFC.Options.Split(strDef), ref index);
        return entity;
    }

    internal static void ParseFieldsInto(IfcTransportElementType entity, List<string> fields, ref int index)
    {
        IfcElementType.parseFields(entity, fields, ref index);
        // Enum.Parse throws when the text, once the delimiter is removed, is neither a member name
        // nor a number, since the field is not checked first.
        entity.PredefinedType = (IfcTransportElementTypeEnum)Enum.Parse(typeof(IfcTransportElementTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedType.ToString() + ResourceStrings.LookupString(8080);
    }
}
