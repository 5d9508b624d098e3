/*
 * Represents a medical device type as a STEP instance whose predefined kind follows the inherited
 * type fields. ParseAttributes and STPData read and write that kind as a dotted enumeration token
 * in every schema.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.IFC;
#endregion
#region Class IfcMedicalDeviceType
internal class IfcMedicalDeviceType : IfcFlowTerminalType
{
    #region Properties
    /// <summary>
    /// The same keyword is returned in every schema.
    /// </summary>
    public override string KeyWord => TypeKeywordText;
    internal IfcMedicalDeviceTypeEnum PredefinedType
    {
        get { return medicalDeviceKind; }
        set { medicalDeviceKind = value; }
    }
    #endregion

    #region Fields
    internal IfcMedicalDeviceTypeEnum medicalDeviceKind = IfcMedicalDeviceTypeEnum.NOTDEFINED;
    internal static string TypeKeywordText = "IFCMEDICALDEVICETYPE";
    #endregion

    #region Constructors
    internal IfcMedicalDeviceType(IfcMedicalDeviceType a) : base(a)
    {
        this.medicalDeviceKind = a.medicalDeviceKind;
    }
    internal IfcMedicalDeviceType() : base()
    {
    }
    internal IfcMedicalDeviceType(STPModelData a, string b, IfcMedicalDeviceTypeEnum pdt, List<int> owners) : base(a, b, owners)
    {
        this.medicalDeviceKind = pdt;
    }
    #endregion

    #region Methods
    internal static void ParseAttributes(IfcMedicalDeviceType a, List<string> b, ref int c)
    {
        // The base fields are read through IfcDistributionFlowElementType.parseFields. The next
        // token always has its dots stripped and is parsed, so an unknown name makes Enum.Parse
        // throw ArgumentException.
        IfcDistributionFlowElementType.parseFields(a, b, ref c);
        a.medicalDeviceKind = (IfcMedicalDeviceTypeEnum)Enum.Parse(typeof(IfcMedicalDeviceTypeEnum), b[c++].Replace(".", ""));
    }

    internal static IfcMedicalDeviceType Parse(string strDef)
    {
        IfcMedicalDeviceType m = new IfcMedicalDeviceType();
        int pos = 0;
        ParseAttributes(m, UtilityIFC.Options.SplitLineIntoSegments(strDef), ref pos);
        return m;
    }

    internal override string STPData()
    {
        // NOTDEFINED is written as ".NOTDEFINED.", never "$", which keeps the output readable by
        // ParseAttributes.
        return base.STPData() + ",." + medicalDeviceKind.ToString() + ".";
    }
    #endregion
}
#endregion
