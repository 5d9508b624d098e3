/*
 * Holds a list of entity indices parsed from a single list token. It is written back as an opening
 * delimiter, the indices with separators between them, and a closing delimiter. The tree view
 * always expands it and adds the entity at each index as a child node.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal class ReferenceIndexList : STPEntity
{
    public override string KeyWord => IndexSetKeyword;

    internal List<int> Indices = new List<int>();

    internal ReferenceIndexList() { }

    internal ReferenceIndexList(ReferenceIndexList a)
    {
        // The indices are copied into a new list, so the copy's list is independent of the source.
        Indices = new List<int>(a.Indices.ToArray());
    }

    internal static void ReadIndexFields(ReferenceIndexList a, List<string> b, ref int c)
    {
        a.Indices = UtilityIFC.Options.ParseRefs(b[c++]);
    }

    internal override string STPData()
    {
        string a = base.STPData()
            + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(Indices[0]);

        for (int i = 1; i < Indices.Count; i++)
            a += ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(Indices[i]);

        return a + ResourceStrings.LookupString(5920);
    }

    internal static ReferenceIndexList Parse(string strDef)
    {
        var parsTemp = new ReferenceIndexList();

        int read = 0;
        ReadIndexFields(parsTemp, UtilityIFC.Options.Split(strDef), ref read);

        return parsTemp;
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // The expand argument is ignored, so the node is always expanded.
        base.RequestRootNode(node, true);
    }

    public override void RequestNodes(TreeViewStrategy treeView = null, TreeNodeBase node = null)
    {
        base.RequestNodes(treeView, node);
        // Every index must be present in mModel.Entities or the lookup throws.
        for (int i = 0; i < Indices.Count; i++)
            mModel.Entities[Indices[i]].RequestRootNode(node, false);
    }

    internal static string IndexSetKeyword = ResourceStrings.LookupString(2614);
}
