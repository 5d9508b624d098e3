/*
 * Alarm type object that extends the distribution control element type with a predefined type.
 * Parse builds an empty instance, splits the definition and reads the base control type fields
 * through parseFields before taking the single enum token. STPData writes the base fields followed
 * by the enum name wrapped in the two lookup texts.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcAlarmType : IfcDistributionControlElementType
{
    public override string KeyWord
    {
        get { return AlarmTypeKeyWord; }
    }
    internal IfcAlarmTypeEnum PredefinedTypeValue = IfcAlarmTypeEnum.NOTDEFINED;
    internal IfcAlarmTypeEnum PredefinedType
    {
        get { return PredefinedTypeValue; }
        set { PredefinedTypeValue = value; }
    }

    internal IfcAlarmType(IfcAlarmType a) : base(a)
    {
        PredefinedTypeValue = a.PredefinedTypeValue;
    }
    internal IfcAlarmType() { }
    internal IfcAlarmType(STPModelData a, string b, IfcAlarmTypeEnum c, List<int> d) : base(a, b, d)
    {
        PredefinedTypeValue = c;
    }

    internal static void ReadAlarmTypeFields(IfcAlarmType a, List<string> b, ref int c)
    {
        // Must run first, because it advances c past the inherited fields so that b[c] is the
        // predefined type token.
        IfcDistributionControlElementType.parseFields(a, b, ref c);
        a.PredefinedTypeValue = (IfcAlarmTypeEnum)System.Enum.Parse(typeof(IfcAlarmTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static IfcAlarmType Parse(string strDef)
    {
        IfcAlarmType ifcAlarmType = new IfcAlarmType();
        int ipos = 0;
        do
        {
            ReadAlarmTypeFields(ifcAlarmType, UtilityIFC.Helper.Split(strDef), ref ipos);
        }
        while (false);
        return ifcAlarmType;
    }

    /// <summary>
    /// Always appends the type field, whatever mModel.ExportFlag is.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080);
    }

    internal static string AlarmTypeKeyWord = ResourceStrings.LookupString(2648);
}
