/*
 * Models an outlet flow terminal with a predefined outlet type. ModelContext.ExportFlag switches
 * both the keyword and the output. When it is nonzero, the extended keyword is used and the type
 * is written as an extra trailing field. When it is 0, the entity is written just as its base
 * terminal would be.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcOutlet : IfcFlowTerminal
{
 #region Constants

 internal static string KeyWordExtended = ResourceStrings.LookupString(23320);
 public override string KeyWord => ModelContext.ExportFlag != 0 ? KeyWordExtended : base.KeyWord;

 #endregion // Constants

 #region Extended Enumerations


 #endregion // Extended Enumerations

 #region Fields
 internal IfcOutletTypeEnum OutletType = IfcOutletTypeEnum.NOTDEFINED;

 #endregion // Fields

 internal IfcOutlet() { }

 internal IfcOutlet(IfcOutlet Source) : base(Source)
 {
  OutletType = Source.OutletType;
 }

 /// <summary>
 /// The outlet type is not taken from the type object here, so it stays NOTDEFINED until
 /// PredefinedType is set.
 /// </summary>
 internal IfcOutlet(IfcProduct Container, OutletTerminalType Type, IfcRepresentationItem Representation, List<int> HasOpenings) : base(Container, Type, null, Representation, HasOpenings)
 {
 }

 internal static void ParseFields(IfcOutlet instance, List<string> fieldStrings, ref int currIndex)
 {
  IfcFlowTerminal.ReadTerminalFields(instance, fieldStrings, ref currIndex);

  string info = fieldStrings[currIndex++];
  // Only a dotted literal is parsed: for ".NAME.", the substring from index 1 with length Length-2
  // is "NAME". A "$" field leaves the type as NOTDEFINED.
  if (info[0] == '.') instance.OutletType = (IfcOutletTypeEnum)Enum.Parse(typeof(IfcOutletTypeEnum), info.Substring(1, info.Length - 2));
 }

 internal static IfcOutlet Parse(string strDef)
 {
  IfcOutlet instance = new IfcOutlet();
  int fieldIndex = 0;
  ParseFields(instance, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
  return instance;
 }

 internal override string STPData()
 {
  // NOTDEFINED is written as "$", which ParseFields reads back as NOTDEFINED.
  return base.STPData() + (ModelContext.ExportFlag != 0 ? (OutletType == IfcOutletTypeEnum.NOTDEFINED ? "$" : ("." + OutletType.ToString() + ".")) : "");
 }

 #region Accessors

 public IfcOutletTypeEnum PredefinedType
 {
  get => OutletType;
  set => OutletType = value;
 }

 #endregion // Accessors
}
