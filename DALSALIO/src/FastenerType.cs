/*
 * Fastener type definition. Its only attribute beyond the inherited element-component-type fields
 * is the fastener predefined type, which is present only when the export version is not IFC2x.
 */
using System;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;

#region Fastener Type (IFC4)

internal class FastenerType : IfcElementComponentType
{
    public override string KeyWord => FastenerTypeKeyWord;
    internal static string FastenerTypeKeyWord = "IFCFASTENERTYPE";

    internal IfcFastenerTypeEnum FastenerTypeEnumValue = IfcFastenerTypeEnum.NOTDEFINED;

    /// <summary>
    /// PredefinedType
    /// </summary>
    public IfcFastenerTypeEnum PredefinedType
    {
        get { return FastenerTypeEnumValue; }
        set { FastenerTypeEnumValue = value; }
    }

    /// <summary>
    /// no impl ctor
    /// </summary>
    internal FastenerType() : base() { }

    /// <summary>
    /// copy ctor
    /// </summary>
    /// <param name="a"></param>
    internal FastenerType(FastenerType a) : base(a) {
        FastenerTypeEnumValue = a.FastenerTypeEnumValue;
    }

    /// <summary>
    /// def Ctor
    /// </summary>
    /// <param name="m"></param>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <param name="genData"></param>
    internal FastenerType(STPModelData m, string name, IfcFastenerTypeEnum type, List<int> genData)
            : base(m, name, genData)
    {
        FastenerTypeEnumValue = type;
    }

    internal static FastenerType Parse(string strDef)
    {
        int ipos = 0;
        FastenerType f = new FastenerType();
        ParseFields(f, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
        return f;
    }

    internal static void ParseFields(FastenerType t, List<string> arrFields, ref int ipos)
    {
        IfcElementComponentType.parseFields(t, arrFields, ref ipos);
        string strVal;
        // Reads the enum only outside IFC2x, using the global UtilityIFC.ModelData flag. The dots
        // are stripped and the name is parsed, so '.NOTDEFINED.' gives NOTDEFINED, and a value
        // that is not an enum name makes Enum.Parse throw.
        if (UtilityIFC.ModelData.ExportFlag != eIFCversion.IFC2x)
        {
            strVal = arrFields[ipos++];
            t.FastenerTypeEnumValue = (IfcFastenerTypeEnum)Enum.Parse(typeof(IfcFastenerTypeEnum), strVal.Replace(".", ""));
        }
    }

    internal override string STPData()
    {
        // Outside IFC2x the enum is always written as ',.NAME.', NOTDEFINED included;
        // concatenating an enum into a string uses its name.
        return base.STPData()
            + ((ModelContext.ExportFlag == eIFCversion.IFC2x) ? "" :
                (",." + FastenerTypeEnumValue + "."));
    }
}
#endregion Fastener Type
