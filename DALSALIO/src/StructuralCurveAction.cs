/*
 * A curve load action adds a projected-or-true-length flag and an activity type after the load
 * item fields. The activity type is read and written only when the schema is not IFC2x3.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

internal class IfcStructuralCurveAction : StructuralLoadItem
{
    public override string KeyWord { get { return KeyWordText5; } }

    /// <summary>
    /// The defaults stay in place when a field is absent or unset.
    /// </summary>
    internal IfcProjectedOrTrueLengthEnum ProjectedOrTrueLength = IfcProjectedOrTrueLengthEnum.TRUE_LENGTH;
    internal IfcStructuralCurveActivityTypeEnum ActivityType = IfcStructuralCurveActivityTypeEnum.NOTDEFINED;

    internal IfcStructuralCurveAction() { }

    internal IfcStructuralCurveAction(IfcStructuralCurveAction orig)
        : base(orig)
    {
        ProjectedOrTrueLength = orig.ProjectedOrTrueLength;
        ActivityType = orig.ActivityType;
    }

    internal IfcStructuralCurveAction(IfcStructuralLoadCase lc, IStepObject SAppliedLoad, NamedStpEntity ge,
            bool isConstVector, bool isloadTLength, IfcStructuralCurveActivityTypeEnum pt,List<int> actIds) : base(lc,  SAppliedLoad,  ge,
           isConstVector, actIds)
    {
        // True selects TRUE_LENGTH, and false selects PROJECTED_LENGTH.
        ProjectedOrTrueLength = isloadTLength ? IfcProjectedOrTrueLengthEnum.TRUE_LENGTH : IfcProjectedOrTrueLengthEnum.PROJECTED_LENGTH;
        ActivityType = pt;
    }

    internal static IfcStructuralCurveAction Parse(string strDef)
    {
        IfcStructuralCurveAction pt = new IfcStructuralCurveAction();
        int pos = 0;
        ParseCurveActionFields(pt, UtilityIFC.Options.parseLstFields(strDef), ref pos);
        return pt;
    }

    internal static void ParseCurveActionFields(IfcStructuralCurveAction pt, List<string> arrFields, ref int ipos)
    {

        StructuralLoadItem.ReadValues(pt, arrFields, ref ipos);
        string field = arrFields[ipos++];
        // A field without a leading dot, such as $, keeps the TRUE_LENGTH default.
        if (field.StartsWith("."))
            pt.ProjectedOrTrueLength = (IfcProjectedOrTrueLengthEnum)System.Enum.Parse(typeof(IfcProjectedOrTrueLengthEnum), field.Replace(".", ""));
        // Parsing checks UtilityIFC.ModelData.Schema, while writing checks ifcProject.Schema.
        if (UtilityIFC.ModelData.Schema == UtilityIFC.Schemas.IFC2x3) return ;
        pt.ActivityType = (IfcStructuralCurveActivityTypeEnum)System.Enum.Parse(typeof(IfcStructuralCurveActivityTypeEnum), arrFields[ipos++].Replace(".", ""));
    }

    internal override string STPData()
    {
        // With IFC2x3 this appends ,.TRUE_LENGTH.; with other schemas it appends
        // ,.TRUE_LENGTH.,.NOTDEFINED. when both defaults are in place.
        return base.STPData() + ",." + ProjectedOrTrueLength.ToString() +
            (ifcProject.Schema == UtilityIFC.Schemas.IFC2x3 ? "." : (".,." + ActivityType.ToString() + "."));
    }

    internal static string KeyWordText5 = ResourceStrings.LookupString(16568);
}
