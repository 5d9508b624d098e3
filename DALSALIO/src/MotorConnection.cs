/*
 * Adds a motor connection kind to an energy conversion device and reads and writes it as the last
 * STEP field, for schemas other than IFC2x3. ParseFields reads the device fields and then sets the
 * kind only from a dotted value. Any other value, such as $, keeps NOTDEFINED. STPData writes
 * NOTDEFINED as $, so a parsed $ is written back unchanged.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;
using DALSALIO.Forms;

internal class MotorConnection : IfcEnergyConversionDevice
{

    #region "Properties"

    public override string KeyWord
    {
        get
        {
            // Every schema except IFC2x3 writes IFCMOTORCONNECTION. IFC2x3 keeps the base keyword.
            if (mModel.ExportFlag != Schema.IFC2x3) return MotorConnectionKeyWord;
            return base.KeyWord;
        }
    }
    #endregion

    #region "Variables"
    internal IfcMotorConnectionTypeEnum ConnectionKind = IfcMotorConnectionTypeEnum.NOTDEFINED;
    #endregion

    #region Constructors
    internal MotorConnection() { }

    internal MotorConnection(MotorConnection d) : base((IfcEnergyConversionDevice)d) { ConnectionKind = d.ConnectionKind; }

    /// <summary>
    /// This constructor does not set the kind, so it stays NOTDEFINED.
    /// </summary>
    internal MotorConnection(IfcProduct container, MotorConnectionType type, IfcRepresentationItem body, IfcDistributionSystem system, List<int> genList)
      : base(container, type, body, system, genList) { }
    #endregion
    #region "STEP Functions"

    internal static void ParseFields(MotorConnection ifc, List<string> fields, ref int d)
    {
        IfcEnergyConversionDevice.ReadEnergyDeviceFields(ifc, fields, ref d);
        string str = fields[d++];
        // Checking the first character skips values like $. For a dotted value, the first and last
        // characters are stripped before the enum parse.
        if (str[0] == '.')
            ifc.ConnectionKind = (IfcMotorConnectionTypeEnum)Enum.Parse(typeof(IfcMotorConnectionTypeEnum), str.Substring(1, str.Length - 2));
    }
    internal static MotorConnection Parse(string strDef)
    {
        MotorConnection ifc = new MotorConnection();
        int num = 0;
        MotorConnection.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

        return ifc;
    }

    internal override string STPData()
    {
        // Under IFC2x3 the field is left out entirely, to match the base keyword used for that
        // schema.
        return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : (ConnectionKind == IfcMotorConnectionTypeEnum.NOTDEFINED ? ",$" : ",." + ConnectionKind.ToString() + "."));
    }
    #endregion
    #region "Data"
    internal static string MotorConnectionKeyWord = "IFCMOTORCONNECTION";
    #endregion

}
