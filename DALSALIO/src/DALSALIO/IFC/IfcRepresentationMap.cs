using System;
using System.Collections.Generic;
using System.Linq;

using Rh = Rhino;
using Rhg = Rhino.Geometry;
using Rhp = Rhino.PlugIns;
using Fr = DALSALIO.Forms;
using IG = DALSALIO.IFC;
using rc = Rhino.Collections;
using RD = Rhino.DocObjects;
using aab = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
    /// <summary>
    /// An IfcRepresentationMap is the definition of a possibly externally stored IfcRepresentation with a map convention being applied to it.
    /// Attributes:
    ///     MappingOrigin : IfcAxis2Placement
    ///         The insertion point of the representation map relative to the object coordinate system in which it is used. This location is mapped onto the IfcRepresentationContext.WorldCoordinateSystem when the map is evaluated.
    ///     MappedRepresentation : IfcRepresentation
    ///         The actual geometry definition of the representation map.
    /// Formal Propositions:
    ///     NoCircReference : A representation map must not reference its representation map (directly or indirectly). It is not allowed that a representation map is mapped into its representation.
    ///         The representation of the IfcRepresentaion, used in the definition of a map, get be externally stored and inherited (referenced) into the STEP file. If this is the case, then any representation map of that external representation is also used in the local STEP file, ether referenced or locally implemented.
    /// </summary>
    public partial class IfcRepresentationMap : STPEntity, IfcProductRepresentationSelect, IfcInterface
    {
        #region IfcRepresentationMap members
        /// <summary>
        /// Keyword this entity is written under.
        /// </summary>
        internal static string KeyWordText = "IFCREPRESENTATIONMAP";

        internal int PlacementIndex;
        internal int RepresentationIndex;
        /// <summary>
        /// Filled by other code; neither the copy constructor nor the parser sets it.
        /// </summary>
        internal List<IfcShapeAspect> ShapeAspectItems = new List<IfcShapeAspect>();
        internal List<IfcMappedItem> MappedItems = new List<IfcMappedItem>();
        /// <summary>
        /// Index of the block definition made from this map; -1 until DefineInstance adds one.
        /// </summary>
        internal int InstanceDefinitionIndex = -1;
        /// <summary>
        /// Holds the geometry before the placement transform is applied; see
        /// GetTransformedGeometry.
        /// </summary>
        private List<Rhg.GeometryBase> cachedGeometry;
        #endregion

        #region IfcRepresentationMap properties
        public override string KeyWord => KeyWordText;
        /// <summary>
        /// Null when the index does not point to an IfcAxis2Placement.
        /// </summary>
        internal IfcAxis2Placement Placement => mModel.Entities[PlacementIndex] as IfcAxis2Placement;
        internal IfcRepresentation Representation => mModel.Entities[RepresentationIndex] as IfcRepresentation;
        internal IfcRepresentation MappedRepresentation => Representation;

        /// <summary>
        /// A list of IfcShapeAspect relationships between an IfcShapeModel and one or more IfcPropertySetDefinition that define the shape aspects of that IfcShapeModel. Shape aspects may cover (being assigned to) the entire shape model (more than one shape aspect can be assigned to the same shape model) or a portion of it (partial shape model).
        /// This attribute has been added for IFC2x Edition 3 as a backward compatible change in November 2006.
        /// </summary>
        public List<IfcShapeAspect> HasShapeAspects => ShapeAspectItems;
        #endregion

        #region IfcRepresentationMap constructors
        internal IfcRepresentationMap()
        {
        }
        /// <summary>
        /// Copies only the two indices, so the copy shares the same placement and representation
        /// entities.
        /// </summary>
        internal IfcRepresentationMap(IfcRepresentationMap a)
        {
            PlacementIndex = a.PlacementIndex;
            RepresentationIndex = a.RepresentationIndex;
        }
        /// <summary>
        /// Precondition: item will be added to a *new* IfcShapeRepresentation (so conflicts cannot arise)
        /// </summary>
        /// <param name="item"></param>
        public IfcRepresentationMap(IfcRepresentationItem item) : base(item.mModel, new List<int>())
        {
            // A new default 3D placement serves as the mapping origin, and the item goes into its
            // own new shape representation.
            IfcAxis2Placement3D pfcs = new IfcAxis2Placement3D(item.mModel, new List<int>());
            IfcShapeRepresentation rep = new IfcShapeRepresentation(new List<IfcRepresentationItem> { item }, new List<int>());
            PlacementIndex = pfcs.StepId;
            RepresentationIndex = rep.StepId;
        }
        /// <summary>
        /// Precondition: representation will be reparented to this
        /// </summary>
        /// <param name="placement"></param>
        /// <param name="representation"></param>
        public IfcRepresentationMap(IfcAxis2Placement placement, IfcRepresentation representation) : base(representation.mModel, new List<int>())
        {
            // The placement is stored by its Index, while new entities elsewhere are stored by
            // StepId.
            PlacementIndex = placement.Index;
            RepresentationIndex = representation.StepId;
        }
        internal IfcRepresentationMap(IfcRepresentation rep, List<int> auxInfo) : base(rep.mModel, auxInfo)
        {
            IfcAxis2Placement3D pfcs = new IfcAxis2Placement3D(mModel, auxInfo);
            PlacementIndex = pfcs.StepId;
            RepresentationIndex = rep.StepId;
        }
        /// <summary>
        /// Precondition 1: item has no parent
        /// Precondition 2: item does not contain any cross references to its parent
        /// Precondition 3: all data has been extracted from item that is to be extracted
        /// </summary>
        /// <param name="item"></param>
        /// <param name="auxInfo"></param>
        internal IfcRepresentationMap(IfcRepresentationItem item, List<int> auxInfo) : base(item.mModel, auxInfo)
        {
            IfcAxis2Placement3D pfcs = new IfcAxis2Placement3D(item.mModel, auxInfo);
            IfcShapeRepresentation rep = new IfcShapeRepresentation(new List<IfcRepresentationItem> { item }, auxInfo);
            PlacementIndex = pfcs.StepId;
            RepresentationIndex = rep.StepId;
        }
        #endregion

        #region IfcRepresentationMap static methods
        /// <summary>
        /// Precondition: None of the IfcRepresentationItem members of <paramref name="items"/> have been added to a STP model at the time of this call
        /// Note: This method is not a constructor because, conceptually, the new object returned (IfcRepresentationMap) should have been constructed prior to any of its sub-entities, as rep has attributes that reference those entities.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="auxInfo"></param>
        internal static IfcRepresentationMap CreateFromItems(List<IfcRepresentationItem> items, List<int> auxInfo)
        {
            // Items are grouped by keyword, because a shape representation holds items of one
            // keyword only. Each group gets its own nested map and mapped item, and the outer map
            // wraps all of them.
            Dictionary<string, List<IfcRepresentationItem>> valuePairs = new Dictionary<string, List<IfcRepresentationItem>>();
            foreach (IfcRepresentationItem item in items)
            {
                string key = item.KeyWord;
                if (valuePairs.ContainsKey(key))
                {
                    valuePairs[key].Add(item);
                }
                else
                {
                    valuePairs.Add(key, new List<IfcRepresentationItem> { item });
                }
            }
            List<IfcMappedItem> maps = new List<IfcMappedItem>();
            foreach (List<IfcRepresentationItem> temp in valuePairs.Values)
            {
                maps.Add(new IfcMappedItem(new IfcRepresentationMap(new IfcShapeRepresentation(temp), auxInfo), auxInfo));
            }
            // IfcShapeRepresentation does not seem to be able to reference objects of different KeyWords
            return new IfcRepresentationMap(new IfcShapeRepresentation(maps.ConvertAll<IfcRepresentationItem>(x => x)), auxInfo);
        }

        internal static IfcRepresentationMap FromInstanceDefinition(STPModelData stpModel, RD.InstanceDefinition idef, Dictionary<Guid, IfcRepresentationMap> maps)
        {
            return null;
        }

        /// <summary>
        /// Instance objects become mapped items, and other objects are converted to geometry items.
        /// Items whose conversion fails are skipped with a message. Two or more items go through
        /// CreateFromItems.
        /// </summary>
        internal static IfcRepresentationMap FromObjects(STPModelData stpModel, List<Guid> items, List<int> auxInfo)
        {
            List<IfcRepresentationItem> pkg = new List<IfcRepresentationItem>();
            Dictionary<Guid, IfcRepresentationMap> maps = new Dictionary<Guid, IfcRepresentationMap>();
            foreach (Guid item in items)
            {
                // Looks objects up in the active document, not in stpModel.
                RD.RhinoObject rhinoPrimitive = Rh.RhinoDoc.ActiveDoc.Objects.Find(item);
                RD.InstanceObject rhinoInstance = rhinoPrimitive as RD.InstanceObject;
                if (rhinoInstance != null)
                {
                    // The mapped item is created but not added to pkg.
                    IfcMappedItem.CreateFromInstance(stpModel, rhinoInstance, maps, auxInfo);
                    continue;
                }

                IfcGeometricRepresentationItem product = IfcGeometricRepresentationItem.FromGeometry(stpModel, rhinoPrimitive.Geometry, auxInfo);
                if (product == null)
                {
                    ggBasic.printMessage("IfcGeometricRepresentationItem.fromRhinoGeometry() returned null, Representation will not be added");
                    continue;
                }
                pkg.Add(product);
            }
            if (pkg.Count > 1)
            {
                return CreateFromItems(pkg, auxInfo);
            }
            // When pkg is empty, pkg[0] throws. This happens when every item is an instance or
            // fails to convert.
            return new IfcRepresentationMap(pkg[0], auxInfo);
        }
        #endregion

        #region IfcRepresentationMap static parse methods
        /// <summary>
        /// Parse IfcRepresentationMap entity instance
        /// </summary>
        /// <param name="strDef"></param>
        /// <returns></returns>
        internal static IfcRepresentationMap Parse(string strDef)
        {
            IfcRepresentationMap result = new IfcRepresentationMap();
            int pos = 0;

            ParseFields(result, aab.Options.Split(strDef), ref pos);

            return result;
        }
        /// <summary>
        /// Reads the mapping origin reference and then the representation reference; STPData writes
        /// them in the same order.
        /// </summary>
        internal static void ParseFields(IfcRepresentationMap me, List<string> args, ref int pos)
        {
            //  MappingOrigin
            //  MappedRepresentation
            me.PlacementIndex = aab.Options.ParseRefValue(args[pos++]);
            me.RepresentationIndex = aab.Options.ParseRefValue(args[pos++]);
        }
        #endregion

        #region IfcRepresentationMap data import utilities
        internal override string STPData()
        {
            // IfcAxis2Placement
            // IfcRepresentation

            return string.Concat(base.STPData(), ",", 
                aab.Options.FormatRefValue(PlacementIndex), ",", 
                aab.Options.FormatRefValue(RepresentationIndex));
        }
        #endregion

        #region IfcRepresentationMap geometric methods
        public override bool Destruct(bool children)
        {
            if (children == true)
            {
                // With children set, the representation is destroyed first, then this entity.
                Representation.Destruct(children);
            }
            return base.Destruct(children);
        }


        /// <summary>
        /// The combined bounds of the representation, transformed by the mapping origin. Without a
        /// placement the identity transform is used.
        /// </summary>
        internal Rhg.BoundingBox GetBoundingBox(bool deep)
        {
            Rhg.Transform rTr = Rhg.Transform.Identity;
            IfcAxis2Placement placement = mModel.Entities[PlacementIndex] as IfcAxis2Placement;
            if (placement != null) rTr = placement.Transform;
            IfcRepresentation rep = mModel.Entities[RepresentationIndex] as IfcRepresentation;
            Rhg.BoundingBox bbox = rep.GetCombinedBounds(deep);
            bbox.Transform(rTr);
            return bbox;
        }
        #endregion

        #region IfcRepresentationMap geometry getters
        /// <summary>
        /// Get geometries for a STEP IfcRepresentationMap's IfcRepresentation child, transformed by the mapping origin
        /// </summary>
        /// <returns>null when no geometry is retrieved, otherwise copies of the transformed geometries</returns> 
        internal List<Rhg.GeometryBase> GetTransformedGeometry()
        {
            // Geometry is fetched only once, and a null result is fetched again on the next call.
            if (cachedGeometry == null)
            {
                IfcRepresentation rep = (IfcRepresentation)mModel.Entities[RepresentationIndex];
                cachedGeometry = rep.GetGeometries();
            }
            if (cachedGeometry == null)
            {
                return null;
            }
            Rhg.Transform tr = Placement.Transform;
            List<Rhg.GeometryBase> results = new List<Rhg.GeometryBase>();
            for (int i = 0; i < cachedGeometry.Count; ++i)
            {
                // The cached entries stay untransformed, so each call applies the placement
                // once. The caller gets its own
                // duplicates, never the cached objects.
                Rhg.GeometryBase geom = cachedGeometry[i].Duplicate();
                geom.Transform(tr);
                results.Add(geom);
            }
            return results;
        }

        /// <summary>
        /// Get geometries for a STEP IfcRepresentationMap's IfcRepresentation child
        /// </summary>
        /// <param name="outScaling"></param>
        /// <param name="externalTransform"></param>
        internal List<Rhg.Mesh> GetMeshes(double outScaling, Rhg.Transform externalTransform)
        {
            IfcRepresentation rep = mModel.Entities[RepresentationIndex] as IfcRepresentation;
            return rep.GetMeshes(outScaling, externalTransform);
        }
        internal void AddItems(List<IfcRepresentationItem> item)
        {
            IfcRepresentation test = Representation;
            if (test is IfcShapeRepresentation)
            {
                ((IfcShapeRepresentation)test).ReplaceItems(item);
                return;
            }
            throw new Exception(ResourceStrings.LookupString(22506));
        }
        /// <summary>
        /// Does nothing once a definition index is set. The name falls back to a looked-up prefix
        /// plus StepId.
        /// </summary>
        internal void DefineInstance(RD.Layer layer, string name_, string insertName, double scaleFactor)
        {
            if (InstanceDefinitionIndex < 0)
            {
                string name;
                if (string.IsNullOrEmpty(name_))
                {
                    name = ResourceStrings.LookupString(22401) + StepId;
                } else
                {
                    name = name_;
                }
                string baseName = name;
                RD.InstanceDefinition idef;
                idef = Rh.RhinoDoc.ActiveDoc.InstanceDefinitions.Find(name, false);
                // When the name is taken, baseName0, baseName1 and so on are tried until a free
                // name is found. For example, "Map" becomes "Map0" when "Map" exists.
                for (int i = 0; idef != null; ++i)
                {
                    name = baseName + i;
                    idef = Rh.RhinoDoc.ActiveDoc.InstanceDefinitions.Find(name, false);
                }
                List<Rhg.GeometryBase> geomsForIDef = GetTransformedGeometry();
                // GetTransformedGeometry can return null. A null or empty list
                // adds no definition, so the index stays -1.
                if (geomsForIDef != null && geomsForIDef.Count > 0)
                {
                        InstanceDefinitionIndex = Rh.RhinoDoc.ActiveDoc.InstanceDefinitions.Add(
                            name,
                            insertName,
                            Rhg.Point3d.Origin,
                            geomsForIDef
                        );
                }
            }
        }

        internal bool ExportMap(string fileName, string itemName, IfcGeometricRepresentationItem.IFCRepMapExport repMapOption)
        {
            IfcRepresentation rep = Representation;
            List<IfcRepresentationItem> items = rep.Items;
            Rhg.Transform tr = Placement.Transform;
            return IfcGeometricRepresentationItem.ExportMapFile(items, fileName, itemName, repMapOption);
        }
        #endregion

        #region IfcRepresentationMap RhinoGeometry convertion methods
        /// <summary>
        /// Places a block instance when a definition exists; otherwise, or when the insert returns
        /// Guid.Empty, it adds the representation's geometry directly.
        /// </summary>
        internal virtual List<Guid> AddRhino(
            IfcProduct product,
            double scale,
            Rhg.Transform tr,
            RD.ObjectAttributes atts,
            bool forcedLayer,
            ref int errorCount)
        {
            if (InstanceDefinitionIndex >= 0)
            {
                Guid id = Rh.RhinoDoc.ActiveDoc.Objects.AddInstanceObject(
                InstanceDefinitionIndex,
                Rhg.Transform.Scale(Rhg.Point3d.Origin, scale) * tr,
                atts);
                if (id != Guid.Empty)
                {
                    return new List<Guid> { id };
                }
            }
            return Representation.AddToDocument(product, scale, tr, atts, forcedLayer, ref errorCount);
        }
        #endregion

        public override void RequestRootNode(Fr::TreeNodeBase node, bool expand)
        {
            // The expand argument is ignored; the node is always requested expanded.
            base.RequestRootNode(node, true);
        }
        public override void RequestNodes(Fr::TreeViewStrategy treeView, Fr::TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Adds the placement and the representation as child nodes of this node, in that
            // order.
            mModel.Entities[PlacementIndex].RequestRootNode(node, false);
            mModel.Entities[RepresentationIndex].RequestRootNode(node, false);
        }
    }
}
