/*
 * Represents a pump as a moving flow element with a predefined type. Under IFC2X3, KeyWord falls
 * back to the base keyword and STPData writes no type. Parsing reads the type whenever the field
 * starts with a period.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class Pump : FlowMovingElement
{
    public IfcPumpTypeEnum PredefinedType { get { return PumpPredefinedType; } set { PumpPredefinedType = value; } }
    internal IfcPumpTypeEnum PumpPredefinedType = IfcPumpTypeEnum.NOTDEFINED;

    /// <summary>
    /// IFC2X3 exports use the base keyword instead of PumpKeyWord.
    /// </summary>
    public override string KeyWord { get { return (ModelContext.ExportFlag != Schema.IFC2X3 ? PumpKeyWord : base.KeyWord); } }

    internal Pump() { }

    internal Pump(Pump p) : base(p)
    {
        PumpPredefinedType = p.PumpPredefinedType;
    }

    internal Pump(IfcProduct p, PumpType t, IfcRepresentationItem r, IfcDistributionSystem d, List<int> i) : base(p, t, r, d, i) { }

    /// <summary>IFC2X3 or IFC4(ADD2_TC1) - IfcPump = IfcDistributionFlowElement + IfcPumpTypeEnum</summary>
    internal static void ParsePumpFields(Pump p, List<string> lst, ref int i)
    {
        IfcDistributionFlowElement.ReadFields(p, lst, ref i);
        string s = lst[i++];
        // A field not starting with a period keeps NOTDEFINED; reading s[0] requires a non-empty
        // field.
        if (s[0] == '.') { p.PumpPredefinedType = (IfcPumpTypeEnum)Enum.Parse(typeof(IfcPumpTypeEnum), s.Replace(ResourceStrings.LookupString(8080), "")); }
    }

    internal static Pump Parse(string strDef)
    {
        Pump ifp = new Pump(); int icnt = 0;
        ParsePumpFields(ifp, UtilityIFC.Options.SplitStepFields(strDef), ref icnt);
        return ifp;
    }

    internal override string STPData()
    {
        // Outside IFC2X3, NOTDEFINED becomes a fixed resource string and other values are wrapped
        // in resource strings; under IFC2X3 nothing is added.
        return base.STPData() + (ModelContext.ExportFlag != Schema.IFC2X3 ? (PumpPredefinedType == IfcPumpTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + PumpPredefinedType + ResourceStrings.LookupString(8080)) : "");
    }

    internal static string PumpKeyWord = ResourceStrings.LookupString(23569); // NEW in IFC4
}
