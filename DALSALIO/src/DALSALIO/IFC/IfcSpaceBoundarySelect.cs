/*
 * Select-type interface for objects bounded by space-boundary relations; besides those relations
 * and the owning model, it lets tree views request its nodes.
 */
namespace DALSALIO.IFC
{
  using DALSALIO.Forms;
  using System.Collections.Generic;
  /// <summary>
  /// Select type
  /// </summary>
  public interface IfcSpaceBoundarySelect : IfcInterface {
    List<IfcRelSpaceBoundary> BoundedBy { get; }
    STPModelData Model { get; }
    void RequestRootNode(TreeNodeBase node, bool expand);
    void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node);
  }
}
