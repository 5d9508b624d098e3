using System.Collections.Generic;

using DALSALIO.IFC;

/// <summary>
/// Structural curve member of the import format
/// </summary>
internal class StructuralCurveMemberEntity : IfcStructuralCurveMember
{
    public override string KeyWord { get { return TypeKeyword; } }
    internal static string TypeKeyword = "INFRAMEMBER";

    internal StructuralCurveMemberEntity() { }

    /// <summary>
    /// Copies through the curve member copy constructor, which carries the curve type and the
    /// direction index.
    /// </summary>
    internal StructuralCurveMemberEntity(StructuralCurveMemberEntity source) : base(source) { }

    /// <summary>
    /// Parse
    /// </summary>
    /// <param name="strDef"></param>
    /// <returns></returns>
    internal static new StructuralCurveMemberEntity Parse(string strDef)
    {
        StructuralCurveMemberEntity member = new StructuralCurveMemberEntity();
        int index = 0;
        ParseTypedFields(member, UtilityIFC.Options.Split(strDef), ref index);
        return member;
    }

    /// <summary>
    /// The import record has the same field layout as the curve member, so parsing is passed
    /// straight through.
    /// </summary>
    internal static void ParseTypedFields(StructuralCurveMemberEntity member, List<string> p, ref int index)
    {
        IfcStructuralCurveMember.ParseCurveFields(member, p, ref index);
        return;
    }
}
