/*
 * Wraps a reference, by entity index, to a curve segment held in the model, plus the logical flag,
 * name and description inherited from NamedEntityBase. Parsing reads those inherited fields and
 * then one reference token. Serialising appends the formatted index after the base output. The
 * tree view always expands this node and shows the referenced entity as its child.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal class CurveSegmentReference : NamedEntityBase
{
    internal int CurveIndex;

    public override string KeyWord => CurveSegmentKeyword;

    /// <summary>
    /// The cast gives null when the entity at CurveIndex is of another type.
    /// </summary>
    public IfcCurveSegment2D CurveSegment => mModel.Entities[CurveIndex] as IfcCurveSegment2D;

    internal CurveSegmentReference() { }

    internal CurveSegmentReference(CurveSegmentReference a) : base(a)
    {
        CurveIndex = a.CurveIndex;
    }

    /// <summary>
    /// Both the index (the segment's StepId) and the model come from the segment, so the segment
    /// must already belong to a model.
    /// </summary>
    internal CurveSegmentReference(IfcCurveSegment2D a, bool b, string c, string d, List<int> e) : base(a.mModel, b, c, d, e)
    {
        CurveIndex = a.StepId;
    }

    internal static void ReadCurveSegmentFields(CurveSegmentReference a, List<string> b, ref int c)
    {
        NamedEntityBase.ReadLogicalFields(a, b, ref c);
        // The reference is the fourth token, read after the three named-entity tokens.
        a.CurveIndex = UtilityIFC.Options.ParseRefValue(b[c++]);
    }

    internal static CurveSegmentReference Parse(string strDef)
    {
        var parsTemp = new CurveSegmentReference();

        int read = 0;
        ReadCurveSegmentFields(parsTemp, UtilityIFC.Options.Split(strDef), ref read);

        return parsTemp;
    }

    internal override string STPData()
    {
        return base.STPData()
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(CurveIndex);
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // The expand argument is ignored, so the node is always expanded.
        base.RequestRootNode(node, true);
    }

    public override void RequestNodes(TreeViewStrategy treeView = null, TreeNodeBase node = null)
    {
        base.RequestNodes(treeView, node);
        // No guard for zero, unlike the alignment record; the index must exist in mModel.Entities.
        mModel.Entities[CurveIndex].RequestRootNode(node, false);
    }

    internal static string CurveSegmentKeyword = ResourceStrings.LookupString(2582);
}
