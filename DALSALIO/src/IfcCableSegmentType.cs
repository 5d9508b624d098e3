/*
 * Cable segment type and cable segment entities. The type stores a predefined enum and can carry a
 * material profile set. The segment is built from a Line, Polyline, Arc or general Curve path that
 * is passed straight to IfcFlowSegment. Parsing reads the base segment fields first and then one
 * enum field; output appends the enum after the base output, and the segment leaves it out under
 * IFC2X3.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class IfcCableSegmentType : IfcFlowSegmentType
{
    public override string KeyWord { get { return CableSegmentTypeKeyWord; } }
    internal IfcCableSegmentTypeEnum PredefinedType {
        get {
            return PredefinedTypeValue;
        }
        set {
            PredefinedTypeValue = value;
        }
    }
    // Attributes
    internal IfcCableSegmentTypeEnum PredefinedTypeValue = IfcCableSegmentTypeEnum.NOTDEFINED;
    internal IfcCableSegmentType()
    : base() {
    }
    internal IfcCableSegmentType(IfcCableSegmentType p)
    : base(p) {
        PredefinedTypeValue = p.PredefinedTypeValue;
    }
    internal IfcCableSegmentType(STPModelData m, string name, IfcCableSegmentTypeEnum predefinedType, List<int> genData)
        : base(m, name, genData) {
        this.PredefinedTypeValue = predefinedType;
    }
    /// <summary>
    /// Chains to the constructor above so the enum is set first, then assigns the profile set as
    /// the material selection.
    /// </summary>
    internal IfcCableSegmentType(STPModelData m, string name, IfcMaterialProfileSet profileSet, IfcCableSegmentTypeEnum predefinedType, List<int> genData)
        : this(m, name, predefinedType, genData) {
        MaterialSelect = profileSet;
    }

    internal static void ReadFields(IfcCableSegmentType ee, List<string> arrFields, ref int ipos) {
        IfcFlowSegmentType.ParseSegmentTypeBaseFields(ee, arrFields, ref ipos);
        // Strips every occurrence of the looked-up string and requires the remainder to be an enum
        // name; otherwise Enum.Parse throws.
        ee.PredefinedTypeValue = (IfcCableSegmentTypeEnum)Enum.Parse(typeof(IfcCableSegmentTypeEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static IfcCableSegmentType Parse(string strDef) {
        IfcCableSegmentType ee = new IfcCableSegmentType();
        int ipos = 0;
        ReadFields(ee, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return ee;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        // The type writes its enum under every schema, wrapped between two looked-up strings.
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
    }

    internal static string CableSegmentTypeKeyWord = ResourceStrings.LookupString(13305);
}//IfcCableSegmentType

internal class IfcCableSegment : IfcFlowSegment
{
    public override string KeyWord {
        get {
            // IFC2X3 falls back to the base keyword; every other schema uses the cable segment
            // keyword.
            if (Model.Schema != Schema.IFC2X3) return CableSegmentKeyWord;
            return base.KeyWord;
        }
    }
    internal IfcCableSegment()
    : base() { }
    internal IfcCableSegment(IfcCableSegment e) : base(e) {
        PredefinedTypeValue = e.PredefinedTypeValue;
    }
    public IfcCableSegmentTypeEnum PredefinedType {
        get {
            return PredefinedTypeValue;
        }
        set {
            PredefinedTypeValue = value;
        }
    }
    internal IfcCableSegmentTypeEnum PredefinedTypeValue = IfcCableSegmentTypeEnum.NOTDEFINED;

    internal IfcCableSegment(IfcProduct container, IfcCableSegmentType type, Line path, IfcCardinalPointReference cp,IfcDistributionSystem distributionSystem, List<int> genData)
        : base(container, type, distributionSystem, path, cp, genData) {
    }
    /// <summary>
    /// The polyline overload takes no cardinal point reference, unlike the Line, Arc and Curve
    /// overloads.
    /// </summary>
    internal IfcCableSegment(IfcProduct container, IfcCableSegmentType type, Polyline path, IfcDistributionSystem distributionSystem, List<int> genData)
        : base(container, type, distributionSystem, path, genData) {
    }
    internal IfcCableSegment(IfcProduct container, IfcCableSegmentType type, Arc path, IfcCardinalPointReference cp, IfcDistributionSystem distributionSystem, List<int> genData)
        : base(container, type, distributionSystem, path, cp, genData) {
    }
    internal IfcCableSegment(IfcProduct container, IfcCableSegmentType type, Curve path, IfcCardinalPointReference cp, IfcDistributionSystem distributionSystem, List<int> genData)
        : base(container, type, distributionSystem, path, cp, genData) {
    }
    internal static void ReadFields(IfcCableSegment e, List<string> arrFields, ref int ipos) {
        IfcFlowSegment.ParseSegmentFields(e, arrFields, ref ipos);
        // One field is always consumed. A value like ".NOTDEFINED." is trimmed of its first and
        // last characters before parsing, while anything else leaves the default. An empty field
        // string makes the [0] index throw.
        if (arrFields[ipos++][0] == '.')
        e.PredefinedTypeValue = (IfcCableSegmentTypeEnum)Enum.Parse(typeof(IfcCableSegmentTypeEnum), arrFields[ipos - 1].Substring(1, arrFields[ipos - 1].Length - 2));

    }

    internal static IfcCableSegment Parse(string strDef) {
        IfcCableSegment e = new IfcCableSegment();
        int ipos = 0;
        ReadFields(e, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return e;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        // There is no placeholder branch here, so NOTDEFINED is written by name like any other
        // value; IFC2X3 adds nothing.
        return base.STPData() + (Model.Schema == Schema.IFC2X3 ? "" : ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080));
    }

    internal static string CableSegmentKeyWord = ResourceStrings.LookupString(13257);
}//IfcCableSegment
