/*
 * Writes, parses and imports a set of geometry items referenced by id. ParseFields and STPData
 * share one layout: base fields, then the reference list. Both AddRhino overloads hand each item
 * to its point, curve or surface importer and gather the created objects into one uniquely named
 * group. The tree view lists the items as children.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
/// <summary>
/// Set of geometry items held by their model index; the items are looked up only when used, so each
/// id must already be registered in mModel.Entities before ItemList, AddRhino or the tree view run.
/// </summary>
internal class IfcGeometricSet : DALSALIO.IFC.IfcGeometricRepresentationItem
{
    static internal string KeywordName = ResourceStrings.LookupString(15309);
    override public string KeyWord { get { return KeywordName; } }

    /// <summary>
    /// Model indices of the items, in file order; the only state this class adds to its base.
    /// </summary>
    List<int> itemIds = new List<int>();

    /// <summary>
    /// Items that are not IfcGeometricSetSelect become null entries here, so the list keeps the same
    /// count and order as itemIds.
    /// </summary>
    internal List<IfcGeometricSetSelect> ItemList { get { return itemIds.ConvertAll((int a) => mModel.Entities[a] as IfcGeometricSetSelect); } }
    internal List<IfcGeometricSetSelect> Elements { get { return ItemList; } }

    internal IfcGeometricSet() : base() { }
    /// <summary>
    /// Copies the id list, so the two sets can change independently.
    /// </summary>
    internal IfcGeometricSet(IfcGeometricSet a) : base(a) { itemIds = new List<int>(a.itemIds.ToArray()); }

    internal IfcGeometricSet(DALSALIO.IFC.STPModelData model, List<IfcGeometricSetSelect> items, List<int> ids)
        : base(model, ids)
    {
        // Only each item's Index is kept, not the item object.
        itemIds = items.ConvertAll((IfcGeometricSetSelect a) => a.Index); }

    internal override string STPData()
    {
        // An empty set produces an empty string, with no base data either.
        if (itemIds.Count == 0) { return ""; }
        // Items are written as formatted references joined by a separator, between opening and
        // closing strings.
        string result = base.STPData() + ResourceStrings.LookupString(2240) + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(itemIds[0]);
        for (int i = 1; i < itemIds.Count; ++i) { result += ResourceStrings.LookupString(5752) + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(itemIds[i]); }
        return result + ResourceStrings.LookupString(5920);
    }

    internal static void ParseFields(IfcGeometricSet a, List<string> fields, ref int pos)
    {
        DALSALIO.IFC.IfcGeometricRepresentationItem.parseFields(a, fields, ref pos);
        // The whole item list comes from a single field.
        a.itemIds = DALSALIO.IFC.UtilityIFC.Options.ParseRefs(fields[pos++]);
    }
    internal static IfcGeometricSet Parse(string strDef) { IfcGeometricSet res = new IfcGeometricSet(); int pos = 0; ParseFields(res, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos); return res; }

    /// <summary>
    /// Produces one geometry per item, in order; the flag is passed through to each item's getGeom.
    /// </summary>
    public List<GeometryBase> GetGeometries(bool a) { return ItemList.ConvertAll((IfcGeometricSetSelect b) => b.getGeom(a)); }

    override internal List<System.Guid> AddRhino(DALSALIO.IFC.IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
    {
        List<System.Guid> res = new List<System.Guid>();
        // Items are tested as points first, then curves, then surfaces, and the first match
        // imports the item. An item of any other kind prints a message and adds nothing.
        for (int i = 0; i < itemIds.Count; ++i)
        {
            var iG = mModel.Entities[itemIds[i]];
            DALSALIO.IFC.IfcPoint ifcPoint = iG as DALSALIO.IFC.IfcPoint;
            if (ifcPoint != null) { res.AddRange(ifcPoint.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount)); continue; }
            DALSALIO.IFC.IfcCurve ifcCurve = iG as DALSALIO.IFC.IfcCurve;
            if (ifcCurve != null) { res.AddRange(ifcCurve.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount)); continue; }
            DALSALIO.IFC.IfcSurface ifcSurface = iG as DALSALIO.IFC.IfcSurface;
            if (ifcSurface != null) { res.AddRange(ifcSurface.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount)); continue; }
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(15137) + iG.ToString() + ResourceStrings.LookupString(6385) + ToString()); }
        // The current layer is saved, switched to the attributes' layer while the group is added,
        // then restored.
        int clIdx = Rhino.RhinoDoc.ActiveDoc.Layers.CurrentLayerIndex;
        Rhino.RhinoDoc.ActiveDoc.Layers.SetCurrentLayerIndex(atts.LayerIndex, true);
        string groupName = atts.Name;
        // If a group already has the attributes' name, suffixes 1, 2 and so on are tried after a
        // separator until a free name is found. For example, if the name and the name with suffix
        // 1 both exist, suffix 2 is used.
        int nbStart = Rhino.RhinoDoc.ActiveDoc.Groups.Find(groupName, true);
        if (nbStart >= 0)
        {
            int nbIdx = 1; for (; Rhino.RhinoDoc.ActiveDoc.Groups.Find(groupName + ResourceStrings.LookupString(6385) + nbIdx, true) >= 0; nbIdx++)
            { }
            groupName = groupName + ResourceStrings.LookupString(6385) + nbIdx; }
        // All objects created for this set, from every item, go into one group.
        Rhino.RhinoDoc.ActiveDoc.Groups.Add(groupName, res);
        Rhino.RhinoDoc.ActiveDoc.Layers.SetCurrentLayerIndex(clIdx, true);
        return res; }
    /// <summary>
    /// Same flow as the overload above, with the voids passed on to each item's importer.
    /// </summary>
    override internal List<System.Guid> AddRhino(DALSALIO.IFC.IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<DALSALIO.IFC.IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
    {
        List<System.Guid> res = new List<System.Guid>();
        for (int i = 0; i < itemIds.Count; ++i)
        {
            var iG = mModel.Entities[itemIds[i]];
            DALSALIO.IFC.IfcPoint ifcPoint = iG as DALSALIO.IFC.IfcPoint;
            if (ifcPoint != null) { res.AddRange(ifcPoint.AddRhino(product, scale, tr, atts, voids, forcedLayer, ref errorCount)); continue; }
            DALSALIO.IFC.IfcCurve ifcCurve = iG as DALSALIO.IFC.IfcCurve;
            if (ifcCurve != null) { res.AddRange(ifcCurve.AddRhino(product, scale, tr, atts, voids, forcedLayer, ref errorCount)); continue; }
            DALSALIO.IFC.IfcSurface ifcSurface = iG as DALSALIO.IFC.IfcSurface;
            if (ifcSurface != null) { res.AddRange(ifcSurface.AddRhino(product, scale, tr, atts, voids, forcedLayer, ref errorCount)); continue; }
            DALSALIO.ggBasic.printMessage(ResourceStrings.LookupString(15137) + iG.ToString() + ResourceStrings.LookupString(6385) + ToString()); }
        int clIdx = Rhino.RhinoDoc.ActiveDoc.Layers.CurrentLayerIndex;
        Rhino.RhinoDoc.ActiveDoc.Layers.SetCurrentLayerIndex(atts.LayerIndex, true);
        string groupName = atts.Name;
        int nbStart = Rhino.RhinoDoc.ActiveDoc.Groups.Find(groupName, true);
        if (nbStart >= 0)
        {
            int nbIdx = 1; for (; Rhino.RhinoDoc.ActiveDoc.Groups.Find(groupName + ResourceStrings.LookupString(6385) + nbIdx, true) >= 0; nbIdx++)
            { }
            groupName = groupName + ResourceStrings.LookupString(6385) + nbIdx; }
        Rhino.RhinoDoc.ActiveDoc.Groups.Add(groupName, res);
        Rhino.RhinoDoc.ActiveDoc.Layers.SetCurrentLayerIndex(clIdx, true);
        return res; }
    /// <summary>
    /// Expands whenever the set has items.
    /// </summary>
    public override void RequestRootNode(TreeNodeBase node, bool expand) { base.RequestRootNode(node, expand || itemIds.Count > 0); }
    /// <summary>
    /// Each item is added as a collapsed child node.
    /// </summary>
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) { base.RequestNodes(treeView, node); for (int i = 0; i < itemIds.Count; i++)mModel.Entities[itemIds[i]].RequestRootNode(node, false); }
}
}
