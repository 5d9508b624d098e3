using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Type object for alarms; its record ends with a predefined type field.
/// </summary>
internal class AlarmType : IfcDistributionControlElementType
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

    internal AlarmType(AlarmType a) : base(a)
    {
        PredefinedTypeValue = a.PredefinedTypeValue;
    }
    internal AlarmType() { }
    internal AlarmType(STPModelData a, string b, IfcAlarmTypeEnum c, List<int> d) : base(a, b, d)
    {
        PredefinedTypeValue = c;
    }

    /// <summary>
    /// The type field is always parsed, so an unknown or empty value throws.
    /// </summary>
    internal static void ReadAlarmTypeFields(AlarmType a, List<string> b, ref int c)
    {
        IfcDistributionControlElementType.parseFields(a, b, ref c);
        a.PredefinedTypeValue = (IfcAlarmTypeEnum)System.Enum.Parse(typeof(IfcAlarmTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static AlarmType Parse(string strDef)
    {
        AlarmType ifcAlarmType = new AlarmType();
        int ipos = 0;
        do
        {
            ReadAlarmTypeFields(ifcAlarmType, UtilityIFC.Helper.hfp(strDef), ref ipos);
        }
        while (false);
        return ifcAlarmType;
    }

    /// <summary>
    /// Always appends the type field, whatever anr.ags is.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080);
    }

    internal static string AlarmTypeKeyWord = ResourceStrings.LookupString(2648);
}
