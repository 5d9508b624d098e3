/*
 * Holds a humidifier type: the shared energy conversion device type fields followed by a
 * predefined type. Parse starts a cursor at zero and lets ReadFields consume the base fields
 * before the enum token. STPData writes the enum after the base record, whatever the schema.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class HumidifierType : EnergyConversionDeviceType
{

  internal IfcHumidifierTypeEnum PredefinedTypeValue = IfcHumidifierTypeEnum.NOTDEFINED;
  internal static string HumidifierTypeKeyWord = ResourceStrings.LookupString(9068);
  public override string KeyWord
  {
    get
    {
      return HumidifierTypeKeyWord;
    }
  }

  internal IfcHumidifierTypeEnum PredefinedType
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

  internal HumidifierType() { }

  internal HumidifierType(HumidifierType b) : base(b)
  {
    PredefinedTypeValue = b.PredefinedTypeValue;
  }

  /// <summary>
  /// The enum b is stored directly; m, a and c go to the base type constructor.
  /// </summary>
  internal HumidifierType(STPModelData m, string a, IfcHumidifierTypeEnum b, List<int> c) : base(m, a, c)
  {
    PredefinedTypeValue = b;
  }

  internal static void ReadFields(HumidifierType ifcHumidT, List<string> tokens, ref int ipos)
  {
    EnergyConversionDeviceType.ReadEnergyTypeFields(ifcHumidT, tokens, ref ipos);
    // The token is required and always consumed. Occurrences of LookupString(8080) are removed,
    // and an unmatched name makes Enum.Parse throw.
    ifcHumidT.PredefinedTypeValue = (IfcHumidifierTypeEnum)System.Enum.Parse(typeof(IfcHumidifierTypeEnum), tokens[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
  }

  internal static HumidifierType Parse(string strDef)
  {
    HumidifierType ifcHumidT = new HumidifierType();
    int ipos = 0;
    HumidifierType.ReadFields(ifcHumidT, UtilityIFC.Options.ParseAttributes(strDef), ref ipos);
    return ifcHumidT;
  }

  internal override string STPData()
  {
    // NOTDEFINED is written by name here, wrapped like every other value.
    return base.STPData() + ResourceStrings.LookupString(5656) + this.PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
  }
}
