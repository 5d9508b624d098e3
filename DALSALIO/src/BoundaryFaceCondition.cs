/*
 * Keeps the three linear stiffnesses on top of the shared boundary-condition fields, with no
 * angular values. Parse splits the definition and starts at index zero. ReadValues lets the base
 * class consume its fields before taking X, Y and Z in order. STPData writes them back in the same
 * order after the base output.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using System.Collections.Generic;

internal class BoundaryFaceCondition : IfcBoundaryCondition
{
    internal static string EntityKeyword = ResourceStrings.LookupString(16481);

    internal double LinearStiffnessX;

    internal double LinearStiffnessY;

    internal double LinearStiffnessZ;

    public override string KeyWord
    {
        get
        {
            return BoundaryFaceCondition.EntityKeyword;
        }
    }

    internal BoundaryFaceCondition()
    {
    }

    /// <summary>
    /// Copies the three stiffnesses after the base copy of the shared fields.
    /// </summary>
    internal BoundaryFaceCondition(BoundaryFaceCondition other) : base(other)
    {
        this.LinearStiffnessX = other.LinearStiffnessX;
        this.LinearStiffnessY = other.LinearStiffnessY;
        this.LinearStiffnessZ = other.LinearStiffnessZ;
    }

    internal BoundaryFaceCondition(STPModelData model, string name, List<int> ids) : base(model, name, ids)
    {
    }

    internal static BoundaryFaceCondition Parse(string strDef)
    {
        BoundaryFaceCondition condition = new BoundaryFaceCondition();
        int num = 0;
        BoundaryFaceCondition.ReadValues(condition, UtilityIFC.Options.Split(strDef), ref num);
        return condition;
    }

    /// <summary>
    /// Advances the caller's index by three past the base fields. Too few tokens make the List
    /// indexer throw ArgumentOutOfRangeException.
    /// </summary>
    internal static void ReadValues(BoundaryFaceCondition condition, List<string> values, ref int index)
    {
        IfcBoundaryCondition.parseFields(condition, values, ref index);
        condition.LinearStiffnessX = UtilityIFC.Options.ParseReal(values[index++]);
        condition.LinearStiffnessY = UtilityIFC.Options.ParseReal(values[index++]);
        condition.LinearStiffnessZ = UtilityIFC.Options.ParseReal(values[index++]);
    }

    internal override string STPData()
    {
        // Each value is preceded by resource string 5752, matching the order ReadValues expects.
        string[] fields = new string[] { base.STPData(), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.LinearStiffnessX), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.LinearStiffnessY), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.LinearStiffnessZ) };
        return string.Concat(fields);
    }
}
