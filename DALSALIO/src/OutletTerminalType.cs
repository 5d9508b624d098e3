/*
 * Defines a type object for outlet terminals that adds one predefined outlet kind after the
 * distribution flow element type fields. Parsing reads the inherited fields and then the kind.
 * STPData writes the kind last as a dotted literal, so its output parses back to the same value.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class OutletTerminalType : IfcFlowTerminalType
{
 #region Constants

 internal static string KeyWordText4 = ResourceStrings.LookupString(23298);
 public override string KeyWord => KeyWordText4;

 #endregion // Constants

 #region Extended Enumerations


 #endregion // Extended Enumerations

 #region Fields

 internal IfcOutletTypeEnum OutletKind = IfcOutletTypeEnum.NOTDEFINED;

 #endregion // Fields

 internal OutletTerminalType() { }

 internal OutletTerminalType(OutletTerminalType Source) : base(Source)
 {
  OutletKind = Source.OutletKind;
 }



 internal OutletTerminalType(STPModelData Container, string Name, IfcOutletTypeEnum PredefinedType, List<int> RepresentationMaps) : base(Container, Name, RepresentationMaps)
 {
  OutletKind = PredefinedType;
 }

 internal static void ParseOutletType(OutletTerminalType instance, List<string> fieldStrings, ref int currIndex)
 {
  IfcDistributionFlowElementType.parseFields(instance, fieldStrings, ref currIndex);
  // All dots are removed before Enum.Parse, so ".NAME." becomes "NAME". There is no unset case
  // here, so "$" or any unknown name makes Enum.Parse throw.
  instance.OutletKind = (IfcOutletTypeEnum)Enum.Parse(typeof(IfcOutletTypeEnum), (fieldStrings[currIndex++]).Replace(".", ""));
 }

 internal static OutletTerminalType Parse(string strDef)
 {
  OutletTerminalType instance = new OutletTerminalType();
  int fieldIndex = 0;
  ParseOutletType(instance, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
  return instance;
 }

 internal override string STPData()
 {
  // NOTDEFINED is written as ".NOTDEFINED." rather than "$".
  return base.STPData() + "." + OutletKind.ToString() + ".";
 }

 #region Accessors

 internal IfcOutletTypeEnum PredefinedType
 {
  get => OutletKind;
  set => OutletKind = value;
 }

 #endregion // Accessors
}
