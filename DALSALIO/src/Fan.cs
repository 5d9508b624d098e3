/*
 * Fan flow-moving element whose STEP keyword and trailing predefined-type attribute depend on the
 * export version. For IFC2x the keyword falls back to the base class keyword and no predefined
 * type is written; for any other version the keyword is IFCFAN, followed by the enum value. Parse
 * builds an empty Fan, and ParseFields reads the inherited flow-element fields and then the enum.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using DALSALIO.IFC;

#region Fan

internal class Fan : FlowMovingElement
{
    public override string KeyWord
    {
        get
        {
            // Every version other than IFC2x uses the IFCFAN keyword.
            if (ModelContext.ExportFlag != eIFCversion.IFC2x)
                return FanKeyWord;
            return base.KeyWord;
        }
    }
    internal static string FanKeyWord = "IFCFAN";

    /// <summary>
    /// no impl ctor
    /// </summary>
    internal Fan() : base() { }

    /// <summary>
    /// copy ctor
    /// </summary>
    /// <param name="a"></param>
    internal Fan(Fan a) : base(a)
    {
        PredefinedTypeValue = a.PredefinedTypeValue;
    }

    /// <summary>
    /// default ctor
    /// </summary>
    internal Fan(IfcProduct product, FanType fanType, DALSALIO.IFC.IfcRepresentationItem rep
        , IfcDistributionSystem distributionSystem, List<int> genData)
        : base(product, fanType, rep, distributionSystem, genData)
    {
    }

    internal static void ParseFields(Fan t, List<string> arrFields, ref int ipos)
    {
        IfcDistributionFlowElement.ReadFields(t, arrFields, ref ipos);
        // The predefined-type field is read whatever the version. A value that starts with '.',
        // such as '.NOTDEFINED.', is stripped to its name and parsed, and any other value, such as
        // '$', keeps the default.
        string strVal = arrFields[ipos++];
        if (strVal[0] == '.')
            t.PredefinedTypeValue = (IfcFanTypeEnum)Enum.Parse(typeof(IfcFanTypeEnum), strVal.Replace(".", ""));
    }

    internal static Fan Parse(string strDef)
    {
        Fan fa = new Fan();
        int ipos = 0;
        ParseFields(fa, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
        return fa;
    }

    internal override string STPData()
    {
        // IFC2x adds nothing; otherwise NOTDEFINED goes out as ',$' and any other value as
        // ',.NAME.'.
        return base.STPData() + ((ModelContext.ExportFlag == eIFCversion.IFC2x) ? "" :
               ((PredefinedTypeValue == IfcFanTypeEnum.NOTDEFINED) ? ",$" : ",." + PredefinedTypeValue.ToString() + "."));
    }

    #region Attributes

    /// <summary>
    /// Backing field of PredefinedType; the copy constructor copies it.
    /// </summary>
    internal IfcFanTypeEnum PredefinedTypeValue = IfcFanTypeEnum.NOTDEFINED;

    /// <summary>
    /// Attribute PredefinedType
    /// </summary>
    public IfcFanTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }

    #endregion Attributes
}
#endregion Fan
