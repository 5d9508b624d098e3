/*
 * Represents a medical device terminal as a STEP instance with a predefined device kind.
 * ParseAttributes reads the flow terminal fields, then one enumeration token. STPData writes that
 * token only when the schema is not IFC2x3, and KeyWord falls back to the base keyword under
 * IFC2x3.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.IFC;
#endregion
#region Class IfcMedicalDevice
internal class IfcMedicalDevice : IfcFlowTerminal
{
    #region Properties
    public override string KeyWord
    {
        get
        {
            // Under IFC2x3 the instance is written with the base class keyword.
            if (ModelContext.ExportFlag != Schema.IFC2x3)
                return KeywordText;
            return base.KeyWord;
        }
    }
    public IfcMedicalDeviceTypeEnum PredefinedType
    {
        get { return medicalDeviceKind; }
        set { medicalDeviceKind = value; }
    }
    #endregion

    #region Fields
    internal IfcMedicalDeviceTypeEnum medicalDeviceKind = IfcMedicalDeviceTypeEnum.NOTDEFINED;
    internal static string KeywordText = "IFCMEDICALDEVICE";
    #endregion

    #region Constructors
    /// <summary>
    /// The copy constructor also copies medicalDeviceKind.
    /// </summary>
    internal IfcMedicalDevice(IfcMedicalDevice a) : base(a)
    {
        medicalDeviceKind = a.medicalDeviceKind;
    }
    internal IfcMedicalDevice() : base()
    {
    }
    #endregion

    #region Methods
    internal static void ParseAttributes(IfcMedicalDevice a, List<string> b, ref int c)
    {
        // No schema check is made here, so one attribute after the terminal fields is always
        // consumed.
        IfcFlowTerminal.ReadTerminalFields(a, b, ref c);
        string t = b[c++];
        // Dotted tokens such as ".X." become "X". Anything else, such as "$", leaves NOTDEFINED.
        if (t[0] == '.') //ENUM
            a.medicalDeviceKind = (IfcMedicalDeviceTypeEnum)Enum.Parse(typeof(IfcMedicalDeviceTypeEnum), t.Substring(1, t.Length - 2));
    }

    internal static IfcMedicalDevice Parse(string strDef)
    {
        IfcMedicalDevice m = new IfcMedicalDevice();
        int pos = 0;
        ParseAttributes(m, UtilityIFC.Options.SplitLineIntoSegments(strDef), ref pos);
        return m;
    }

    internal override string STPData()
    {
        string data = base.STPData();
        // NOTDEFINED is written as "$", and IFC2x3 gets no extra attribute.
        return data + (ModelContext.ExportFlag == Schema.IFC2x3 ? "" :
            medicalDeviceKind == IfcMedicalDeviceTypeEnum.NOTDEFINED ? ",$" : ",." + medicalDeviceKind.ToString() + ".");
    }
    #endregion
}
#endregion
