/*
 * Holds one alignment record that links two referenced entities by index and carries an optional
 * type and a label, and converts it to and from the model's text form. Parse splits a definition
 * into tokens, and ReadAlignmentFields reads them in order after the base product fields, moving a
 * shared cursor forward. STPData writes the fields back in the same order. The tree-view overrides
 * expand the node when either index is set and add the entity at each set index as a child.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal class AlignmentSegment : ProductBase
{
    internal IfcAlignmentTypeEnum AlignmentType;
    internal int FirstNodeIndex;
    internal int SecondNodeIndex;
    public override string KeyWord => AlignmentKeyword;

    internal string Label = ResourceStrings.LookupString(6139);

    internal AlignmentSegment() { }

    internal AlignmentSegment(AlignmentSegment a) : base(a)
    {
        AlignmentType = a.AlignmentType;
        Label = a.Label;
    }

    internal static void ReadAlignmentFields(AlignmentSegment a, List<string> b, ref int c)
    {
        ProductBase.ReadProductFields(a, b, ref c);
        string d;
        // A token equal to the resource string also used as the default Label leaves AlignmentType
        // at its default. Any other token has a marker substring removed before enum parsing, and
        // Enum.Parse throws on a name it does not recognise.
        if ((d = b[c++]) != ResourceStrings.LookupString(6139))
        {
            a.AlignmentType = (IfcAlignmentTypeEnum)Enum.Parse(typeof(IfcAlignmentTypeEnum), d.Replace(ResourceStrings.LookupString(8080), ""));
        }

        // The cursor c is shared across all reads, so the order of these reads must match the
        // order in which STPData writes the fields.
        a.FirstNodeIndex = UtilityIFC.Options.ParseRefValue(b[c++]);
        a.SecondNodeIndex = UtilityIFC.Options.ParseRefValue(b[c++]);
        a.Label = b[c++].Replace(ResourceStrings.LookupString(6137), "");
    }

    internal static AlignmentSegment Parse(string strDef)
    {
        var parsTemp = new AlignmentSegment();

        int read = 0;
        ReadAlignmentFields(parsTemp, UtilityIFC.Options.Split(strDef), ref read);

        return parsTemp;
    }

    internal override string STPData()
    {
        // NOTDEFINED is written as a fixed placeholder rather than by name, and the label is
        // wrapped in delimiters unless it equals the default text.
        return base.STPData()
            + (AlignmentType == IfcAlignmentTypeEnum.NOTDEFINED ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(5656) + AlignmentType.ToString() + ResourceStrings.LookupString(2932))
            + UtilityIFC.Options.FormatRefValue(FirstNodeIndex)
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(SecondNodeIndex)
            + ResourceStrings.LookupString(5752) + (Label == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6139) : ResourceStrings.LookupString(6137) + Label + ResourceStrings.LookupString(6137));
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // Expansion is forced whenever either index is positive, so a segment that has references
        // always shows its children.
        base.RequestRootNode(node, expand || FirstNodeIndex > 0 || SecondNodeIndex > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView = null, TreeNodeBase node = null)
    {
        base.RequestNodes(treeView, node);
        // An index of zero or below counts as unset and is skipped.
        if (FirstNodeIndex > 0)
            mModel.Entities[FirstNodeIndex].RequestRootNode(node, false);

        if (SecondNodeIndex > 0)
            mModel.Entities[SecondNodeIndex].RequestRootNode(node, false);
    }

    internal static string AlignmentKeyword = ResourceStrings.LookupString(2631);
}
