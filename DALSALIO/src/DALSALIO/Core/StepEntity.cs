using System;
using System.Collections.Generic;
using DALSALIO.IFC;

/// <summary>
/// Base of the dated series entities: a name, the origin of the data and a user-defined origin.
/// </summary>
internal abstract partial class StepEntity : STPEntity
{
    internal string NameValue = "$";
    internal IfcDataOriginEnum DataOrigin = IfcDataOriginEnum.NOTDEFINED;
    internal string UserDefinedDataOrigin = "$";

    public override string Name
    {
        get { return NameValue == "$" ? "" : UtilityIFC.Options.Decode(NameValue); }
        set { NameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value); }
    }

    protected StepEntity() { }
    protected StepEntity(StepEntity e) : base(e)
    {
        NameValue = e.NameValue;
        DataOrigin = e.DataOrigin;
        UserDefinedDataOrigin = e.UserDefinedDataOrigin;
    }
    protected StepEntity(STPModelData m, string name, IfcDataOriginEnum origin, string userDefinedOrigin, List<int> genData) : base(m, genData)
    {
        Name = name;
        DataOrigin = origin;
        if (!string.IsNullOrEmpty(userDefinedOrigin)) UserDefinedDataOrigin = UtilityIFC.Options.Encode(userDefinedOrigin);
    }

    /// <summary>
    /// Reads the three fields in the order STPData writes them; the text fields keep their
    /// encoding, without quotes.
    /// </summary>
    internal static void ReadNameAndOrigin(StepEntity e, List<string> f, ref int i)
    {
        e.NameValue = f[i++].Trim('\'');
        string origin = f[i++].Trim('.');
        e.DataOrigin = origin == "$" ? IfcDataOriginEnum.NOTDEFINED : (IfcDataOriginEnum)Enum.Parse(typeof(IfcDataOriginEnum), origin);
        e.UserDefinedDataOrigin = f[i++].Trim('\'');
    }

    internal override string STPData()
    {
        return base.STPData() + (NameValue == "$" ? "$" : "'" + NameValue + "'") + ",." + DataOrigin + ".,"
            + (UserDefinedDataOrigin == "$" ? "$" : "'" + UserDefinedDataOrigin + "'");
    }
}
