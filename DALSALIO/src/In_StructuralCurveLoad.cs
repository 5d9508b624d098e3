/*
 * Curve load entities that are read from and written to STEP records. StructuralCurveLoadItem
 * fixes the activity type to CONST and hands either a linear force record or a point to the curve
 * action base; its parsing defers entirely to the curve action fields. StructuralCurveLoadWithIds
 * extends it with one reference and a list of references, read after the base fields and written
 * after the base data in that same order. Both classes take their keywords from the resource
 * string table.
 */
using System.Collections.Generic;

using DALSALIO.IFC;

/// <summary>
/// Constant load on a curve, taken from a load record or a point
/// </summary>
internal class StructuralCurveLoadItem : IfcStructuralCurveAction
{
    public override string KeyWord { get { return LoadKeyword; } }
    /// <summary>
    /// Resolved from the resource table once, when the class is first used.
    /// </summary>
    internal static string LoadKeyword = ResourceStrings.LookupString(17354);

    internal StructuralCurveLoadItem()
    {
    }

    internal StructuralCurveLoadItem(StructuralCurveLoadItem source) : base(source)
    {
        // The remaining fields are copied by the base constructor; only the projected-or-true
        // length is carried over here.
        ProjectedOrTrueLength = source.ProjectedOrTrueLength;
    }

    /// <summary>
    /// Same arguments as the base constructor, with the activity type fixed to CONST; the point
    /// overload below does the same.
    /// </summary>
    internal StructuralCurveLoadItem(IfcStructuralLoadCase loadCase, IStepObject target, IfcStructuralLoadLinearForce record,
        bool firstFlag, bool secondFlag, List<int> owner)
        : base(loadCase, target, record, firstFlag, secondFlag, IfcStructuralCurveActivityTypeEnum.CONST, owner)
    {
    }

    internal StructuralCurveLoadItem(IfcStructuralLoadCase loadCase, IStepObject target, CartesianPoint point,
        bool firstFlag, bool secondFlag, List<int> owner)
        : base(loadCase, target, point, firstFlag, secondFlag, IfcStructuralCurveActivityTypeEnum.CONST, owner)
    {
    }

    internal static StructuralCurveLoadItem Parse(string strDef)
    {
        StructuralCurveLoadItem load = new StructuralCurveLoadItem();
        int index = 0;
        ParseLoadFields(load, UtilityIFC.Options.Split(strDef), ref index);
        return load;
    }

    internal static void ParseLoadFields(StructuralCurveLoadItem load, List<string> p, ref int index)
    {
        IfcStructuralCurveAction.ParseCurveActionFields(load, p, ref index);
    }
}

/// <summary>
/// Curve load that also refers to an index and a list of load ids
/// </summary>
internal class StructuralCurveLoadWithIds : StructuralCurveLoadItem
{
    public override string KeyWord { get { return LoadIdKeyword; } }
    internal static string LoadIdKeyword = ResourceStrings.LookupString(17380);

    internal int LoadIndex;
    internal List<int> LoadIds = new List<int>();

    internal StructuralCurveLoadWithIds()
    {
    }

    internal StructuralCurveLoadWithIds(StructuralCurveLoadWithIds source) : base(source)
    {
        LoadIndex = source.LoadIndex;
        // The ids go into a new list, so later changes to either object's list leave the other
        // unchanged.
        LoadIds = new List<int>(source.LoadIds.ToArray());
    }

    internal static new StructuralCurveLoadWithIds Parse(string strDef)
    {
        StructuralCurveLoadWithIds load = new StructuralCurveLoadWithIds();
        int index = 0;
        ParseLoadIdFields(load, UtilityIFC.Options.Split(strDef), ref index);
        return load;
    }

    internal static void ParseLoadIdFields(StructuralCurveLoadWithIds load, List<string> p, ref int index)
    {
        StructuralCurveLoadItem.ParseLoadFields(load, p, ref index);
        // The reference and the id list follow the inherited fields, matching the order in which
        // STPData writes them.
        load.LoadIndex = UtilityIFC.Options.ParseRefValue(p[index++]);
        load.LoadIds = UtilityIFC.Options.ParseRefs(p[index++]);
    }

    internal override string STPData()
    {
        // LoadIds must hold at least one id. The first id follows its own leading string; each
        // later id is preceded by the same looked-up string that precedes LoadIndex, and a final
        // looked-up string closes the list.
        string data = base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(LoadIndex)
            + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(LoadIds[0]);
        for (int i = 1; i < LoadIds.Count; i++)
            data = data + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(LoadIds[i]);
        return data + ResourceStrings.LookupString(5920);
    }
}
