/*
 * Reads and writes a unitary control element type whose predefined kind starts at NOTDEFINED and
 * can be set through PredefinedType or passed to the model constructor. ParseFieldsInto reads the
 * distribution control type fields first, then the kind from the next field. STPData writes the
 * kind after the base output between the two delimiter strings, so a written record parses back to
 * the same kind. Unlike the occurrence class, this type always writes the field.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcUnitaryControlElementType : IfcDistributionControlElementType
{
    internal static string UnitaryControlElementTypeKeyword = ResourceStrings.LookupString(30827);


    internal IfcUnitaryControlElementTypeEnum PredefinedTypeValue = IfcUnitaryControlElementTypeEnum.NOTDEFINED;


    public override string KeyWord
    {
        get
        {
            return UnitaryControlElementTypeKeyword;
        }
    }

    internal IfcUnitaryControlElementTypeEnum PredefinedType
    {
        get
        {
            return PredefinedTypeValue;
        }
        set
        {
            PredefinedTypeValue = value;
        }
    }

    internal IfcUnitaryControlElementType(IfcUnitaryControlElementType source)
        : base(source)
    {
        PredefinedTypeValue = source.PredefinedTypeValue;
    }

    internal IfcUnitaryControlElementType()
    {
    }


    /// <summary>
    /// Stores the given kind, whereas the parameterless and copy constructors keep NOTDEFINED or
    /// copy the source's value.
    /// </summary>
    internal IfcUnitaryControlElementType(STPModelData model, string name, IfcUnitaryControlElementTypeEnum predefinedType, List<int> references)
        : base(model, name, references)
    {
        PredefinedTypeValue = predefinedType;
    }

    internal static void ParseFieldsInto(IfcUnitaryControlElementType entity, List<string> fields, ref int index)
    {
        IfcDistributionControlElementType.parseFields(entity, fields, ref index);
        // Delimiter strings are removed before parsing. Text that is not a member name or a number
        // makes Enum.Parse throw.
        entity.PredefinedTypeValue = (IfcUnitaryControlElementTypeEnum)Enum.Parse(typeof(IfcUnitaryControlElementTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static IfcUnitaryControlElementType Parse(string strDef)
    {
        IfcUnitaryControlElementType result = new IfcUnitaryControlElementType();
        int index = 0;
        ParseFieldsInto(result, UtilityIFC.Options.Split(strDef), ref index);
        return result;
    }

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
    }
}
