/*
 * Holds a heat exchanger type: the energy conversion device type fields plus a predefined type
 * that is read and written under every schema. Parse hands the tokens to ReadFields, which takes
 * the base type fields first and the enum token last. STPData appends the enum name between
 * lookups 5656 and 8080.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class HeatExchangerType : EnergyConversionDeviceType
{

  internal IfcHeatExchangerTypeEnum PredefinedTypeValue = IfcHeatExchangerTypeEnum.NOTDEFINED;
  internal static string HeatExchangerTypeKeyWord = ResourceStrings.LookupString(9035);
  public override string KeyWord
  {
    get
    {
      return HeatExchangerTypeKeyWord;
    }
  }

  internal IfcHeatExchangerTypeEnum PredefinedType
  {
    get
    {
      return PredefinedTypeValue;
    }
    set
    {
      PredefinedTypeValue = value;
    }
  }

  internal HeatExchangerType() { }

  internal HeatExchangerType(HeatExchangerType e) : base(e)
  {
    PredefinedTypeValue = e.PredefinedTypeValue;
  }

  internal HeatExchangerType(STPModelData m, string a, IfcHeatExchangerTypeEnum e, List<int> f) : base(m, a, f)
  {
    PredefinedTypeValue = e;
  }

  internal static void ReadFields(HeatExchangerType ifcHeatET, List<string> tokens, ref int ipos)
  {
    EnergyConversionDeviceType.ReadEnergyTypeFields(ifcHeatET, tokens, ref ipos);
    // The enum token is always consumed. Every LookupString(8080) is stripped, and Enum.Parse
    // throws if what remains is not an IfcHeatExchangerTypeEnum name.
    ifcHeatET.PredefinedTypeValue = (IfcHeatExchangerTypeEnum)System.Enum.Parse(typeof(IfcHeatExchangerTypeEnum), tokens[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
  }

  internal static HeatExchangerType Parse(string strDef)
  {
    HeatExchangerType ifcHeatET = new HeatExchangerType();
    int ipos = 0;
    HeatExchangerType.ReadFields(ifcHeatET, UtilityIFC.Options.ParseAttributes(strDef), ref ipos);
    return ifcHeatET;
  }

  internal override string STPData()
  {
    // Writes NOTDEFINED by name too, unlike HeatExchanger.STPData, which writes LookupString(6051)
    // for it.
    return base.STPData() + ResourceStrings.LookupString(5656) + this.PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
  }
}
