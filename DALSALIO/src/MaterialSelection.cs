/*
 * Represents a selection of materials stored as entity indices and written as a reference list.
 * TranslateSchema replaces this entity in the model's table with a material constituent set built
 * from the same materials, and that set takes over this entity's index. Associates creates the
 * first material association on first read and keeps returning that one.
 */
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;

internal class MaterialSelection : STPEntity, IfcMaterialSelect, IfcInterface
{
    internal List<int> MaterialIds = new List<int>();
    internal List<IfcRelAssociatesMaterial> Associations = new List<IfcRelAssociatesMaterial>();

    internal MaterialSelection() { }
    /// <summary>
    /// Only the index list is copied; Associations starts empty.
    /// </summary>
    internal MaterialSelection(MaterialSelection m) { this.MaterialIds = new List<int>(m.MaterialIds.ToArray()); }
    internal static MaterialSelection Parse(string strDef) { MaterialSelection m = new MaterialSelection(); int iPos = 0; ParseMaterialIds(m, UtilityIFC.Options.Split(strDef), ref iPos); return m; }
    internal static void ParseMaterialIds(MaterialSelection m, List<string> arrFields, ref int ipos) { m.MaterialIds = UtilityIFC.Options.ParseRefs(arrFields[ipos++]); }
    internal override string STPData()
    {
        // References are written in list order between the LookupString(2240) and
        // LookupString(5920) tokens, separated by LookupString(5752).
        var data = base.STPData() + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(this.MaterialIds[0]);
        for (int i = 1; i < this.MaterialIds.Count; ++i) data = data + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(this.MaterialIds[i]);
        return data + ResourceStrings.LookupString(5920);
    }
    internal override void TranslateSchema(Schema schema)
    {
        var name = "";
        var description = "";
        // Each material becomes a constituent built from its name and the material itself, with
        // empty strings and 0 for the other arguments.
        IfcMaterialConstituentSet constituentSet = new IfcMaterialConstituentSet(name, description, this.Materials.ConvertAll<IfcMaterialConstituent>((IfcMaterial a) => new IfcMaterialConstituent(a.Name, "", a, 0, "")));
        // The constituent set was registered at its own index. That slot is cleared, the set takes
        // this entity's id, and it is placed in this entity's slot. Existing references to this
        // index then resolve to the constituent set.
        this.m.Entities[constituentSet.mid] = null;
        constituentSet.id = this.mid;
        this.m.Entities[this.mid] = constituentSet;
        base.TranslateSchema(schema);
    }

    internal List<IfcMaterial> Materials { get { return MaterialIds.ConvertAll<IfcMaterial>((int a) => m.Entities[a] as IfcMaterial); } }
    public IfcRelAssociatesMaterial Associates
    {
        get
        {
            // The first read with no association creates one for this selection and stores it;
            // later reads return that same first entry.
            if (Associations.Count == 0) {
                var _mat = new List<int>();
                Associations.Add(new IfcRelAssociatesMaterial(this, _mat));
            }
            return Associations[0];
        }
        set
        {
            // The setter appends rather than replaces, so the getter keeps returning the first
            // association.
            Associations.Add(value);
        }
    }
    STPModelData IfcMaterialSelect.Model
    {
        get { return m; }
    }
    public IfcMaterial Material
    {
        get
        {
            // Only the first index is used. The as-cast gives null when that slot is not an
            // IfcMaterial.
            return m.Entities[MaterialIds[0]] as IfcMaterial;
        }
    }
    static internal string MaterialSelectionKeyWord = ResourceStrings.LookupString(10078);
    public override string KeyWord
    {
        get
        {
            return MaterialSelectionKeyWord;
        }
    }

    public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
    {
        // The node is always expanded, whatever value is passed for expand.
        base.RequestRootNode(node, true);
    }
    public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        // Each selected material is added as a child node, in list order.
        foreach (int i in MaterialIds)
        {
            m.Entities[i].RequestRootNode(node, false);
        }
    }
}
