/*
 * Base for products placed relative to a source entity. It keeps the source's step id rather than
 * a reference and resolves that id through the model's entity list on each access. It also records
 * whether coordinates are global or local, and links itself to an assigned item through a
 * StructuralAssignment. The building constructor adds the new element to the given group.
 * ReadValues and STPData handle the source id and coordinate choice in the same order, and the
 * tree methods show the source and placement as child nodes.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;

internal abstract class PlacedElement : IfcProduct
{
    private int sourceItemIndex;

    private IfcGlobalOrLocalEnum globalOrLocal;

    private StructuralAssignment localPlacement;

    internal NamedStpEntity SourceItem
    {
        get
        {
            // Yields null when the entity at that id is not a NamedStpEntity.
            return mModel.Entities[this.sourceItemIndex] as NamedStpEntity;
        }
    }

    internal IfcGlobalOrLocalEnum GlobalOrLocal
    {
        get
        {
            return this.globalOrLocal;
        }
    }

    internal StructuralAssignment LocalPlacement
    {
        get
        {
            return this.localPlacement;
        }
        set
        {
            this.localPlacement = value;
        }
    }

    protected PlacedElement()
    {
    }

    /// <summary>
    /// Copies the source id and coordinate choice but not LocalPlacement, so the copy starts with
    /// none.
    /// </summary>
    protected PlacedElement(PlacedElement other) : base(other)
    {
        this.sourceItemIndex = other.sourceItemIndex;
        this.globalOrLocal = other.globalOrLocal;
    }

    protected PlacedElement(STPModelData model, IStepObject assignedItem, NamedStpEntity item, bool global, IfcRelAssignsToGroup group, List<int> ids) : base(model, ids)
    {
        this.localPlacement = new StructuralAssignment(assignedItem, this, ids);
        this.sourceItemIndex = item.StepId;
        this.globalOrLocal = (global ? IfcGlobalOrLocalEnum.GLOBAL_COORDS : IfcGlobalOrLocalEnum.LOCAL_COORDS);
        group.AddRelatedObject(this);
    }

    protected static void ReadValues(PlacedElement element, List<string> values, ref int index)
    {
        IfcProduct.parseFields(element, values, ref index);
        element.sourceItemIndex = UtilityIFC.Options.ParseRefValue(values[index++]);
        // Every occurrence of resource string 8080 is removed before Enum.Parse, which throws
        // ArgumentException on an unknown name. STPData writes the enum between strings 5656 and
        // 8080, so removing 8080 here undoes that wrapping.
        element.globalOrLocal = (IfcGlobalOrLocalEnum)Enum.Parse(typeof(IfcGlobalOrLocalEnum), values[index++].Replace(ResourceStrings.LookupString(8080), ""));
    }

    internal override string STPData()
    {
        string[] fields = new string[] { base.STPData(), ResourceStrings.LookupString(5752), UtilityIFC.Options.FormatRefValue(this.sourceItemIndex), ResourceStrings.LookupString(5656), this.globalOrLocal.ToString(), ResourceStrings.LookupString(8080) };
        return string.Concat(fields);
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // Always expands, whatever flag the caller passes.
        base.RequestRootNode(node, true);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        // The source entity and the placement's target are added unexpanded under this node.
        mModel.Entities[this.sourceItemIndex].RequestRootNode(node, false);
        if (this.localPlacement != null)
        {
            mModel.Entities[this.localPlacement.RelatingItem.Index].RequestRootNode(node, false);
        }
    }
}
