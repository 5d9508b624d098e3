/*
 * Reads and writes the actuator type record. Parsing first lets the inherited distribution-control
 * reader consume its fields, then reads one enumerated value from the shared position with the
 * dots removed. Writing appends that value, wrapped in dots, after the base output.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using System;
using DALSALIO.IFC;

internal class IfcActuatorType : IfcDistributionControlElementType
{
    #region Attributes
    internal static string ActuatorKeyWordText = "IFCACTUATORTYPE";
    public override string KeyWord { get { return ActuatorKeyWordText; } }
    internal IfcActuatorTypeEnum PredefinedType { get { return PredefinedTypeValue; } set { PredefinedTypeValue = value; } }
    internal IfcActuatorTypeEnum PredefinedTypeValue = IfcActuatorTypeEnum.NOTDEFINED;
    #endregion

    internal IfcActuatorType(IfcActuatorType a): base(a) { PredefinedTypeValue = a.PredefinedTypeValue; }
    internal IfcActuatorType() { }
    internal IfcActuatorType(STPModelData m, string name, IfcActuatorTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedTypeValue = type; }

    internal static void ParseActuatorFields(IfcActuatorType a, List<string> arrFields, ref int pos)
    {
        IfcDistributionControlElementType.parseFields(a, arrFields, ref pos);
        // The token is expected in the form .NAME.; Enum.Parse throws if the text left after
        // removing the dots names no member, and a "$" token also throws.
        a.PredefinedTypeValue = (IfcActuatorTypeEnum)Enum.Parse(typeof(IfcActuatorTypeEnum), arrFields[pos++].Replace(".", ""));
    }
    internal static IfcActuatorType Parse(string strDef)
    {
        IfcActuatorType ans = new IfcActuatorType();
        int pos = 0;
        ParseActuatorFields(ans, UtilityIFC.Options.SplitParameters(strDef), ref pos);
        return ans;
    }
    /// <summary>
    /// The enum is always written, so an unset value goes out as .NOTDEFINED. rather than $.
    /// </summary>
    internal override string STPData() { return base.STPData() + ',' + "." + PredefinedTypeValue.ToString() + "."; }
}
