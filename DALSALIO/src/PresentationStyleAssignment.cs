/*
 * An assignment that groups presentation styles by their entity indices and writes them as one
 * record under its own keyword. StyleIndices is the shared state: the constructors fill it from
 * style objects, ParseFields replaces it from the file's reference list, STPData writes it, and
 * ResolvedStyles maps it back to entities on demand. setAtts passes the Rhino attributes to each
 * resolved surface style, and the tree-node methods list each referenced style under this node.
 */
using System.Collections.Generic;
using System.Linq;

using DALSALIO.Forms;
using DALSALIO.IFC;

using Rhino.DocObjects;
using Rhino;

/// <summary>
/// add on for ARCHICAD
/// </summary>
internal class PresentationStyleAssignment:STPEntity,IfcStyleAssignmentSelect,IfcInterface
{
    #region stp stuff 
    public override string KeyWord { get { return KeyWordText; } }

    internal static string KeyWordText = "SURFACE";

    
    #endregion

    #region constructors
    internal PresentationStyleAssignment():base() { }
    /// <summary>
    /// Copies the index list into a new list, so later changes to one list do not affect the other.
    /// StyledItemList starts empty on the copy.
    /// </summary>
    internal PresentationStyleAssignment(PresentationStyleAssignment surface) 
    {
        this.StyleIndices = new List<int>(surface.StyleIndices.ToArray());
    }
    internal PresentationStyleAssignment(STPModelData m, IfcPresentationStyle g, List<int> genData):base(m,genData)
    {
        StyleIndices.Add(g.Index);
    }
    /// <summary>
    /// Indices follow the order of gs, so an empty gs leaves StyleIndices empty.
    /// </summary>
    internal PresentationStyleAssignment(STPModelData m, List<IfcPresentationStyle> gs, List<int> genData):base(m,genData)
    {
        StyleIndices = gs.ConvertAll<int>(delegate(IfcPresentationStyle i) { return i.Index; });
    }

    internal static new PresentationStyleAssignment Parse(string strDef)
    {
        PresentationStyleAssignment instance = new PresentationStyleAssignment();
        int parsePosition = 0;
        ParseFields(instance, UtilityIFC.Options.SplitLineFields(strDef), ref parsePosition);
        return instance;
    }

    /// <summary>
    /// Reads only the reference list, and no base fields are parsed before it.
    /// </summary>
    internal static void ParseFields(PresentationStyleAssignment surface, List<string> arrFields, ref int ipos) 
    {
        surface.StyleIndices = UtilityIFC.Options.Parse_List_Of_Integers(arrFields[ipos++]);
    }

    /// <summary>
    /// Returns an empty string when Model.ForIFC is set. Otherwise the references follow the base
    /// fields, separated by commas. StyleIndices[0] is read unconditionally, so an empty list
    /// throws.
    /// </summary>
    internal override string STPData()
    {
        if (!this.Model.ForIFC)
        {
            string cvs = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.Format_Ref(this.StyleIndices[0]);
            for (int i = 1; i < this.StyleIndices.Count; i++)
            {
                cvs += "," + UtilityIFC.Options.Format_Ref(this.StyleIndices[i]);
            }
            return cvs + ResourceStrings.LookupString(5920);
        }
        return "";
    }
    #endregion

    #region properties
    internal List<int> StyleIndices = new List<int>();

    /// <summary>
    /// Rebuilt on every read, and any entity that is not an IStepSerializable2 becomes null.
    /// </summary>
    internal List<IStepSerializable2> ResolvedStyles { get { return this.StyleIndices.ConvertAll<IStepSerializable2>(SelectStyle); } }

    internal List<IfcStyledItem> StyledItemList = new List<IfcStyledItem>();

    public List<IfcStyledItem> StyledItems { get { return StyledItemList; } }

    private IStepSerializable2 SelectStyle(int x) { return Model.Entities[x] as IStepSerializable2; }

    #endregion

    #region methods

    /// <summary>
    /// The copy gets id 0 instead of the source's id.
    /// </summary>
    public IfcStyleAssignmentSelect Duplicate()
    {
        return new PresentationStyleAssignment(this){id=0};
    }

    #endregion

    #region custom

    public virtual void setAtts(ObjectAttributes atts)
    {
        // foreach casts each resolved style to IfcPresentationStyle, so an entry of another type
        // throws an InvalidCastException. Null entries pass the cast and are then skipped by the
        // as-test. Only surface styles apply attributes, and they do so in index order.
        foreach (IfcPresentationStyle ps in this.ResolvedStyles)
        {
            IfcSurfaceStyle iss = ps as IfcSurfaceStyle;
            if (iss != null)
            {
                iss.setAtts(atts);
            }
        }
        return;
    }

    #endregion

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        base.RequestRootNode(node, true);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        // Each referenced style is added as an unexpanded child node.
        foreach (int ii in this.StyleIndices)
        {
            var att = (Model.Entities[ii]);
            att.RequestRootNode(node, false);
        }
    }
}
