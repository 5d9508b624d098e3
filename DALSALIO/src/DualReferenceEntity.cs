/*
 * Base for an entity that links two others by id: a primary that can hold a reference back, and a
 * secondary entity. The two ids are parsed and written as two references after the base fields.
 * Both entities are resolved only when needed, through the model's entity table. AttachToPrimary
 * stores this object in the primary's Reference, so the primary id must resolve to an
 * IReferenceHolder by then.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using DALSALIO.IFC;

internal abstract class DualReferenceEntity : STPEntity
{
    private int primaryId, secondaryId;
    /// <summary>
    /// Null when the primary id's entity does not implement IReferenceHolder.
    /// </summary>
    public IReferenceHolder PrimaryEntity => mModel.Entities[primaryId] as IReferenceHolder;
    public IfcEntityBase SecondaryEntity => mModel.Entities[secondaryId] as IfcEntityBase;

    protected DualReferenceEntity()
    {
    }

    protected DualReferenceEntity(DualReferenceEntity o)
    {
        primaryId = o.primaryId;
        secondaryId = o.secondaryId;
    }

    protected DualReferenceEntity(STPModelData f, IReferenceHolder curve, IfcEntityBase pointOnCurve, List<int> secondSetOfModelEntities) : base(f, secondSetOfModelEntities)
    {
        // The primary id comes from Index and the secondary from StepId.
        primaryId = curve.Index;
        secondaryId = pointOnCurve.StepId;
    }

    // methods
    protected static void ParseReferenceFields(DualReferenceEntity o, List<string> strList, ref int p)
    {
        o.primaryId = UtilityIFC.Options.ParseRefValue(strList[p++]);
        o.secondaryId = UtilityIFC.Options.ParseRefValue(strList[p++]);
    }

    internal override string STPData()
    {
        return string.Concat(base.STPData(), ",", UtilityIFC.Options.FormatRefValue(primaryId), ",",
            UtilityIFC.Options.FormatRefValue(secondaryId));
    }

    internal void AttachToPrimary()
    {
        // Throws on null if PrimaryEntity does not resolve.
        PrimaryEntity.Reference = this;
    }

    // tree
    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // Always passes true, so the node can expand to show its two referenced entities.
        base.RequestRootNode(node, true);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        // Both ids must resolve to entities in the model, or these calls fail on null.
        mModel.Entities[primaryId].RequestRootNode(node, false);
        mModel.Entities[secondaryId].RequestRootNode(node, false);
    }
}
