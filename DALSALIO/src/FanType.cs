/*
 * Fan type definition: the inherited distribution-element-type fields followed by a single
 * fan-type enum, which ParseFields reads and STPData writes back in that position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using DALSALIO.Forms;
using DALSALIO.IFC;

#region Fan Type

/// <summary>
/// Fan Type
/// </summary>
internal class FanType : DistributionElementType
{
    public override string KeyWord => FanTypeKeyWord;
    internal static string FanTypeKeyWord = "IFCFANTYPE";

    /// <summary>
    /// ctor
    /// </summary>
    internal FanType() : base() { }

    /// <summary>
    /// copy ctor
    /// </summary>
    /// <param name="a"></param>
    internal FanType(FanType a) : base(a)
    {
        FanTypeValue = a.FanTypeValue;
    }

    internal static void ParseFields(FanType t, List<string> arrFields, ref int ipos)
    {
        DistributionElementType.parseFields(t, arrFields, ref ipos);
        string strVal = arrFields[ipos++];
        // Every value is parsed by name after its dots are removed, so '.NOTDEFINED.' yields
        // NOTDEFINED; a field that is not an enum name makes Enum.Parse throw.
        t.FanTypeValue = (IfcFanTypeEnum)Enum.Parse(typeof(IfcFanTypeEnum), strVal.Replace(".", ""));
    }

    internal override string STPData()
    {
        // Always writes the enum as ',.NAME.', NOTDEFINED included, so this type has no '$' form.
        return base.STPData() + ",." + FanTypeValue.ToString() + ".";
    }

    internal static FanType Parse(string strDef)
    {
        FanType fa = new FanType();
        int ipos = 0;
        ParseFields(fa, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
        return fa;
    }


    #region Attributes

    /// <summary>
    /// Attribute PredefinedType
    /// </summary>
    internal IfcFanTypeEnum FanTypeValue = IfcFanTypeEnum.NOTDEFINED;

    #endregion Attributes
}
#endregion Fan Type
