/*
 * Defines a duct fitting occurrence and its type, each read from and written to one STEP data
 * line. The occurrence uses its own keyword and a trailing predefined-type field only outside
 * IFC2X3, writing $ for NOTDEFINED. The type always uses its own keyword and always writes the
 * delimited enumeration name. Each Parse splits the definition, starts at position zero and reads
 * the base fields before the enumeration token.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

using UtilityIFC = DALSALIO.IFC.UtilityIFC;

internal class IfcDuctFitting : PortedFlowElement
{
  public override string KeyWord
  {
    get { return ModelContext.ExportFlag != Schema.IFC2X3 ? IfcDuctFitting.DuctFittingKeyword : base.KeyWord; }
  }

  /// <summary>
  /// Predefined types
  /// </summary>

  public IfcDuctFittingTypeEnum FittingType
  {
    get { return this.FittingTypeValue; }
    set { this.FittingTypeValue = value; }
  }

  internal IfcDuctFittingTypeEnum FittingTypeValue = IfcDuctFittingTypeEnum.NOTDEFINED;

  internal IfcDuctFitting() : base() { }

  internal IfcDuctFitting(IfcDuctFitting other)
    : base(other)
  {
    FittingTypeValue = other.FittingTypeValue;
  }

  /// <summary>
  /// The fitting type object is passed to the base, but its predefined type is not copied, so
  /// FittingTypeValue stays NOTDEFINED.
  /// </summary>
  internal IfcDuctFitting(IfcProduct container, IfcDuctFittingType type, IfcRepresentationItem item, IfcDistributionSystem system, List<int> genData)
    : base(container, type, item, system, genData)
  {
  }

  internal static void ParseFittingFields(IfcDuctFitting fitting, List<String> fields, ref int pos)
  {
    IfcDistributionFlowElement.ReadFields(fitting, fields, ref pos);
    String s = fields[pos++];
    // A $ token, as written for NOTDEFINED, fails this dot test and reads back as the default;
    // Substring trims one delimiter from each end.
    if (s[0] == '.')
      fitting.FittingTypeValue = (IfcDuctFittingTypeEnum)Enum.Parse(typeof(IfcDuctFittingTypeEnum), s.Substring(1, s.Length - 2));
  }

  internal static IfcDuctFitting Parse(string strDef)
  {
    IfcDuctFitting ifcductfitting = new IfcDuctFitting();
    int ist_scope = 0;

    ParseFittingFields(ifcductfitting, UtilityIFC.Options.Split(strDef), ref ist_scope);

    return ifcductfitting;
  }

  internal override string STPData()
  {
    return
      base.STPData() +
      (ModelContext.ExportFlag == Schema.IFC2X3 ? "" : FittingTypeValue == IfcDuctFittingTypeEnum.NOTDEFINED ? ",$" :
        ",." + FittingTypeValue.ToString() + ".");
  }

  internal static string DuctFittingKeyword = "IFCDUCTFITTING";
}

/// <summary>
/// Its keyword does not depend on the export schema, unlike the keyword of the occurrence above.
/// </summary>
internal class IfcDuctFittingType : CableCarrierFittingTypeBase
{
  public override string KeyWord
  {
    get { return IfcDuctFittingType.DuctFittingTypeKeyword; }
  }

  /// <summary>
  /// Predefined types
  /// </summary>

  internal IfcDuctFittingTypeEnum PredefinedType
  {
    get { return this.PredefinedTypeValue; }
    set { this.PredefinedTypeValue = value; }
  }

  internal IfcDuctFittingTypeEnum PredefinedTypeValue = IfcDuctFittingTypeEnum.NOTDEFINED;

  internal IfcDuctFittingType() : base() { }

  internal IfcDuctFittingType(IfcDuctFittingType other)
    : base(other)
  {
    PredefinedTypeValue = other.PredefinedTypeValue;
  }

  internal IfcDuctFittingType(STPModelData model, string name, IfcDuctFittingTypeEnum type, List<int> genData)
    : base(model, name, genData)
  {
    PredefinedTypeValue = type;
  }

  internal static void ParseFittingTypeFields(IfcDuctFittingType fittingType, List<String> fields, ref int pos)
  {
    CableCarrierFittingTypeBase.ParseTypeBaseFields(fittingType, fields, ref pos);
    // The enumeration field is required here: dots are removed, and Enum.Parse throws on anything
    // else, such as $.
    fittingType.PredefinedTypeValue = (IfcDuctFittingTypeEnum)Enum.Parse(typeof(IfcDuctFittingTypeEnum), fields[pos++].Replace(".", ""));
  }

  internal static IfcDuctFittingType Parse(string strDef)
  {
    IfcDuctFittingType fittingType = new IfcDuctFittingType();
    int pos = 0;
    IfcDuctFittingType.ParseFittingTypeFields(fittingType, UtilityIFC.Options.Split(strDef), ref pos);
    return fittingType;
  }

  internal override string STPData()
  {
    // NOTDEFINED is written as .NOTDEFINED. rather than $, which keeps the required field readable
    // by the parser above.
    return base.STPData() + ",." + PredefinedTypeValue.ToString() + ".";
  }
  internal static string DuctFittingTypeKeyword = "IFCDUCTFITTINGTYPE";
}
