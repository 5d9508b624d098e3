/*
 * Represents a motor connection type whose predefined type enum is appended after the energy
 * conversion device type fields. Unlike the occurrence class, the enum is written as a dotted name
 * even when it is NOTDEFINED, and ParseFields reads it back by stripping the dots. PredefinedType
 * reads and writes MotorPredefinedType.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;
using DALSALIO.Forms;

internal class MotorConnectionType : EnergyConversionDeviceType
{

    #region "Properties"

    public override string KeyWord
    {
        get { return MotorConnectionTypeKeyWord; }
    }

    internal IfcMotorConnectionTypeEnum PredefinedType
    {
        get { return MotorPredefinedType; }
        set { MotorPredefinedType = value; }
    }
    #endregion

    #region "Variables"
    internal IfcMotorConnectionTypeEnum MotorPredefinedType = IfcMotorConnectionTypeEnum.NOTDEFINED;
    #endregion

    #region "Constructors"

    internal MotorConnectionType() { }

    /// <summary>
    /// The copy takes over the predefined type along with the base type data.
    /// </summary>
    internal MotorConnectionType(MotorConnectionType d) : base((EnergyConversionDeviceType)d) { MotorPredefinedType = d.MotorPredefinedType; }

    /// <summary>
    /// The model, name and list go to the base type, and only the enum is stored here.
    /// </summary>
    internal MotorConnectionType(STPModelData m, string name, IfcMotorConnectionTypeEnum type, List<int> data)
      : base(m, name, data) { MotorPredefinedType = type; }
    #endregion
    #region "STEP Functions"

    internal static void ParseFields(MotorConnectionType a, List<string> b, ref int c)
    {
        // The predefined type follows the energy-type fields, with its dots stripped. An unknown
        // name throws.
        EnergyConversionDeviceType.ReadEnergyTypeFields(a, b, ref c); a.MotorPredefinedType = (IfcMotorConnectionTypeEnum)Enum.Parse(typeof(IfcMotorConnectionTypeEnum), b[c++].Replace(".", ""));
    }

    internal static MotorConnectionType Parse(string strDef)
    {
        MotorConnectionType ifc = new MotorConnectionType();
        int num = 0;
        MotorConnectionType.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

        return ifc;
    }

    internal override string STPData()
    {
        // For example, NOTDEFINED appends ",.NOTDEFINED." and not $.
        return base.STPData() + ",." + MotorPredefinedType.ToString() + ".";
    }
    #endregion
    #region "Data"
    internal static string MotorConnectionTypeKeyWord = "IFCMOTORCONNECTIONTYPE";
    #endregion

}
