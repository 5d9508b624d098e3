/*
 * Defines a duct segment occurrence and its type. The occurrence can be built from a swept disk
 * solid, a line, a polyline, an arc or a general curve; each constructor hands its geometry to the
 * matching flow segment constructor and leaves the predefined type at NOTDEFINED. Outside IFC2X3
 * the occurrence writes its own keyword and a trailing predefined-type field, with $ for
 * NOTDEFINED; under IFC2X3 it uses the inherited keyword and omits that field. The type always
 * writes its own keyword and the delimited enumeration name, and its parser requires that field.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

using UtilityIFC = DALSALIO.IFC.UtilityIFC;

internal class IfcDuctSegment : IfcFlowSegment
{
  public override string KeyWord
  {
    get { return ModelContext.ExportFlag != Schema.IFC2X3 ? IfcDuctSegment.DuctSegmentKeyword : base.KeyWord; }
  }

  /// <summary>
  /// Predefined types
  /// </summary>

  public IfcDuctSegmentTypeEnum PredefinedType
  {
    get { return this.PredefinedTypeValue; }
    set { this.PredefinedTypeValue = value; }
  }

  internal IfcDuctSegmentTypeEnum PredefinedTypeValue = IfcDuctSegmentTypeEnum.NOTDEFINED;

  internal IfcDuctSegment() : base() { }

  internal IfcDuctSegment(IfcDuctSegment other)
    : base(other)
  {
    PredefinedTypeValue = other.PredefinedTypeValue;
  }

  /// <summary>
  /// The solid takes the place of a representation item in the argument list; the other
  /// constructors pass the system before the geometry.
  /// </summary>
  internal IfcDuctSegment(IfcProduct container, IfcDuctSegmentType type, IfcSweptDiskSolid solid, IfcDistributionSystem system, List<int> genData)
    : base(container, type, solid, system, genData)
  {
  }

  internal IfcDuctSegment(IfcProduct container, IfcDuctSegmentType type, Line line, IfcCardinalPointReference cardinalPoint, IfcDistributionSystem system, List<int> genData)
    : base(container, type, system, line, cardinalPoint, genData)
  {
  }

  /// <summary>
  /// Unlike the line, arc and curve forms, the polyline form takes no cardinal point reference.
  /// </summary>
  internal IfcDuctSegment(IfcProduct container, IfcDuctSegmentType type, Polyline polyline, IfcDistributionSystem system, List<int> genData)
    : base(container, type, system, polyline, genData)
  {
  }

  internal IfcDuctSegment(IfcProduct container, IfcDuctSegmentType type, Arc arc, IfcCardinalPointReference cardinalPoint, IfcDistributionSystem system, List<int> genData)
    : base(container, type, system, arc, cardinalPoint, genData)
  {
  }

  internal IfcDuctSegment(IfcProduct container, IfcDuctSegmentType type, Curve curve, IfcCardinalPointReference cardinalPoint, IfcDistributionSystem system, List<int> genData)
    : base(container, type, system, curve, cardinalPoint, genData)
  {
  }

  internal static void ParseSegmentFields(IfcDuctSegment segment, List<String> fields, ref int pos)
  {
    // Qualifying the call with IfcFlowSegment selects the base reader; an unqualified call with an
    // IfcDuctSegment argument would bind to this method and recurse.
    IfcFlowSegment.ParseSegmentFields(segment, fields, ref pos);
    String s = fields[pos++];
    // Only a dot-delimited token sets the type; Substring strips one character from each end, and
    // $ leaves NOTDEFINED.
    if (s[0] == '.')
      segment.PredefinedTypeValue = (IfcDuctSegmentTypeEnum)Enum.Parse(typeof(IfcDuctSegmentTypeEnum), s.Substring(1, s.Length - 2));
  }

  internal static IfcDuctSegment Parse(string strDef)
  {
    IfcDuctSegment segment = new IfcDuctSegment();
    int pos = 0;
    IfcDuctSegment.ParseSegmentFields(segment, UtilityIFC.Options.Split(strDef), ref pos);
    return segment;
  }

  internal override string STPData()
  {
    return
      base.STPData() +
      (ModelContext.ExportFlag == Schema.IFC2X3 ? "" : PredefinedTypeValue == IfcDuctSegmentTypeEnum.NOTDEFINED ? ",$" :
        ",." + PredefinedTypeValue.ToString() + ".");
  }

  internal static string DuctSegmentKeyword = "IFCDUCTSEGMENT";
}

internal class IfcDuctSegmentType : IfcFlowSegmentType
{
  public override string KeyWord
  {
    get { return IfcDuctSegmentType.DuctSegmentTypeKeyword; }
  }

  /// <summary>
  /// Predefined types
  /// </summary>

  internal IfcDuctSegmentTypeEnum PredefinedType
  {
    get { return this.PredefinedTypeValue; }
    set { this.PredefinedTypeValue = value; }
  }

  internal IfcDuctSegmentTypeEnum PredefinedTypeValue = IfcDuctSegmentTypeEnum.NOTDEFINED;

  internal IfcDuctSegmentType() : base() { }

  internal IfcDuctSegmentType(IfcDuctSegmentType other)
    : base(other)
  {
    PredefinedTypeValue = other.PredefinedTypeValue;
  }

  internal IfcDuctSegmentType(STPModelData model, string name, IfcDuctSegmentTypeEnum type, List<int> genData)
    : base(model, name, genData)
  {
    PredefinedTypeValue = type;
  }

  internal static void ParseSegmentTypeFields(IfcDuctSegmentType segmentType, List<String> fields, ref int pos)
  {
    IfcFlowSegmentType.ParseSegmentTypeBaseFields(segmentType, fields, ref pos);
    // Dots are removed before Enum.Parse, which throws if the token is $ or is not an enumeration
    // name.
    segmentType.PredefinedTypeValue = (IfcDuctSegmentTypeEnum)Enum.Parse(typeof(IfcDuctSegmentTypeEnum), fields[pos++].Replace(".", ""));
  }

  internal static IfcDuctSegmentType Parse(string strDef)
  {
    IfcDuctSegmentType segmentType = new IfcDuctSegmentType();
    int pos = 0;
    IfcDuctSegmentType.ParseSegmentTypeFields(segmentType, UtilityIFC.Options.Split(strDef), ref pos);
    return segmentType;
  }

  internal override string STPData()
  {
    // Writes the delimited name in every case, so NOTDEFINED appears as .NOTDEFINED. and parses
    // back through the method above.
    return base.STPData() + ",." + PredefinedTypeValue.ToString() + ".";
  }

  internal static string DuctSegmentTypeKeyword = "IFCDUCTSEGMENTTYPE";
}
