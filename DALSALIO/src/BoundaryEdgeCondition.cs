/*
 * Holds six stiffness values, three linear and three angular, on top of the shared
 * boundary-condition fields, and moves them between a split record and STEP text. Parse splits a
 * definition, starts the cursor at zero and hands it to ReadValues. ReadValues lets the base class
 * consume its fields first, then takes the six values in X, Y, Z order, linear before angular.
 * STPData writes them back in that same order after the base output, so reading and writing must
 * stay aligned.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using System.Collections.Generic;

internal class BoundaryEdgeCondition : IfcBoundaryCondition
{
    /// <summary>
    /// Set once when the type is first used, and returned by KeyWord for every instance.
    /// </summary>
    internal static string EntityKeyword = ResourceStrings.LookupString(16454);

    internal double LinearStiffnessX;

    internal double LinearStiffnessY;

    internal double LinearStiffnessZ;

    internal double AngularStiffnessX;

    internal double AngularStiffnessY;

    internal double AngularStiffnessZ;

    public override string KeyWord
    {
        get
        {
            return BoundaryEdgeCondition.EntityKeyword;
        }
    }

    internal BoundaryEdgeCondition()
    {
    }

    /// <summary>
    /// The base constructor copies the shared fields, then all six stiffnesses are copied here.
    /// </summary>
    internal BoundaryEdgeCondition(BoundaryEdgeCondition other) : base(other)
    {
        this.LinearStiffnessX = other.LinearStiffnessX;
        this.LinearStiffnessY = other.LinearStiffnessY;
        this.LinearStiffnessZ = other.LinearStiffnessZ;
        this.AngularStiffnessX = other.AngularStiffnessX;
        this.AngularStiffnessY = other.AngularStiffnessY;
        this.AngularStiffnessZ = other.AngularStiffnessZ;
    }

    internal BoundaryEdgeCondition(STPModelData model, string name, List<int> ids) : base(model, name, ids)
    {
    }

    internal static BoundaryEdgeCondition Parse(string strDef)
    {
        BoundaryEdgeCondition condition = new BoundaryEdgeCondition();
        int num = 0;
        BoundaryEdgeCondition.ReadValues(condition, UtilityIFC.Options.Split(strDef), ref num);
        return condition;
    }

    /// <summary>
    /// index is shared with the caller and ends just past the sixth stiffness, so a subclass can
    /// keep reading from it. Too few tokens make the List indexer throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static void ReadValues(BoundaryEdgeCondition condition, List<string> values, ref int index)
    {
        IfcBoundaryCondition.parseFields(condition, values, ref index);
        condition.LinearStiffnessX = UtilityIFC.Options.ParseReal(values[index++]);
        condition.LinearStiffnessY = UtilityIFC.Options.ParseReal(values[index++]);
        condition.LinearStiffnessZ = UtilityIFC.Options.ParseReal(values[index++]);
        condition.AngularStiffnessX = UtilityIFC.Options.ParseReal(values[index++]);
        condition.AngularStiffnessY = UtilityIFC.Options.ParseReal(values[index++]);
        condition.AngularStiffnessZ = UtilityIFC.Options.ParseReal(values[index++]);
    }

    internal override string STPData()
    {
        // Resource string 5752 goes before each value, giving the base output followed by six
        // prefixed numbers in the order ReadValues expects.
        string[] fields = new string[] { base.STPData(), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.LinearStiffnessX), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.LinearStiffnessY), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.LinearStiffnessZ), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.AngularStiffnessX), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.AngularStiffnessY), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatDouble(this.AngularStiffnessZ) };
        return string.Concat(fields);
    }
}
