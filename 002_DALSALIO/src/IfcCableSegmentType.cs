using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using Rhino.Geometry;

internal class CableSegmentType : CableCarrierSegmentTypeBase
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
    internal CableSegmentType()
    : base() {
    }
    internal CableSegmentType(CableSegmentType p)
    : base(p) {
        PredefinedTypeValue = p.PredefinedTypeValue;
    }
    internal CableSegmentType(STPModelData m, string name, IfcCableSegmentTypeEnum predefinedType, List<int> genData)
        : base(m, name, genData) {
        this.PredefinedTypeValue = predefinedType;
    }
    /// <summary>
    /// Chains to the constructor without a profile set, then sets MaterialSelect, so the predefined
    /// type is already assigned when the material is attached.
    /// </summary>
    internal CableSegmentType(STPModelData m, string name, IfcMaterialProfileSet profileSet, IfcCableSegmentTypeEnum predefinedType, List<int> genData)
        : this(m, name, predefinedType, genData) {
        MaterialSelect = profileSet;
    }

    internal static void ReadFields(CableSegmentType ee, List<string> arrFields, ref int ipos) {
        CableCarrierSegmentTypeBase.ParseSegmentTypeBaseFields(ee, arrFields, ref ipos);
        // Enum.Parse throws on an empty or unknown name, so a type record with an unset predefined
        // field cannot be read.
        ee.PredefinedTypeValue = (IfcCableSegmentTypeEnum)Enum.Parse(typeof(IfcCableSegmentTypeEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal static CableSegmentType Parse(string strDef) {
        CableSegmentType ee = new CableSegmentType();
        int ipos = 0;
        ReadFields(ee, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return ee;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
    }

    internal static string CableSegmentTypeKeyWord = ResourceStrings.LookupString(13305);
}//CableSegmentType

internal class CableSegment : CableCarrierSegment
{
    public override string KeyWord {
        get {
            // This keyword is used for every schema except IFC2X3, which falls back to the base
            // keyword.
            if (Model.Schema != Schema.IFC2X3) return CableSegmentKeyWord;
            return base.KeyWord;
        }
    }
    internal CableSegment()
    : base() { }
    internal CableSegment(CableSegment e) : base(e) {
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

    internal CableSegment(IfcProduct ry, CableSegmentType st, Line sp, IfcCardinalPointReference cp,IfcDistributionSystem distributionSystem, List<int> genData)
        : base(ry, st, distributionSystem, sp, cp, genData) {
    }
    internal CableSegment(IfcProduct ry, CableSegmentType st, Polyline sp, IfcDistributionSystem distributionSystem, List<int> genData)
        : base(ry, st, distributionSystem, sp, genData) {
    }
    internal CableSegment(IfcProduct ry, CableSegmentType st, Arc sp, IfcCardinalPointReference cp, IfcDistributionSystem distributionSystem, List<int> genData)
        : base(ry, st, distributionSystem, sp, cp, genData) {
    }
    internal CableSegment(IfcProduct ry, CableSegmentType st, Curve sp, IfcCardinalPointReference cp, IfcDistributionSystem distributionSystem, List<int> genData)
        : base(ry, st, distributionSystem, sp, cp, genData) {
    }
    /// <summary>
    /// The segment fields must be consumed before the enum field. The value is taken only when the
    /// field starts with '.', with the first and last characters stripped; otherwise it stays
    /// NOTDEFINED.
    /// </summary>
    internal static void ReadFields(CableSegment e, List<string> arrFields, ref int ipos) {
        CableCarrierSegment.ParseSegmentFields(e, arrFields, ref ipos);
        if (arrFields[ipos++][0] == '.')
        e.PredefinedTypeValue = (IfcCableSegmentTypeEnum)Enum.Parse(typeof(IfcCableSegmentTypeEnum), arrFields[ipos - 1].Substring(1, arrFields[ipos - 1].Length - 2));

    }

    internal static CableSegment Parse(string strDef) {
        CableSegment e = new CableSegment();
        int ipos = 0;
        ReadFields(e, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return e;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        // Unlike CableFitting, NOTDEFINED is written by name here, not with the unset lookup
        // string. Under IFC2X3 the field is left out entirely.
        return base.STPData() + (Model.Schema == Schema.IFC2X3 ? "" : ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080));
    }

    internal static string CableSegmentKeyWord = ResourceStrings.LookupString(13257);
}//CableSegment
