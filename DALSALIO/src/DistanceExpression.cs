/*
 * Stores a length and a list of referenced entity ids. It is written as the base output, then the
 * length, then every id, followed by a closing delimiter. Parse reads the length token and then a
 * single token that holds the whole id list. In the tree view the node is always expanded and each
 * referenced entity is added beneath it.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal class DistanceExpression : STPEntity
{
    internal double Length;
    internal List<int> ReferenceIds = new List<int>();
    public override string KeyWord => DistanceKeyword;

    internal DistanceExpression() { }

    internal DistanceExpression(DistanceExpression a)
    {
        Length = a.Length;
        // The ids are copied into a new list, so later changes to the copy do not reach the
        // source.
        ReferenceIds = new List<int>(a.ReferenceIds.ToArray());
    }

    internal static void ReadDistanceFields(DistanceExpression a, List<string> b, ref int c)
    {
        a.Length = UtilityIFC.Options.ParseReal(b[c++]);
        // All ids come from one token, and the parsed list replaces the one made by the field
        // initializer.
        a.ReferenceIds = UtilityIFC.Options.ParseRefs(b[c++]);
    }

    internal override string STPData()
    {
        // The first id is read without a bounds check, so serialising needs at least one id. Each
        // later id is preceded by the separator; for example, ids {5, 9} give the formatted 5,
        // then the separator and the formatted 9.
        string a = base.STPData()
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Length)
            + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ReferenceIds[0]);

        for (int i = 1; i < ReferenceIds.Count; i++)
            a += ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ReferenceIds[i]);

        return a + ResourceStrings.LookupString(5920);
    }
    internal static DistanceExpression Parse(string strDef)
    {
        var parsTemp = new DistanceExpression();

        int read = 0;
        ReadDistanceFields(parsTemp, UtilityIFC.Options.Split(strDef), ref read);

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
        // Every id must be a key present in mModel.Entities, or the lookup fails.
        for (int i = 0; i < ReferenceIds.Count; i++)
            mModel.Entities[ReferenceIds[i]].RequestRootNode(node, false);
    }

    internal static string DistanceKeyword = ResourceStrings.LookupString(2674);
}
