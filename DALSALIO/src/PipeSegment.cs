/*
 * Pipe segment instance record built on IfcFlowSegment. Four constructors hand a line, polyline,
 * arc or general curve unchanged to the base together with the type and the distribution system.
 * Parse and STPData carry the predefined type after the flow-segment fields.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino.Geometry;
using Rhino.Display;
using Rhino.DocObjects;

/// <summary>
/// Pipe segment instance record. As with IfcPipeFitting, the predefined type is exchanged only outside
/// IFC2X3.
/// </summary>
internal class IfcPipeSegment : IfcFlowSegment
{
    /// <summary>
    /// Outside IFC2X3 the looked-up alternative keyword is used; otherwise the base keyword is
    /// used.
    /// </summary>
    public override string KeyWord { get { return (mModel.ExportFlag != Schema.IFC2X3) ? altKeyWord : base.KeyWord; } }

    public IfcPipeSegmentTypeEnum PredefinedType { get { return predefinedType; } set { predefinedType = value; } }
    internal IfcPipeSegmentTypeEnum predefinedType = IfcPipeSegmentTypeEnum.NOTDEFINED;
    /// <summary>
    /// Looked-up keyword, shared by all pipe segments.
    /// </summary>
    internal static String altKeyWord = ResourceStrings.LookupString(23071);

    /// <summary>
    /// Parameterless constructor used by Parse before the fields are filled.
    /// </summary>
    internal IfcPipeSegment() { }
    internal IfcPipeSegment(IfcPipeSegment segment) : base(segment)
    { predefinedType = segment.predefinedType; }

    /// <summary>
    /// The line, arc and curve overloads take a cardinal point, but the polyline overload does not.
    /// </summary>
    internal IfcPipeSegment(IfcProduct container, IfcPipeSegmentType segmentType, IfcDistributionSystem system, Line line, IfcCardinalPointReference cardinalPoint, List<int> prevDef) : base(container, segmentType, system, line, cardinalPoint, prevDef)
    { }
    internal IfcPipeSegment(IfcProduct container, IfcPipeSegmentType segmentType, IfcDistributionSystem system, Polyline polyline, List<int> prevDef) : base(container, segmentType, system, polyline, prevDef)
    { }
    internal IfcPipeSegment(IfcProduct container, IfcPipeSegmentType segmentType, IfcDistributionSystem system, Arc arc, IfcCardinalPointReference cardinalPoint, List<int> prevDef) : base(container, segmentType, system, arc, cardinalPoint, prevDef)
    { }
    internal IfcPipeSegment(IfcProduct container, IfcPipeSegmentType segmentType, IfcDistributionSystem system, Curve curve, IfcCardinalPointReference cardinalPoint, List<int> prevDef) : base(container, segmentType, system, curve, cardinalPoint, prevDef)
    { }

    internal static void ParseSegmentFields(IfcPipeSegment segment, List<String> fields, ref int index)
    {
        IfcFlowSegment.ParseSegmentFields(segment, fields, ref index);
        String field;
        // Unlike the fitting parser, this consumes the next field with no bounds check and no
        // schema check, so the record must carry a non-empty trailing field. A leading '.' marks a
        // type name, and its first and last characters are cut before Enum.Parse.
        field = fields[index++];
        if (field[0] == '.')
            segment.predefinedType = (IfcPipeSegmentTypeEnum)Enum.Parse(typeof(IfcPipeSegmentTypeEnum), field.Substring(1, field.Length - 2));
    }
    internal static IfcPipeSegment Parse(String strDef)
    {
        IfcPipeSegment segment = new IfcPipeSegment();
        int iField = 0;

        ParseSegmentFields(segment, UtilityIFC.Helper.Split(strDef), ref iField);

        return segment;
    }
    internal override String STPData()
    { return base.STPData() + ((mModel.ExportFlag != Schema.IFC2X3) ?
        ((predefinedType == IfcPipeSegmentTypeEnum.NOTDEFINED) ? ResourceStrings.LookupString(6051) : ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(8080)) : "");
    }
}
