/*
 * Defines the base distribution element and the distribution control element. Constructors build
 * the element through IfcElement from a representation item, a line, an arc or a general curve.
 * Those given a distribution system then join it through the system's first group assignment,
 * which is created if the system has none. Parsing fills an empty instance with the IfcElement
 * fields. Under IFC2x3 the control element also skips one field when reading and writes a trailing
 * $ when exporting.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcDistributionElement: no attributes of its own. A distribution system passed in
  /// takes the new element as a member.
  /// </summary>
  public partial class IfcDistributionElement : IfcElement {
    internal static string DistributionElementKeyWord = "IFCDISTRIBUTIONELEMENT";
    public override string KeyWord { get { return DistributionElementKeyWord; } }

    /// <summary>
    /// True when the model is not written as IFC2x3, so the IFC4 keywords and types apply.
    /// </summary>
    internal bool UseIfc4 { get { return mModel.ExportFlag != Schema.IFC2x3; } }

    internal IfcDistributionElement() : base() { }
    internal IfcDistributionElement(IfcDistributionElement e) : base(e) { }
    internal IfcDistributionElement(IfcProduct container, IfcTypeProduct type, IfcObjectPlacement pl, IfcRepresentationItem rep, List<int> genData)
      : base(container, type, pl, rep, genData) { }
    internal IfcDistributionElement(IfcProduct container, IfcTypeProduct type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData)
      : base(container, type, null, rep, genData) { addToSystem(system, genData); }
    /// <summary>
    /// The cast on null selects the base overload that takes a representation item.
    /// </summary>
    internal IfcDistributionElement(IfcProduct container, IfcTypeProduct type, IfcDistributionSystem system, List<int> genData)
      : base(container, type, (IfcRepresentationItem)null, genData) { addToSystem(system, genData); }
    /// <summary>
    /// The profile's up direction comes from the line's direction: a vertical line from (0,0,0) to
    /// (0,0,5) gets world X, and any other line gets world Z.
    /// </summary>
    internal IfcDistributionElement(IfcProduct container, IfcTypeProduct type, Line l, IfcCardinalPointReference ip, IfcDistributionSystem system, List<int> genData)
      : base(container, type, l, upOf(l.Direction), ip, null, genData) { addToSystem(system, genData); }
    /// <summary>
    /// For an arc, the up direction is the Z axis of the arc's plane, so the run's section follows
    /// the arc's tilt.
    /// </summary>
    internal IfcDistributionElement(IfcProduct container, IfcTypeProduct type, Arc a, IfcCardinalPointReference ip, IfcDistributionSystem system, List<int> genData)
      : base(container, type, a, a.Plane.ZAxis, ip, null, genData) { addToSystem(system, genData); }
    /// <summary>
    /// The run direction is the chord from the curve's start to its end. Because container.Model
    /// supplies the tolerance, container must not be null here.
    /// </summary>
    internal IfcDistributionElement(IfcProduct container, IfcTypeProduct type, Curve c, IfcCardinalPointReference ip, IfcDistributionSystem system, List<int> genData)
      : base(container, type, c, upOf(c.PointAtEnd - c.PointAtStart), ip, null, container.Model.Tolerance, genData) { addToSystem(system, genData); }

    /// <summary>
    /// The profile's up direction for a run: world Z, or world X for a vertical run.
    /// </summary>
    private static Vector3d upOf(Vector3d dir) {
      // IsParallelTo returns 1 or -1 for parallel or opposite vectors, so both (0,0,3) and
      // (0,0,-3) give X, while (1,0,1) gives 0 and so gets Z.
      return dir.IsParallelTo(Vector3d.ZAxis) != 0 ? Vector3d.XAxis : Vector3d.ZAxis;
    }
    private void addToSystem(IfcDistributionSystem system, List<int> genData) {
      // Without a system, the element is left ungrouped.
      if (system == null)
        return;
      // The next step indexes IsGroupedBy[0], so constructing the relation must register it with
      // the system.
      if (system.IsGroupedBy.Count == 0)
        new IfcRelAssignsToGroup(system, genData);
      // The element joins the first group relation, even when the system has several.
      system.IsGroupedBy[0].AddRelatedObject(this);
    }

    internal static IfcDistributionElement Parse(string strDef) {
      IfcDistributionElement e = new IfcDistributionElement();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    /// <summary>
    /// Protected, so derived classes such as the control element can read the IfcElement fields
    /// first and then their own.
    /// </summary>
    protected static void parseFields(IfcDistributionElement e, List<string> arrFields, ref int ipos) {
      IfcElement.parseFields(e, arrFields, ref ipos);
    }
  }

  /// <summary>
  /// ENTITY IfcDistributionControlElement: under IFC2x3 it has ControlElementId, written as $.
  /// ControlElementKeyword is another name of its keyword, and the Read/Parse names are other
  /// names of its field reader.
  /// </summary>
  public partial class IfcDistributionControlElement : IfcDistributionElement {
    internal static string ControlElementKeyWord = "IFCDISTRIBUTIONCONTROLELEMENT";
    internal static string ControlElementKeyword { get { return ControlElementKeyWord; } }
    public override string KeyWord { get { return ControlElementKeyWord; } }

    internal IfcDistributionControlElement() : base() { }
    internal IfcDistributionControlElement(IfcDistributionControlElement e) : base(e) { }
    internal IfcDistributionControlElement(IfcProduct container, IfcTypeProduct type, IfcRepresentationItem rep, IfcDistributionSystem system, List<int> genData)
      : base(container, type, rep, system, genData) { }

    internal static IfcDistributionControlElement Parse(string strDef) {
      IfcDistributionControlElement e = new IfcDistributionControlElement();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    internal static void parseFields(IfcDistributionControlElement e, List<string> arrFields, ref int ipos) {
      IfcDistributionElement.parseFields(e, arrFields, ref ipos);
      // Whether to skip depends on the shared UtilityIFC.ModelData, not on this element's model.
      // It must name the model being read, and when it is null the ControlElementId field is not
      // skipped.
      if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        ipos++;
    }
    /// <summary>
    /// Both this method and the next are other names for parseFields and read exactly the same
    /// fields.
    /// </summary>
    internal static void ReadControlElementFields(IfcDistributionControlElement e, List<string> arrFields, ref int ipos) { parseFields(e, arrFields, ref ipos); }
    internal static void ParseControlElementFields(IfcDistributionControlElement e, List<string> arrFields, ref int ipos) { parseFields(e, arrFields, ref ipos); }
    internal override string STPData() {
      // Writes the IFC2x3 ControlElementId as $, matching the field that parseFields skips. Other
      // schemas write nothing extra.
      return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? ",$" : "");
    }
  }
}
