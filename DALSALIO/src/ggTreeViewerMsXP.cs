/*
 * Internal contracts: one lets a provider give a tree view its root node, child nodes and
 * context-menu items, while the others mark IFC objects that expose text, a color, entry lists, a
 * reference, a date or geometry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DALSALIO.BCF;
using DALSALIO.IFC;

using Rhino.Geometry;
using Rhino.Display;

using DALSALIO.Forms;

internal interface ITreeNodeProvider
{
    TreeNodeBase RequestRootNode(TreeNodeBase node, bool expand);
    void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node);
    void QueryContextMenuItems(ContextMenu contextMenu, TreeNodeBase node);
}

internal interface ITextual
{
    String String { get; }
}

internal interface IColorful : DALSALIO.IFC.IfcInterface
{
    System.Drawing.Color Color { get; }
}

internal interface IEntryCollection : DALSALIO.IFC.IfcInterface
{
    List<Entry> Entries { get; }
}

internal interface IReferenceHolder : DALSALIO.IFC.IfcInterface
{
    DualReferenceEntity Reference { get; set; }
}

internal interface IDateStamped : DALSALIO.IFC.IfcInterface
{
    DateTime Date { get; }
}

internal interface IfcGeometricSetSelect : DALSALIO.IFC.IfcInterface
{
    /// <summary>
    /// The flag picks precise or non-precise geometry, and each implementer decides how the two
    /// differ.
    /// </summary>
    GeometryBase getGeom(bool precise);
}
