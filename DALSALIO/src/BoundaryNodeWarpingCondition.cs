/*
 * Extends a node boundary condition with one warping restraint. ReadValues lets the node base
 * consume its translation and rotation fields, then parses the next token as a SimpleValue.
 * STPData appends that value after the base output, so the warping field comes last both when
 * reading and when writing.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using System.Collections.Generic;

internal class BoundaryNodeWarpingCondition : IfcBoundaryNodeCondition
{
    internal static string EntityKeyword8 = ResourceStrings.LookupString(16435);

    internal SimpleValue WarpingRestraint;

    public override string KeyWord
    {
        get
        {
            return BoundaryNodeWarpingCondition.EntityKeyword8;
        }
    }

    internal BoundaryNodeWarpingCondition()
    {
    }

    internal BoundaryNodeWarpingCondition(BoundaryNodeWarpingCondition other) : base(other)
    {
        this.WarpingRestraint = other.WarpingRestraint;
    }

    /// <summary>
    /// Passes the three translation and three rotation values to the base and keeps the warping
    /// value as given.
    /// </summary>
    internal BoundaryNodeWarpingCondition(STPModelData model, string name, IfcLinearStiffOrF translationX, IfcLinearStiffOrF translationY, IfcLinearStiffOrF translationZ, IfcRotationalStiffOrF rotationX, IfcRotationalStiffOrF rotationY, IfcRotationalStiffOrF rotationZ, SimpleValue warping, List<int> ids) : base(model, name, translationX, translationY, translationZ, rotationX, rotationY, rotationZ, ids)
    {
        this.WarpingRestraint = warping;
    }

    internal static BoundaryNodeWarpingCondition Parse(string strDef)
    {
        BoundaryNodeWarpingCondition condition = new BoundaryNodeWarpingCondition();
        int num = 0;
        BoundaryNodeWarpingCondition.ReadValues(condition, UtilityIFC.Options.Split(strDef), ref num);
        return condition;
    }

    internal static void ReadValues(BoundaryNodeWarpingCondition condition, List<string> values, ref int index)
    {
        // Base reading must come first so that index points at the warping token afterwards.
        IfcBoundaryNodeCondition.ReadValues(condition, values, ref index);
        condition.WarpingRestraint = SimpleValue.Parse(values[index++]);
    }

    internal override string STPData()
    {
        string str = string.Concat(base.STPData(), ResourceStrings.LookupString(5752));
        // WarpingRestraint must be set before export. An instance built by the default constructor
        // and never read leaves it null, and ToString then throws NullReferenceException.
        string str1 = this.WarpingRestraint.ToString();
        return string.Concat(str, str1);
    }
}
