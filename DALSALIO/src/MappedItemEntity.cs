/*
 * Represents a mapped item: a representation item that reuses the geometry of a representation map
 * and places it through a Cartesian transformation operator. Both are held as indices into
 * Parent.ItemsIfc and looked up on every access. Bounding boxes, geometry, meshes and Rhino
 * objects all come from the map, moved by the operator's Transformation. For meshes and Rhino
 * objects, that transformation acts before the caller's transform. Parse and STPData handle the
 * source link and the target link in the same order.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Commands;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Display;
using Rhino;
using System;
using DALSALIO.Forms;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
internal class IfcMappedItem : IfcRepresentationItem
{
    internal static string MappedItemKeyword = "IFCMAPPEDITEM";

    public override string KeyWord
    {
        get
        {
            return MappedItemKeyword;
        }
    }
    /// <summary>
    /// Index of the representation map. The RepresentationMap getter returns null when the entry is
    /// not a map.
    /// </summary>
    int MappingSource_local;
    public DALSALIO.IFC.IfcRepresentationMap RepresentationMap
    {
        get
        {
            return Parent.ItemsIfc[MappingSource_local] as DALSALIO.IFC.IfcRepresentationMap;
        }
    }
    int MappingTarget_local;
    internal IfcCartesianTransformationOperator ItemPlacement
    {
        get
        {
            return Parent.ItemsIfc[MappingTarget_local] as IfcCartesianTransformationOperator;
        }
    }

    internal IfcMappedItem()
        : base()
    {
    }
    internal IfcMappedItem(IfcMappedItem obj)
        : base(obj)
    {
        MappingSource_local = obj.MappingSource_local;
        MappingTarget_local = obj.MappingTarget_local;
    }
    internal IfcMappedItem(IfcRepresentationMap map, IfcCartesianTransformationOperator target, List<int> refs)
        : base(map.Parent, refs)
    {
        MappingSource_local = map.Index;
        MappingTarget_local = target.Index;
    }
    internal IfcMappedItem(IfcRepresentationMap map, List<int> refs)
        : base(map.Parent, refs)
    {
        MappingSource_local = map.Index;
        // When no target is given, a new 3D transformation operator, built from only the model and
        // refs, is created and linked.
        MappingTarget_local = new IfcCartesianTransformationOperator3D(map.Parent, refs).Index;
    }
    internal static void ParseFieldsInto(
        IfcMappedItem s,
        List<string> args,
        ref int i

    )
    {
        // Base fields come first, then the source link, then the target link, which is the same
        // order STPData writes them.
        IfcRepresentationItem.parseFields(s, args, ref i);
        s.MappingSource_local = UtilityIFC.Options.ParseLink(args[i++]);
        s.MappingTarget_local = UtilityIFC.Options.ParseLink(args[i++]);
    }
    internal static IfcMappedItem Parse(string strDef)
    {
        IfcMappedItem s = new IfcMappedItem();
        int i = 0;
        ParseFieldsInto(s, UtilityIFC.Options.SplitArguments(strDef), ref i);
        return s;
    }
    internal override string STPData()
    {
        return base.STPData() + "," + UtilityIFC.Options.FormatLink(MappingSource_local) +
            "," + UtilityIFC.Options.FormatLink(MappingTarget_local);
    }
    internal override void TranslateSchema(Schema schema)
    {
        // Only the shared map is translated; the operator is left as it is.
        RepresentationMap.TranslateSchema(schema);
    }
    public override BoundingBox GetBoundingBox(bool accurate)
    {
        // BoundingBox.Transform replaces the box with the axis-aligned box around its transformed
        // corners, so a rotated map can produce a larger box than its own. Example: a 2 by 1 box
        // turned 45 degrees about z becomes about 2.12 by 2.12.
        BoundingBox bb = RepresentationMap.GetBoundingBox(accurate);
        bb.Transform(ItemPlacement.Transformation);
        return bb;
    }
    public override GeometryBase getGeom(bool precise)
    {
        Transform tr = ItemPlacement.Transformation;
        List<GeometryBase> geoms = RepresentationMap.GetTransformedGeometry();

        // Only the first geometry from the map is returned, after the operator's transform is
        // applied to it. Null is returned when the map yields no geometry.
        if ((geoms != null) && (geoms.Count > 0))
        {
            geoms[0].Transform(tr);
            return geoms[0];
        }
        return null;
    }
    internal List<Mesh> BuildMeshes(double tolerance, Transform tr)
    {
        // The direct casts throw InvalidCastException if an index points to an entity of the wrong
        // type. The right-hand factor of tr * targetTransform acts first, so the operator places
        // each mesh before the caller's tr is applied.
        IfcRepresentationMap map = (IfcRepresentationMap)Parent.ItemsIfc[MappingSource_local];
        IfcCartesianTransformationOperator target = (IfcCartesianTransformationOperator)Parent.ItemsIfc[MappingTarget_local];
        Transform targetTransform = target.Transformation;
        return map.GetMeshes(tolerance, tr * targetTransform);
    }
    internal static IfcMappedItem CreateFromInstance(
        STPModelData modelData,
        InstanceObject instance,
        Dictionary<Guid, IfcRepresentationMap> maps,
        List<int> refs)
    {
        // Maps are keyed by instance definition Id, so every instance of one definition shares a
        // map. Null means no map was recorded for that definition.
        Guid definitionId = instance.InstanceDefinition.Id;
        if (maps.ContainsKey(definitionId))
        {
            return new IfcMappedItem(maps[definitionId], refs);
        }
        return null;
    }
    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
    {
        // The operator's transform sits to the right of tr, so it acts on the map geometry before
        // the caller's transform does.
        return RepresentationMap.AddRhino(product, scale, tr * ItemPlacement.Transformation, atts, forcedLayer, ref errorCount);
    }
    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
    {
        return RepresentationMap.AddRhino(product, scale, tr * ItemPlacement.Transformation, atts, forcedLayer, ref errorCount);
    }
    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        // A mapped item always requests an expanded node, whatever the caller passes.
        base.RequestRootNode(node, true);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);
        Parent.ItemsIfc[MappingSource_local].RequestRootNode(node, false);
        Parent.ItemsIfc[MappingTarget_local].RequestRootNode(node, false);
    }
}
}
