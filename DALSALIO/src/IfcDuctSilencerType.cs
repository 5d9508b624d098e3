/*
 * Provides a shared base for flow treatment device types and the duct silencer type built on it.
 * The base only forwards parsing to the distribution flow element type reader. The silencer type
 * adds one required predefined-type field, which it reads after the base fields and writes as a
 * delimited enumeration name.
 */
using System;
using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;
using UtilityIFC = DALSALIO.IFC.UtilityIFC;

internal abstract class FlowTreatmentDeviceTypeBase : IfcDistributionFlowElementType
{
  protected FlowTreatmentDeviceTypeBase() { }

  protected FlowTreatmentDeviceTypeBase(FlowTreatmentDeviceTypeBase other) : base(other) { }

  protected static void ParseTypeBase(FlowTreatmentDeviceTypeBase typeBase, System.Collections.Generic.List<string> fields, ref int pos)
  {
    IfcDistributionFlowElementType.parseFields(typeBase, fields, ref pos);
  }
}

internal class DuctSilencerType : FlowTreatmentDeviceTypeBase
{
  
  public override string KeyWord
  {
    get { return DuctSilencerType.DuctSilencerTypeKeyword; }
  }

  /// <summary>
  /// Kept only as a field, with no property; it starts as NOTDEFINED and parsing overwrites it.
  /// </summary>
  internal IfcDuctSilencerTypeEnum PredefinedTypeValue = IfcDuctSilencerTypeEnum.NOTDEFINED;

  internal DuctSilencerType() : base() { }

  internal DuctSilencerType(DuctSilencerType other)
    : base(other)
  {
    PredefinedTypeValue = other.PredefinedTypeValue;
  }

  internal static void ParseSilencerTypeFields(DuctSilencerType silencerType, System.Collections.Generic.List<string> fields, ref int pos)
  {
    FlowTreatmentDeviceTypeBase.ParseTypeBase(silencerType, fields, ref pos);
    // Dots are stripped before Enum.Parse, and a $ or an unknown token throws, so the field must
    // be present as a name.
    silencerType.PredefinedTypeValue = (IfcDuctSilencerTypeEnum)System.Enum.Parse(typeof(IfcDuctSilencerTypeEnum), fields[pos++].Replace(".", ""));
  }

  internal static DuctSilencerType Parse(string strDef)
  {
    DuctSilencerType silencerType = new DuctSilencerType();
    int pos = 0;
    DuctSilencerType.ParseSilencerTypeFields(silencerType, UtilityIFC.Options.Split(strDef), ref pos);
    return silencerType;
  }

  internal override string STPData()
  {
    return base.STPData() + ",." + PredefinedTypeValue.ToString() + ".";
  }

  internal static string DuctSilencerTypeKeyword = "IFCDUCTSILENCERTYPE";
}
