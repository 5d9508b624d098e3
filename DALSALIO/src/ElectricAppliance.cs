/*
 * Models an electric appliance occurrence that is created without a type object. Outside IFC2X3 it
 * writes its own keyword and a trailing predefined-type field; under IFC2X3 it uses the inherited
 * flow terminal keyword and omits that field. Parse reads the flow terminal fields first and then
 * the predefined-type token through one shared position.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.Collections;
using DALSALIO.IFC;

using UtilityIFC = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
internal class IfcElectricAppliance : IfcFlowTerminal
{
  public override string KeyWord
  {
    get { return ModelContext.ExportFlag != Schema.IFC2X3 ? IfcElectricAppliance.ElectricApplianceKeyword : base.KeyWord; }
  }

  /// <summary>
  /// Predefined types
  /// </summary>
  
  public IfcElectricApplianceTypeEnum PredefinedType
  {
    get { return this.PredefinedTypeValue; }
    set { this.PredefinedTypeValue = value; }
  }

  internal IfcElectricApplianceTypeEnum PredefinedTypeValue = IfcElectricApplianceTypeEnum.NOTDEFINED;

  internal IfcElectricAppliance(IfcElectricAppliance other)
    : base(other)
  {
    PredefinedTypeValue = other.PredefinedTypeValue;
  }

  internal IfcElectricAppliance() : base() { }

  /// <summary>
  /// Passes null as the type, so appliances made here have no type object and keep the NOTDEFINED
  /// predefined type.
  /// </summary>
  internal IfcElectricAppliance(IfcProduct container, IfcRepresentationItem item, IfcDistributionSystem system, List<int> genData)
    : base(container, null, item, system, genData)
  {
  }

  internal static void ParseApplianceFields(IfcElectricAppliance appliance, List<String> fields, ref int pos)
  {
    IfcFlowTerminal.ReadTerminalFields(appliance, fields, ref pos);
    String s = fields[pos++];
    // Only a dot-delimited token is parsed, and Substring drops its first and last characters, so
    // ".NOTDEFINED." becomes NOTDEFINED while a $ leaves the default. An empty field would make
    // s[0] throw.
    if (s[0] == '.')
      appliance.PredefinedTypeValue = (IfcElectricApplianceTypeEnum)Enum.Parse(typeof(IfcElectricApplianceTypeEnum), s.Substring(1, s.Length - 2));
  }

  internal static IfcElectricAppliance Parse(string strDef)
  {
    IfcElectricAppliance appliance = new IfcElectricAppliance();
    int pos = 0;
    IfcElectricAppliance.ParseApplianceFields(appliance, UtilityIFC.Options.Split(strDef), ref pos);
    return appliance;
  }

  internal override string STPData()
  {
    // IFC2X3 omits the field. Otherwise NOTDEFINED is written as $ and other values in
    // delimiters.
    return
      base.STPData() +
      (ModelContext.ExportFlag == Schema.IFC2X3 ? "" : PredefinedTypeValue == IfcElectricApplianceTypeEnum.NOTDEFINED ? ",$" :
        ",." + PredefinedTypeValue.ToString() + ".");
  }

  internal static string ElectricApplianceKeyword = "IFCELECTRICAPPLIANCE";
}
}
