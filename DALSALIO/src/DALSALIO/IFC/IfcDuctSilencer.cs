/*
 * Models a duct silencer occurrence whose keyword and last field depend on the export schema.
 * Outside IFC2X3 it is written under its own keyword with a predefined type appended; under IFC2X3
 * it uses the generic flow treatment device keyword and omits that field. Parse reads the element
 * fields and then the predefined-type token through one shared position.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  public class IfcDuctSilencer : IfcFlowTreatmentDevice
  {
    public override string KeyWord
    {
      get
      {
        if (ModelContext.ExportFlag != Schema.IFC2X3)
          return IfcDuctSilencer.DuctSilencerKeyword;

        return IfcFlowTreatmentDevice.FlowTreatmentDeviceKeyword;
      }
    }
    
    internal static string DuctSilencerKeyword = "IFCDUCTSILENCER";

    /// <summary>
    /// Predefined types
    /// </summary>
    
    public IfcDuctSilencerTypeEnum PredefinedType
    {
      get { return this.PredefinedTypeValue; }
      set { this.PredefinedTypeValue = value; }
    }

    internal IfcDuctSilencerTypeEnum PredefinedTypeValue = IfcDuctSilencerTypeEnum.NOTDEFINED;

    internal IfcDuctSilencer(IfcDuctSilencer other)
      : base(other)
    {
      PredefinedTypeValue = other.PredefinedTypeValue;
    }

    internal IfcDuctSilencer() : base() { }

    /// <summary>
    /// The predefined type is not taken from the silencer type object, so it stays NOTDEFINED until
    /// it is set.
    /// </summary>
    internal IfcDuctSilencer(IfcProduct container, DuctSilencerType type, IfcRepresentationItem item, IfcDistributionSystem system, List<int> genData)
      : base(container, type, item, system, genData)
    {
    }

    internal static void ParseSilencerFields(IfcDuctSilencer silencer, List<String> fields, ref int pos)
    {
      IfcElement.parseFields(silencer, fields, ref pos);
      String s = fields[pos++];
      // Only a token starting with a dot is parsed, so a $ written for NOTDEFINED reads back as
      // the NOTDEFINED default; the position still advances past it.
      if (s.StartsWith("."))
        silencer.PredefinedTypeValue = (IfcDuctSilencerTypeEnum)Enum.Parse(typeof(IfcDuctSilencerTypeEnum), s.Replace(".", ""));
    }

    internal static IfcDuctSilencer Parse(string strDef)
    {
      IfcDuctSilencer silencer = new IfcDuctSilencer();
      int pos = 0;
      IfcDuctSilencer.ParseSilencerFields(silencer, UtilityIFC.Options.Split(strDef), ref pos);
      return silencer;
    }

    internal override string STPData()
    {
      // IFC2X3 omits the field. Otherwise NOTDEFINED is written using Unset instead of a delimited
      // name.
      return
        base.STPData() +
        (ModelContext.ExportFlag == Schema.IFC2X3 ? "" :
          PredefinedTypeValue == IfcDuctSilencerTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedTypeValue.ToString() + ".");
    }
  }
}
