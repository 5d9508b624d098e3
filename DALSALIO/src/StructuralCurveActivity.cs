/*
 * Curve activity entity whose only own field is its curve activity type. Parse splits the record
 * and reads the placed element fields through the activity base before the type. A derived parser
 * can call ParseActivityFields and continue reading from the advanced index.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class StructuralCurveActivity : StructuralActivityBase
{
    public override string KeyWord { get { return ActivityKeyword; } }
    internal static string ActivityKeyword = ResourceStrings.LookupString(17361);

    internal IfcStructuralCurveActivityTypeEnum CurveActivityType = IfcStructuralCurveActivityTypeEnum.NOTDEFINED;

    /// <summary>
    /// Create empty
    /// </summary>
    internal StructuralCurveActivity()
    {
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="source"></param>
    internal StructuralCurveActivity(StructuralCurveActivity source) : base(source)
    {
        CurveActivityType = source.CurveActivityType;
    }
    /// <summary>
    /// Parse
    /// </summary>
    /// <param name="strDef"></param>
    /// <returns></returns>
    internal static StructuralCurveActivity Parse(string strDef)
    {
        StructuralCurveActivity curveAction = new StructuralCurveActivity();
        int index = 0;
        ParseActivityFields(curveAction, UtilityIFC.Options.Split(strDef), ref index);
        return curveAction;
    }
    internal static void ParseActivityFields(StructuralCurveActivity curveAction, List<string> p, ref int index)
    {
        StructuralActivityBase.ParseBaseFields(curveAction, p, ref index);
        // Any $ characters are removed before parsing; Enum.Parse throws when what remains is not
        // a member name.
        curveAction.CurveActivityType = (IfcStructuralCurveActivityTypeEnum)Enum.Parse(typeof(IfcStructuralCurveActivityTypeEnum), p[index++].Replace("$", ""));
    }
}
