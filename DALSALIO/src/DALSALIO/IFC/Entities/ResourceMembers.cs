/*
 * Builds IFC property, classification and recurrence entities as lists of ready-written STEP field
 * texts in schema order, checking ExportFlag so that IFC2x3 gets fewer fields. The bounded value
 * keeps every field after the property fields as raw text when parsing, and STPData joins that
 * text back after the base output.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcPropertyBoundedValue: UpperBoundValue, LowerBoundValue, Unit, and under IFC4 SetPointValue,
  /// after the property fields; kept as written.
  /// </summary>
  internal partial class IfcPropertyBoundedValue : IfcSimpleProperty
  {
    internal static string BoundedValueKeyWord = "IFCPROPERTYBOUNDEDVALUE";
    public override string KeyWord { get { return BoundedValueKeyWord; } }
    internal List<string> Fields = new List<string>();

    public IfcPropertyBoundedValue() { }
    internal IfcPropertyBoundedValue(IfcPropertyBoundedValue p) : base(p) { Fields = new List<string>(p.Fields); }
    internal IfcPropertyBoundedValue(STPModelData m, string name, string description, IfcValue setPoint, IfcValue upper, IfcUnit unit, IfcValue lower, List<int> genData)
      : base(m, name, description, genData)
    {
      // The fields are stored as upper, lower and unit, which is not the order of the constructor
      // parameters. The set point is added last, and only outside IFC2x3.
      Fields.Add(upper == null ? "$" : upper.ToString());
      Fields.Add(lower == null ? "$" : lower.ToString());
      STPEntity u = unit as STPEntity;
      Fields.Add(u == null ? "$" : UtilityIFC.Options.FormatRefValue(u.StepId));
      if (m.ExportFlag != Schema.IFC2x3) Fields.Add(setPoint == null ? "$" : setPoint.ToString());
    }
    internal static IfcPropertyBoundedValue Parse(string strDef)
    {
      IfcPropertyBoundedValue p = new IfcPropertyBoundedValue();
      int ipos = 0;
      List<string> f = UtilityIFC.Options.SplitFields(strDef);
      parseFields(p, f, ref ipos);
      // Every field left after the property fields is kept as raw text, whatever the schema.
      while (ipos < f.Count)
        p.Fields.Add(f[ipos++]);
      return p;
    }
    internal override string STPData()
    {
      return base.STPData() + (Fields.Count == 0 ? "" : "," + string.Join(",", Fields.ToArray()));
    }
  }

  /// <summary>
  /// IfcClassification: Source, Edition, EditionDate, Name, and under IFC4 Description, Location,
  /// ReferenceTokens.
  /// </summary>
  internal partial class IfcClassification
  {
    internal IfcClassification(STPModelData m, string location, string name, DateTime editionDate, string source, string edition, string description, List<string> referenceTokens, List<int> genData)
      : base(m, genData)
    {
      bool ifc2x3 = m.ExportFlag == Schema.IFC2x3;
      Fields.Add(IfcSchedulingTime.Text(source));
      Fields.Add(IfcSchedulingTime.Text(edition));
      // An edition date of DateTime.MinValue is written as $. Under IFC2x3 a separate IfcDateTime
      // entity is created and referenced; otherwise the date is written inline.
      Fields.Add(editionDate == DateTime.MinValue ? "$" : ifc2x3 ? UtilityIFC.Options.FormatRefValue(IfcDateTime.FromDateTime(m, editionDate, genData).StepId) : IfcDate.FormatDate(editionDate));
      // The name is always quoted, so an empty name gives '' rather than the $ that Text would
      // give.
      Fields.Add("'" + UtilityIFC.Options.Encode(name) + "'");
      if (ifc2x3) return;
      Fields.Add(IfcSchedulingTime.Text(description));
      Fields.Add(IfcSchedulingTime.Text(location));
      // Null and empty tokens are dropped, so A, an empty token and B give ('A','B') after
      // encoding, and no tokens left gives $.
      List<string> tokens = referenceTokens == null ? new List<string>() : referenceTokens.FindAll(t => !string.IsNullOrEmpty(t));
      Fields.Add(tokens.Count == 0 ? "$" : "(" + string.Join(",", tokens.ConvertAll(t => "'" + UtilityIFC.Options.Encode(t) + "'").ToArray()) + ")");
    }
  }

  /// <summary>
  /// IfcRecurrencePattern: RecurrenceType, DayComponent, WeekdayComponent, MonthComponent, Position,
  /// Interval, Occurrences, TimePeriods.
  /// </summary>
  internal partial class IfcRecurrencePattern
  {
    internal IfcRecurrencePattern(STPModelData m, IfcRecurrenceTypeEnum type, List<int> dayComponent, List<int> weekdayComponent, List<int> monthComponent,
      int position, int interval, int occurrences, List<IfcTimePeriod> timePeriods, List<int> genData)
      : base(m, genData)
    {
      Fields.Add("." + type + ".");
      foreach (List<int> l in new List<int>[] { dayComponent, weekdayComponent, monthComponent })
        Fields.Add(l == null || l.Count == 0 ? "$" : "(" + string.Join(",", l.ConvertAll(i => i.ToString()).ToArray()) + ")");
      foreach (int i in new int[] { position, interval, occurrences })
        Fields.Add(i == 0 ? "$" : i.ToString());
      // Null periods are skipped, and the rest are written as references by StepId.
      List<int> ids = timePeriods == null ? new List<int>() : timePeriods.FindAll(t => t != null).ConvertAll(t => t.StepId);
      Fields.Add(ids.Count == 0 ? "$" : UtilityIFC.Options.FormatRefs(ids));
    }
  }
}
