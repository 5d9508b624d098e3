/*
 * Represents a heat exchanger occurrence built on the energy conversion device, adding a
 * predefined kind that exists only outside IFC2X3. Parse feeds tokens to ReadFields, which reads
 * the device fields first and the kind last. STPData appends the kind after the base output, and
 * KeyWord falls back to the base keyword under IFC2X3.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class HeatExchanger : IfcEnergyConversionDevice
{
  internal static string HeatExchangerKeyWord = ResourceStrings.LookupString(9048);
  public override string KeyWord
  {
    get
    {
      if (ModelContext.ExportFlag != SchemaVersion.IFC2X3)
        return HeatExchangerKeyWord;
      return base.KeyWord;
    }
  }

  internal IfcHeatExchangerTypeEnum PredefinedKind = IfcHeatExchangerTypeEnum.NOTDEFINED;

  internal HeatExchanger() { }

  internal HeatExchanger(HeatExchanger e) : base(e)
  {
    PredefinedKind = e.PredefinedKind;
  }

  /// <summary>
  /// The type e goes only to the base, so PredefinedKind stays NOTDEFINED here.
  /// </summary>
  internal HeatExchanger(IfcProduct ifcRelated, HeatExchangerType e, IfcRepresentationItem f, IfcDistributionSystem b, List<int> g) : base(ifcRelated, e, f, b, g)
  {

  }

  internal static void ReadFields(HeatExchanger ifcHeatE, List<string> tokens, ref int ipos)
  {
    IfcEnergyConversionDevice.ReadEnergyDeviceFields(ifcHeatE, tokens, ref ipos);
    string str = tokens[ipos++];
    // A token not starting with '.' leaves NOTDEFINED. Otherwise Trim drops the surrounding dots,
    // so .NAME. becomes NAME, and Enum.Parse throws on an unknown name.
    if (str[0] != '.')
      return;
    ifcHeatE.PredefinedKind = (IfcHeatExchangerTypeEnum)System.Enum.Parse(typeof(IfcHeatExchangerTypeEnum), str.Trim('.'));
  }

  internal static HeatExchanger Parse(string strDef)
  {
    HeatExchanger ifcHeatE = new HeatExchanger();
    int ipos = 0;
    HeatExchanger.ReadFields(ifcHeatE, UtilityIFC.Options.ParseAttributes(strDef), ref ipos);
    return ifcHeatE;
  }

  internal override string STPData()
  {
    // Appends nothing under IFC2X3. NOTDEFINED is written as LookupString(6051) rather than by
    // name.
    return base.STPData() + (ModelContext.ExportFlag == SchemaVersion.IFC2X3 ? "" : (this.PredefinedKind == IfcHeatExchangerTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + this.PredefinedKind.ToString() + ResourceStrings.LookupString(8080)));
  }
}
