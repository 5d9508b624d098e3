/*
 * Represents a humidifier occurrence on the energy conversion device, with a predefined kind that
 * is written only when the schema is not IFC2X3. ReadFields reads the shared device fields and
 * then one kind token. KeyWord and STPData both switch on the model's export schema.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class Humidifier : IfcEnergyConversionDevice
{

  internal IfcHumidifierTypeEnum PredefinedKind = IfcHumidifierTypeEnum.NOTDEFINED;
  internal static string HumidifierKeyWord = ResourceStrings.LookupString(9086);
  public override string KeyWord
  {
    get
    {
      if (ModelContext.ExportFlag != SchemaVersion.IFC2X3)
        return HumidifierKeyWord;
      return base.KeyWord;
    }
  }

  internal Humidifier() { }

  internal Humidifier(Humidifier e) : base(e)
  {
    PredefinedKind = e.PredefinedKind;
  }

  /// <summary>
  /// The HumidifierType b is passed only to the base, so PredefinedKind remains NOTDEFINED.
  /// </summary>
  internal Humidifier(IfcProduct a, HumidifierType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e)
  {

  }

  internal static void ReadFields(Humidifier a, List<string> b, ref int c)
  {
    IfcEnergyConversionDevice.ReadEnergyDeviceFields(a, b, ref c);
    string str = b[c++];
    // Only a dot-prefixed token sets the kind. Trim('.') removes the dots before Enum.Parse, which
    // throws if the name matches no member.
    if (str[0] != '.')
      return;
    a.PredefinedKind = (IfcHumidifierTypeEnum)System.Enum.Parse(typeof(IfcHumidifierTypeEnum), str.Trim('.'));
  }

  internal static Humidifier Parse(string strDef)
  {
    Humidifier a = new Humidifier();
    int ipos = 0;
    Humidifier.ReadFields(a, UtilityIFC.Options.ParseAttributes(strDef), ref ipos);
    return a;
  }

  internal override string STPData()
  {
    // Under IFC2X3 the base output stands alone. NOTDEFINED becomes LookupString(6051), and any
    // other kind is its name wrapped in lookups 5656 and 8080.
    return base.STPData() + (ModelContext.ExportFlag == SchemaVersion.IFC2X3 ? "" : (this.PredefinedKind == IfcHumidifierTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + this.PredefinedKind.ToString() + ResourceStrings.LookupString(8080)));
  }
}
