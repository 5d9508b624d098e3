/*
 * Holds a controller type entity that adds one predefined-type enumeration to the fields of its
 * base type. Parse splits the STEP record text and passes the token list, with a running index, to
 * ParseControllerTypeFields. That method lets the base consume its fields first and then takes the
 * next token as the enum. STPData appends the enum after the base output, so write order matches
 * read order and a saved record parses back the same way.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcControllerType : IfcDistributionControlElementType
{
    // attributes
    internal IfcControllerTypeEnum PredefinedType
    {
        get { return predefinedType; }
        set { predefinedType = value; }
    }

    internal IfcControllerTypeEnum predefinedType = IfcControllerTypeEnum.NOTDEFINED;

    // construction
    internal IfcControllerType()
    {
    }

    internal IfcControllerType(IfcControllerType o) : base(o)
    {
        predefinedType = o.predefinedType;
    }

    internal IfcControllerType(STPModelData f, string name, IfcControllerTypeEnum predefinedType, List<int> secondSetOfEntities) : base(f, name, secondSetOfEntities)
    {
        this.predefinedType = predefinedType;
    }

    public override string KeyWord
    {
        get { return ControllerTypeKeyWord; }
    }

    // methods
    internal static void ParseControllerTypeFields(IfcControllerType i, List<string> strList, ref int p)
    {
        parseFields(i, strList, ref p);
        // Dots are stripped, so .NOTDEFINED. becomes NOTDEFINED. There is no $ check here, so a $
        // token or an unknown name makes Enum.Parse throw.
        i.predefinedType = (IfcControllerTypeEnum) Enum.Parse(typeof (IfcControllerTypeEnum), strList[p++].Replace(".", ""));
    }

    internal static IfcControllerType Parse(string strDef)
    {
        IfcControllerType o = new IfcControllerType();
        int startIndex = 0;
        ParseControllerTypeFields(o, UtilityIFC.Options.Split(strDef), ref startIndex);
        return o;
    }

    internal override string STPData()
    {
        return base.STPData() + ",." + predefinedType + ".";
    }

    // data
    internal static string ControllerTypeKeyWord = "IFCCONTROLLERTYPE";
}
