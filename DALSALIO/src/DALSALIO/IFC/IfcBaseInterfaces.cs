/*
 * Contracts for IFC entities: IfcInterface gives each an Index, a Name and its owning
 * STPModelData. The select interfaces add inverse relationship lists and, for materials and
 * resources, tree-node requests using DALSALIO.Forms types.
 */
using DALSALIO.Forms;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public interface IfcInterface
    {
        int Index { get; }

        string Name { get; set; }

        STPModelData Model { get; }
    }

    public interface IfcProductSelect : IfcInterface
    {
        List<IfcRelAssignsToProduct> ReferencedBy { get; }

        string GlobalId { get; }

        /// <summary>
        /// Redeclares Model with the same type, hiding the inherited member; one public Model
        /// property in a class satisfies both.
        /// </summary>
        STPModelData Model { get; }
    }

    public interface IfcMaterialSelect : IfcInterface
    {
        IfcRelAssociatesMaterial Associates { get; set; }
        IfcMaterial Material { get; }
        STPModelData Model { get; }

        void RequestRootNode(TreeNodeBase node, bool expand);
        void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node);
    }

    public interface IfcMeasureValue : IfcValue
    {
        double Measure { get; }
    }

    public interface IfcObjectDefinitionSelect : IfcInterface
    {
        List<IfcRelDefinesByProperties> IsDefinedBy { get; }
    }

    public interface IfcResourceObjectSelect : IfcInterface
    {
        List<IfcExternalReferenceRelationship> HasExternalReferences { get; }
        List<IfcResourceConstraintRelationship> HasConstraintRelationships { get; }

        void RequestRootNode(TreeNodeBase node, bool expand);
        void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node);
    }

    public interface IfcProductRepresentationSelect : IfcInterface
    {
        List<IfcShapeAspect> HasShapeAspects { get; }
    }

    /// <summary>
    /// This interface and IfcLibrarySelect do not extend IfcInterface, so they require Index only,
    /// not Name or Model.
    /// </summary>
    public interface IfcLayeredItem
    {
        int Index { get; }

        List<IfcPresentationLayerAssignment> LayerAssignments { get; }
    }

    public interface IfcLibrarySelect
    {
        int Index { get; }
    }
}
