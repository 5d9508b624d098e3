/*
 * Defines a solar device occurrence and its type object, each read from and written to a STEP
 * record with its predefined type as the final field. The device's output depends on the export
 * schema: for IFC2x3 it uses the base keyword and writes no predefined-type field, while other
 * schemas get IFCSOLARDEVICE and the extra field. The type object always uses IFCSOLARDEVICETYPE
 * and always writes its enum value.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino.Collections;
using Rhino.Geometry;

#region definition of the classes
internal class SolarDevice : IfcEnergyConversionDevice
{
  static internal string KeyWordSolar = "IFCSOLARDEVICE";
  public override string KeyWord
  {
    get
    {
      if (ModelData.ExportFlag != Schema.IFC2x3) return KeyWordSolar;
      return base.KeyWord;
    }
  }

  internal IfcSolarDeviceTypeEnum SolarDeviceTypeValue = IfcSolarDeviceTypeEnum.NOTDEFINED;

  internal SolarDevice() : base()
  {
  }

  internal SolarDevice(SolarDevice a)
      : base(a)
  {
    SolarDeviceTypeValue = a.SolarDeviceTypeValue;
  }

  internal SolarDevice(IfcProduct a, SolarDeviceType b, IfcRepresentationItem c,
    IfcDistributionSystem d, List<int> attributeContributor)
    : base(a, b, c, d, attributeContributor)
  {
  }

  /// <summary>
  /// After the base fields, one more field is read; only text starting with a dot is parsed, so "$"
  /// leaves NOTDEFINED.
  /// </summary>
  internal static void ReadSolarFields(SolarDevice a, List<string> strProductDef, ref int ipos)
  {
    IfcEnergyConversionDevice.parseFields(a, strProductDef, ref ipos);
    string s = strProductDef[ipos++];
    if (s[0] == '.')
      a.SolarDeviceTypeValue = (IfcSolarDeviceTypeEnum)Enum.Parse(typeof(IfcSolarDeviceTypeEnum), s.Replace(".", ""));
  }

  internal static SolarDevice Parse(string strDef)
  {
    SolarDevice device = new SolarDevice();
    int ipos = 0;
    ReadSolarFields(device, UtilityIFC.Options.SplitFields(strDef), ref ipos);
    return device;
  }

  internal override string STPData()
  {
    // Three cases: IFC2x3 adds nothing, NOTDEFINED adds ",$", and any other value adds ",.NAME.".
    return (base.STPData() +
            (ModelData.ExportFlag == Schema.IFC2x3 ? "" :
            (SolarDeviceTypeValue == IfcSolarDeviceTypeEnum.NOTDEFINED) ? ",$" :
            ",." + SolarDeviceTypeValue + "."));
  }
}


internal class SolarDeviceType : EnergyConversionDeviceType
{
  static internal string KeyWordSolarType = "IFCSOLARDEVICETYPE";
  public override string KeyWord
  {
    get { return KeyWordSolarType; }
  }

  internal IfcSolarDeviceTypeEnum PredefinedType
  {
    get { return PredefinedTypeValue; }
    set { PredefinedTypeValue = value; }
  }

  internal IfcSolarDeviceTypeEnum PredefinedTypeValue = IfcSolarDeviceTypeEnum.NOTDEFINED;


  internal SolarDeviceType() : base()
  {
  }

  internal SolarDeviceType(SolarDeviceType a)
      : base(a)
  {
    PredefinedTypeValue = a.PredefinedTypeValue;
  }

  internal SolarDeviceType(STPModelData a, string b, IfcSolarDeviceTypeEnum c, List<int> attributeContributor) : base(a, b, attributeContributor)
  {
    PredefinedTypeValue = c;
  }

  /// <summary>
  /// Unlike the device, the type field is parsed unconditionally after stripping dots, so it must
  /// hold an enum name; "$" or an unknown name makes Enum.Parse throw.
  /// </summary>
  internal static void ReadSolarTypeFields(SolarDeviceType a, List<string> strProductDef, ref int ipos)
  {
    EnergyConversionDeviceType.ReadEnergyTypeFields(a, strProductDef, ref ipos);
    a.PredefinedTypeValue = (IfcSolarDeviceTypeEnum)Enum.Parse(typeof(IfcSolarDeviceTypeEnum), strProductDef[ipos++].Replace(".", ""));
  }

  /// <summary>
  /// Main Parse routine that calls the base class's parse routine and then works on the local fields
  /// </summary>
  /// <param name="strDef"></param>
  /// <returns></returns>
  internal static SolarDeviceType Parse(string strDef)
  {
    SolarDeviceType ctype = new SolarDeviceType();
    int ipos = 0;
    ReadSolarTypeFields(ctype, UtilityIFC.Options.SplitFields(strDef), ref ipos);
    return ctype;
  }

  internal override string STPData()
  {
    // NOTDEFINED is written here as ".NOTDEFINED." rather than "$", a form ReadSolarTypeFields can
    // parse back.
    return (base.STPData() +
                  ",." + PredefinedTypeValue + ".");
  }
}

#endregion
