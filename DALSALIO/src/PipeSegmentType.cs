/*
 * Pipe segment type record that stores a predefined segment type, reads and writes it as the last
 * STEP field after the flow-segment-type fields, and creates IfcPipeSegment instances from a line
 * through CreateSegment.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino.Geometry;
using Rhino.Display;
using Rhino.DocObjects;

internal class IfcPipeSegmentType : IfcFlowSegmentType
{
    public override string KeyWord { get { return typeKeyWord; } }
    internal IfcPipeSegmentTypeEnum PredefinedType { get { return predefinedType; } set { predefinedType = value; } }
    internal IfcPipeSegmentTypeEnum predefinedType = IfcPipeSegmentTypeEnum.NOTDEFINED;
    /// <summary>
    /// Looked-up keyword, shared by all pipe segment types.
    /// </summary>
    internal static String typeKeyWord = ResourceStrings.LookupString(23052);

    internal IfcPipeSegmentType() { }
    internal IfcPipeSegmentType(IfcPipeSegmentType segmentType) : base(segmentType)
    { predefinedType = segmentType.predefinedType; }
    /// <summary>
    /// The base takes the model, name and prevDef, and the predefined type is set after it.
    /// </summary>
    internal IfcPipeSegmentType(STPModelData m, String name, IfcPipeSegmentTypeEnum type, List<int> prevDef) : base(m, name, prevDef)
    { predefinedType = type; }

    internal static void ParseSegmentTypeFields(IfcPipeSegmentType segmentType, List<String> fields, ref int index)
    {
        IfcPipeSegmentType.ParseSegmentTypeBaseFields(segmentType, fields, ref index);
        // Always consumes a field after the base fields. Every occurrence of the token looked up
        // as 8080 is removed before Enum.Parse, which throws for an unknown name.
        segmentType.predefinedType = (IfcPipeSegmentTypeEnum)Enum.Parse(typeof(IfcPipeSegmentTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }
    internal static IfcPipeSegmentType Parse(String strDef)
    {
        IfcPipeSegmentType segmentType = new IfcPipeSegmentType();
        int iField = 0;

        ParseSegmentTypeFields(segmentType, UtilityIFC.Helper.Split(strDef), ref iField);

        return segmentType;
    }
    internal override String STPData()
    {
        // Always appends the type name, including NOTDEFINED, whatever the schema.
        return base.STPData() + ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(8080);
    }

    /// <summary>
    /// Only the line overload is overridden here; it builds a segment of this type along the line,
    /// positioned by the cardinal point.
    /// </summary>
    internal override IfcFlowSegment CreateSegment(IfcProduct container, IfcDistributionSystem system, Line line, IfcCardinalPointReference cardinalPoint, List<int> prevDef)
    {
        return new IfcPipeSegment(container, this, system, line, cardinalPoint, prevDef);
    }
}
