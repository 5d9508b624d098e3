/*
 * Represents one containment link between a spatial element and the products inside it. It stores
 * both ends as step indices into mModel.Entities and resolves them every time they are read. Parse
 * reads a relation from step text, and LinkToElements then sets back-references on the container
 * and on each element. STPData writes the relation back out as step text. CategoryLists sorts the
 * contained products into fixed categories, and both Rhino baking and tree-view node building walk
 * those categories in the same order. ProductsByKey is a lookup map that FindProduct fills lazily.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using IFC = DALSALIO.IFC;
using Rhino;
using Rhino.Geometry;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Links one spatial element, such as a building or storey, to the products it contains. Both
    /// ends are stored as integer indices and resolved through mModel.Entities whenever they are read.
    /// </summary>
    public class IfcRelContainedInSpatialStructure
        : IfcRelConnects
    {
        #region fields

        /// <summary>
        /// The keyword string is looked up once, when the type is first initialized, and is then
        /// shared by every instance through the KeyWord override.
        /// </summary>
        static internal string KeyWordValue = ResourceStrings.LookupString(19172);
        /// <summary>
        /// Step index of the containing spatial element. It is resolved through mModel.Entities on
        /// each use, so the entity at this index must exist before RelatingStructure,
        /// LinkToElements or the analysis-model lookups run.
        /// </summary>
        private int relatingIndex;//IfcSpatialElement [1:1];
        /// <summary>
        /// Step indices of the contained products, kept in file order. That order decides the order
        /// of RelatedElements, of the step output and of the products within each category.
        /// </summary>
        internal List<int> RelatedIndices = new List<int>();
        #endregion fields
        /// <summary>
        /// Maps the keys produced by IfcProduct.CollectProducts to products. It stays empty until
        /// FindProduct calls RegisterProducts.
        /// </summary>
        internal Dictionary<string, IfcProduct> ProductsByKey = new Dictionary<string, IfcProduct>();

        #region Properties

        public override string KeyWord
        {
            get { return KeyWordValue; }
        }
        public IfcSpatialElement RelatingStructure
        {
            // The `as` cast gives null when the entity at relatingIndex is not an
            // IfcSpatialElement.
            get { return mModel.Entities[relatingIndex] as IfcSpatialElement; }
        }
        public List<IfcProduct> RelatedElements
        {
            // Builds a new list on every read, so changes to the returned list do not reach
            // RelatedIndices.
            get
            {
                // An empty relation returns a fresh empty list without touching mModel.
                if (RelatedIndices.Count == 0) { return new List<IfcProduct>(); }
                // Each index is resolved through ProductAt, so an index whose entity is not an
                // IfcProduct gives a null entry at that position rather than being dropped.
                return RelatedIndices.ConvertAll<IfcProduct>(ProductAt);
            }
        }

        #endregion Properties

        #region Constructors
        internal IfcRelContainedInSpatialStructure() { }
        /// <summary>
        /// Copy constructor: the base copies the shared attributes, and this part copies the
        /// indices.
        /// </summary>
        internal IfcRelContainedInSpatialStructure(IfcRelContainedInSpatialStructure a)
            : base(a)
        {
            // The index list is copied through an array, so adding to or removing from either
            // relation's list later leaves the other unchanged.
            RelatedIndices = new List<int>(a.RelatedIndices.ToArray()); relatingIndex = a.relatingIndex;
        }
        /// <summary>
        /// Builds a new relation for an existing spatial element a, using a's model. The list b is
        /// passed only to the base constructor.
        /// </summary>
        internal IfcRelContainedInSpatialStructure(IfcSpatialElement a, List<int> b)
            : base(a.mModel, b)
        {
            // The name comes from the concrete type of a. The checks run in a fixed order, and the
            // first match wins. When a is none of the listed types, name stays empty and the
            // description is just the looked-up suffix.
            string name = "";
            if (a as IfcBuilding != null) { name = ResourceStrings.LookupString(3614); }
            else if (a is IfcBuildingStorey) { name = ResourceStrings.LookupString(288); }
            else if (a is IfcExternalSpatialElement) { name = ResourceStrings.LookupString(19423); }
            else if (a is IfcSite) { name = ResourceStrings.LookupString(23207); }
            else if (a is IfcSpace) { name = ResourceStrings.LookupString(3694); }
            Name = name; Description = name + ResourceStrings.LookupString(19444);
            // Records a's step id as the container and registers this relation in
            // a.containsRelations straight away, so a knows about the relation without a
            // LinkToElements call.
            relatingIndex = a.StepId; a.containsRelations.Add(this);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Produces the relation's own step attributes: the base attributes, then the list of
        /// contained indices, then the container index. When RelatedIndices is empty the loop body
        /// never runs, and the method returns an empty string.
        /// </summary>
        internal override string STPData()
        {
            int count = RelatedIndices.Count;
            // The loop body always reaches its return during the first pass, so the whole list is
            // built exactly once.
            for (int i = 0; i < count; i++)
            {
                string ownedElements = "";
                // Both branches build the same text: the first index whose entity prints as
                // non-empty gets one looked-up prefix, and each later non-empty index gets a
                // looked-up separator. Above 100 indices a StringBuilder is used instead of
                // repeated concatenation.
                if (RelatedIndices.Count > 100)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    int j = 0;
                    for (; j < RelatedIndices.Count; j++)
                    {
                        // Entities whose ToString is null or empty are left out of the list.
                        // Skipping starts here, at the search for the first entry.
                        if (!string.IsNullOrEmpty(mModel.Entities[RelatedIndices[j]].ToString()))
                        {
                            sb.Append(ResourceStrings.LookupString(23395) + RelatedIndices[j]);
                            break;
                        }
                    }
                    // Moves past the entry that matched. If nothing matched, j is already Count,
                    // so this makes it Count+1 and the next loop does not run.
                    j++;
                    for (; j < RelatedIndices.Count; j++)
                    {
                        if (!string.IsNullOrEmpty(mModel.Entities[RelatedIndices[j]].ToString()))
                        {
                            sb.Append(ResourceStrings.LookupString(1242) + RelatedIndices[j]);
                        }
                    }
                    ownedElements = sb.ToString();
                }
                else
                {
                    // Example: indices [12, 15, 20] where entity 12 prints empty. This loop skips
                    // 12 and writes prefix+15, then the next loop adds separator+20.
                    int k = 0;
                    for (; k < RelatedIndices.Count; k++)
                    {
                        if (!string.IsNullOrEmpty(mModel.Entities[RelatedIndices[k]].ToString()))
                        {
                            ownedElements = ResourceStrings.LookupString(23395) + RelatedIndices[k];
                            break;
                        }
                    }
                    // Same step past the first match as in the large-list branch. When no entry
                    // matched, ownedElements stays empty.
                    k++;
                    for (; k < RelatedIndices.Count; k++)
                    {
                        if (!string.IsNullOrEmpty(mModel.Entities[RelatedIndices[k]].ToString()))
                        {
                            ownedElements = ownedElements + ResourceStrings.LookupString(1242) + RelatedIndices[k];
                        }
                    }
                }

                // The container index comes after the list, matching the read order in Parse.
                return base.STPData() + ownedElements + ResourceStrings.LookupString(19436) + relatingIndex;
            }
            return "";
        }
        /// <summary>
        /// Reads a relation from one entity's step text. The cursor pos moves forward through the
        /// root attributes, then the index list, then the container reference, so the three calls
        /// must stay in this order.
        /// </summary>
        internal static IfcRelContainedInSpatialStructure Parse(string strDef)
        {
            int pos = 0;
            // The parameterless constructor does not touch containsRelations or any element, so
            // the links stay unset until LinkToElements runs.
            IfcRelContainedInSpatialStructure rel = new IfcRelContainedInSpatialStructure();
            IfcRoot.parseString(rel, strDef, ref pos);
            rel.RelatedIndices = DALSALIO.IFC.UtilityIFC.Helper.ParseList(strDef, ref  pos);
            rel.relatingIndex = DALSALIO.IFC.UtilityIFC.Helper.ParseRef(strDef, ref  pos);
            return rel;
        }
        /// <summary>
        /// Sets the back-references that Parse leaves out. It resolves indices through
        /// mModel.Entities, so every referenced entity must already be loaded.
        /// </summary>
        internal override void LinkToElements()
        {
            STPEntity red = mModel.Entities[relatingIndex];
            IfcSpatialElement et = red as IfcSpatialElement;
            // A container that is not an IfcSpatialElement gets no entry in containsRelations, but
            // the loop over the contained products still runs.
            if (et != null)
            {
                et.containsRelations.Add(this);
            }
            for (int i = 0; i < RelatedIndices.Count; i++)
            {
                IfcProduct obj = mModel.Entities[RelatedIndices[i]] as IfcProduct;
                IfcElement ob = obj as IfcElement;
                // Each contained IfcElement gets this relation as its containedIn, replacing any
                // earlier value. A non-element product, or an index that resolves to nothing,
                // falls through to the grid check.
                if (ob != null) { ob.containedIn = this; }
                else if (red is IfcGrid)
                {
                    IfcGrid grid = red as IfcGrid;
                    grid.SpatialContainer = this;
                }
            }
        }
        /// <summary>
        /// Returns only the contained products that are IfcBuildingElement, in index order. Null
        /// entries and other product types fail the cast and are dropped.
        /// </summary>
        internal List<IfcBuildingElement> GetBuildingElements()
        {
            List<IfcProduct> ps = RelatedElements;
            // The capacity is the full product count, which is an upper bound on the result.
            List<IfcBuildingElement> bes = new List<IfcBuildingElement>(ps.Count);
            for (int i = 0; i < ps.Count; i++)
            {
                IfcBuildingElement be = ps[i] as IfcBuildingElement;
                if (be != null) { bes.Add(be); }
            }
            return bes;
        }
        /// <summary>
        /// Clears the element's back-reference, then removes the first matching step id from
        /// RelatedIndices. If the id is not in the list, the list is left as it was.
        /// </summary>
        internal void RemoveElement(IfcElement element)
        {
            element.containedIn = null; RelatedIndices.Remove(element.StepId);
        }
        /// <summary>
        /// Finds an existing structural analysis model through the container by passing false to
        /// FindStructAnalysisModel. It returns null when the container is not a spatial element.
        /// </summary>
        internal IfcStructuralAnalysisModel FindAnalysisModel()
        {
            IfcSpatialElement spatial = mModel.Entities[relatingIndex] as IfcSpatialElement;
            if (spatial != null) { return spatial.FindStructAnalysisModel(false); }
            return null;
        }
        /// <summary>
        /// Same path as FindAnalysisModel, except that the container may create the model when none
        /// exists. It also returns null when the container is not a spatial element.
        /// </summary>
        internal IfcStructuralAnalysisModel GetOrCreateAnalysisModel()
        {
            IfcSpatialElement spatial = mModel.Entities[relatingIndex] as IfcSpatialElement;
            if (spatial != null) { return spatial.CreateOrFindStructAnalysisModel(); }
            return null;
        }
        /// <summary>
        /// Adds up the contained-entity counts that each related IfcRoot reports itself. Entries
        /// that are not IfcRoot add nothing, and an empty relation gives 0. Example: two related
        /// roots that report 3 and 0 give 3.
        /// </summary>
        internal override int CountContainedEntities()
        {
            int toInt = 0;
            for (int i = 0; i < RelatedIndices.Count; i++)
            {
                IfcRoot root = mModel.Entities[RelatedIndices[i]] as IfcRoot;
                if (root != null) { toInt = toInt + root.CountContainedEntities(); }
            }
            return toInt;
        }
        /// <summary>
        /// Adds the global ids of every contained product into gs, one product after another, with
        /// each product doing its own collection.
        /// </summary>
        internal void CollectProductIds(HashSet<string> gs)
        {
            List<IfcProduct> ps = RelatedElements;
            foreach (IfcProduct p in ps)
            {
                p.CollectGlobalIds(gs);
            }
        }
        /// <summary>
        /// Fills ProductsByKey by letting each non-null contained product add itself, and possibly
        /// its children, under its own keys.
        /// </summary>
        internal void RegisterProducts()
        {
            List<IfcProduct> ifcProducts = RelatedElements;
            foreach (IfcProduct p in ifcProducts)
            {
                // Entries that resolved to null, because their index is not an IfcProduct, are
                // skipped.
                if (p != null) { p.CollectProducts(ProductsByKey); }
            }
        }
        /// <summary>
        /// Lazy lookup: the first call that finds the map empty builds it, but only when there is
        /// something to register. An empty relation, or a label not in the map, returns null.
        /// </summary>
        internal IfcProduct FindProduct(string StepLabel)
        {
            if (ProductsByKey.Count == 0)
            { if (RelatedIndices.Count > 0) { RegisterProducts(); } }
            if (ProductsByKey.ContainsKey(StepLabel)) { return ProductsByKey[StepLabel]; }
            return null;
        }
        /// <summary>
        /// Bakes every contained product into the document and returns all created ids in category
        /// order. When layerPerCategory is false, every product goes onto parentLayer. When layerPerCategory is true, each category
        /// that has products gets its own child layer of parentLayer, and categories without products
        /// create no layer. The counter is threaded by reference through every call.
        /// </summary>
        internal List<Guid> CreateRhinoObjects(double scale, Rhino.DocObjects.Layer parentLayer, bool layerPerCategory, ref int counter)
        {
            // Sorts the contained products into categories once. Each block below then bakes one
            // category in a fixed order, so the returned ids are grouped by category.
            CategoryLists lists = new CategoryLists(this);
            // The layer variable carries over from block to block. When layerPerCategory is false
            // it is never reassigned, so every category bakes onto parentLayer.
            Rhino.DocObjects.Layer layer = parentLayer;
            List<Guid> guids = new List<Guid>();
            if (lists.Beams.Count > 0)
            {
                if (layerPerCategory)
                {
                    // Only the beam layer gets a user string set after it is created. Example:
                    // with layerPerCategory true, two beams and one wall make two child layers,
                    // and the result lists the beams' ids and then the wall's.
                    layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19344), parentLayer, Color.Empty);
                    layer.SetUserString(ResourceStrings.LookupString(7407), ResourceStrings.LookupString(19350));
                }
                for (int j = 0; j < lists.Beams.Count; j++)
                {
                    // The counter is passed by reference, so each bake sees the value left by the
                    // one before it, across all categories.
                    guids.AddRange(lists.Beams[j].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Columns.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19358), parentLayer, Color.Empty); }
                for (int k = 0; k < lists.Columns.Count; k++)
                {
                    guids.AddRange(lists.Columns[k].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Coverings.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19334), parentLayer, Color.Empty); }
                for (int l = 0; l < lists.Coverings.Count; l++)
                {
                    guids.AddRange(lists.Coverings[l].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.CurtainWalls.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19376), parentLayer, Color.Empty); }
                for (int m = 0; m < lists.CurtainWalls.Count; m++)
                {
                    guids.AddRange(lists.CurtainWalls[m].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Doors.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19390), parentLayer, Color.Empty); }
                for (int n = 0; n < lists.Doors.Count; n++)
                {
                    guids.AddRange(lists.Doors[n].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Footings.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19364), parentLayer, Color.Empty); }
                for (int o = 0; o < lists.Footings.Count; o++)
                {
                    guids.AddRange(lists.Footings[o].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Members.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19375), parentLayer, Color.Empty); }
                for (int p = 0; p < lists.Members.Count; p++)
                {
                    guids.AddRange(lists.Members[p].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Piles.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19031), parentLayer, Color.Empty); }
                for (int q = 0; q < lists.Piles.Count; q++)
                {
                    guids.AddRange(lists.Piles[q].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Plates.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(5979), parentLayer, Color.Empty); }
                for (int r = 0; r < lists.Plates.Count; r++)
                {
                    guids.AddRange(lists.Plates[r].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            // Railings are baked only when the mModel.BakeRailings flag is set.
            if (lists.Railings.Count > 0 && mModel.BakeRailings)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(5595), parentLayer, Color.Empty); }
                for (int s = 0; s < lists.Railings.Count; s++)
                {
                    guids.AddRange(lists.Railings[s].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Ramps.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19037), parentLayer, Color.Empty); }
                for (int t = 0; t < lists.Ramps.Count; t++)
                {
                    guids.AddRange(lists.Ramps[t].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.RampFlights.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19011), parentLayer, Color.Empty); }
                for (int u = 0; u < lists.RampFlights.Count; u++)
                {
                    guids.AddRange(lists.RampFlights[u].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Roofs.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19022), parentLayer, Color.Empty); }
                for (int v = 0; v < lists.Roofs.Count; v++)
                {
                    guids.AddRange(lists.Roofs[v].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Slabs.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19060), parentLayer, Color.Empty); }
                for (int w = 0; w < lists.Slabs.Count; w++)
                {
                    guids.AddRange(lists.Slabs[w].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Stairs.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19066), parentLayer, Color.Empty); }
                for (int x = 0; x < lists.Stairs.Count; x++)
                {
                    guids.AddRange(lists.Stairs[x].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.StairFlights.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19043), parentLayer, Color.Empty); }
                for (int y = 0; y < lists.StairFlights.Count; y++)
                {
                    guids.AddRange(lists.StairFlights[y].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Walls.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(7366), parentLayer, Color.Empty); }
                for (int z = 0; z < lists.Walls.Count; z++)
                {
                    guids.AddRange(lists.Walls[z].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Windows.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(18961), parentLayer, Color.Empty); }
                for (int aa = 0; aa < lists.Windows.Count; aa++)
                {
                    guids.AddRange(lists.Windows[aa].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }

            if (lists.DistributionElements.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(18969), parentLayer, Color.Empty); }
                for (int ab = 0; ab < lists.DistributionElements.Count; ab++)
                {
                    guids.AddRange(lists.DistributionElements[ab].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.FlowElements.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(18951), parentLayer, Color.Empty); }
                for (int ac = 0; ac < lists.FlowElements.Count; ac++)
                {
                    guids.AddRange(lists.FlowElements[ac].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.ControlElements.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19003), parentLayer, Color.Empty); }
                for (int ad = 0; ad < lists.ControlElements.Count; ad++)
                {
                    guids.AddRange(lists.ControlElements[ad].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.FeatureElements.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(18981), parentLayer, Color.Empty); }
                for (int ae = 0; ae < lists.FeatureElements.Count; ae++)
                {
                    guids.AddRange(lists.FeatureElements[ae].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            // Proxy elements are baked only when the mModel.BakeProxyElements flag is set.
            if (lists.ProxyElements.Count > 0 && mModel.BakeProxyElements)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(18988), parentLayer, Color.Empty); }
                for (int af = 0; af < lists.ProxyElements.Count; af++)
                {
                    guids.AddRange(lists.ProxyElements[af].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.Assemblies.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19160), parentLayer, Color.Empty); }
                for (int ag = 0; ag < lists.Assemblies.Count; ag++)
                {
                    guids.AddRange(lists.Assemblies[ag].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            if (lists.UnclassifiedElements.Count > 0)
            {
                if (layerPerCategory) { layer = GGRhino.CreateLayer(ResourceStrings.LookupString(19146), parentLayer, Color.Empty); }
                for (int ah = 0; ah < lists.UnclassifiedElements.Count; ah++)
                {
                    guids.AddRange(lists.UnclassifiedElements[ah].BakeIntoDocument(scale, layer, layerPerCategory, ref counter));
                }
            }
            return guids;
        }
        /// <summary>
        /// The root node is expanded when the caller asks for it or when the relation has contained
        /// indices.
        /// </summary>
        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || RelatedIndices.Count > 0);
        }
        /// <summary>
        /// Builds one child group per non-empty category under node, in the same category order
        /// that CreateRhinoObjects uses. Unlike baking, railings and proxy elements are listed
        /// whatever the model's bake flags say.
        /// </summary>
        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
            CategoryLists lists = new CategoryLists(this);
            DALSALIO.Forms.TreeNodeBase node2 = node;
            // The placeholder child is removed before the real groups are added under node.
            node2.RemoveDummyNode();
            RootGroupNode nd;
            if (lists.Beams.Count > 0)
            {
                // Beams, Members and Assemblies are kept in lists of their own types. List<T> is
                // not covariant, so these lists are converted to List<IfcProduct> before they are
                // passed.
                nd = new RootGroupNode(ResourceStrings.LookupString(19344), lists.Beams.ConvertAll<IfcProduct>(BeamToProduct));
                nd.RequestRootNode(node, false);
            }
            if (lists.Columns.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19358), lists.Columns);
                nd.RequestRootNode(node, false);
            }
            if (lists.Coverings.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19334), lists.Coverings);
                nd.RequestRootNode(node, false);
            }
            if (lists.CurtainWalls.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19376), lists.CurtainWalls);
                nd.RequestRootNode(node, false);
            }
            if (lists.Doors.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19390), lists.Doors);
                nd.RequestRootNode(node, false);
            }
            if (lists.Footings.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19364), lists.Footings);
                nd.RequestRootNode(node, false);
            }
            if (lists.Members.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19375), lists.Members.ConvertAll<IfcProduct>(MemberToProduct));
                nd.RequestRootNode(node, false);
            }
            if (lists.Piles.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19031), lists.Piles);
                nd.RequestRootNode(node, false);
            }
            if (lists.Plates.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(5979), lists.Plates);
                nd.RequestRootNode(node, false);
            }
            if (lists.Railings.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(5595), lists.Railings);
                nd.RequestRootNode(node, false);
            }
            if (lists.Ramps.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19037), lists.Ramps);
                nd.RequestRootNode(node, false);
            }
            if (lists.RampFlights.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19011), lists.RampFlights);
                nd.RequestRootNode(node, false);
            }
            if (lists.Roofs.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19022), lists.Roofs);
                nd.RequestRootNode(node, false);
            }
            if (lists.Slabs.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19060), lists.Slabs);
                nd.RequestRootNode(node, false);
            }
            if (lists.Stairs.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19066), lists.Stairs);
                nd.RequestRootNode(node, false);
            }
            if (lists.StairFlights.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19043), lists.StairFlights);
                nd.RequestRootNode(node, false);
            }
            if (lists.Walls.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(7366), lists.Walls);
                nd.RequestRootNode(node, false);
            }
            if (lists.Windows.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(18961), lists.Windows);
                nd.RequestRootNode(node, false);
            }

            if (lists.DistributionElements.Count > 0)
            {
                // Distribution and flow elements get ProductClassifierNode groups rather than
                // RootGroupNode. This is the only difference from the other categories.
                new ProductClassifierNode(ResourceStrings.LookupString(18969), lists.DistributionElements).RequestRootNode(node, false);
            }

            if (lists.FlowElements.Count > 0)
            {
                new ProductClassifierNode(ResourceStrings.LookupString(18951), lists.FlowElements).RequestRootNode(node, false);
            }
            if (lists.ControlElements.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19003), lists.ControlElements);
                nd.RequestRootNode(node, false);
            }
            if (lists.FeatureElements.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(18981), lists.FeatureElements);
                nd.RequestRootNode(node, false);
            }
            if (lists.ProxyElements.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(18988), lists.ProxyElements);
                nd.RequestRootNode(node, false);
            }
            if (lists.Assemblies.Count > 0)
            {
                // The assemblies group label uses a different lookup string from the one used for
                // the assemblies layer in CreateRhinoObjects.
                nd = new RootGroupNode(ResourceStrings.LookupString(19187), lists.Assemblies.ConvertAll<IfcProduct>(AssemblyToProduct));
                nd.RequestRootNode(node, false);
            }
            if (lists.UnclassifiedElements.Count > 0)
            {
                nd = new RootGroupNode(ResourceStrings.LookupString(19146), lists.UnclassifiedElements);
                nd.RequestRootNode(node, false);
            }
        }
        /// <summary>
        /// Converter for RelatedElements. It gives null when the indexed entity is not an
        /// IfcProduct.
        /// </summary>
        private IfcProduct ProductAt(int a)
        {
            return mModel.Entities[a] as IfcProduct;
        }
        /// <summary>
        /// These identity converters let ConvertAll turn typed category lists into
        /// List&lt;IfcProduct&gt;.
        /// </summary>
        private static IfcProduct BeamToProduct(IfcBeam a)
        {
            return a;
        }
        private static IfcProduct MemberToProduct(IfcMember a)
        {
            return a;
        }
        private static IfcProduct AssemblyToProduct(IfcElementAssembly a)
        {
            return a;
        }

        /// <summary>
        /// Splits a relation's contained products into one list per category, each kept in index
        /// order. Every product lands in exactly one list, and indices that do not resolve to an
        /// IfcProduct are skipped.
        /// </summary>
        internal class CategoryLists
        {
            internal List<IfcProduct> Columns = new List<IfcProduct>();
            internal List<IfcProduct> Coverings = new List<IfcProduct>();
            internal List<IfcProduct> CurtainWalls = new List<IfcProduct>();
            internal List<IfcProduct> Doors = new List<IfcProduct>();
            internal List<IfcProduct> Footings = new List<IfcProduct>();
            internal List<IfcProduct> Piles = new List<IfcProduct>();
            internal List<IfcProduct> Plates = new List<IfcProduct>();
            internal List<IfcProduct> Railings = new List<IfcProduct>();
            internal List<IfcProduct> Ramps = new List<IfcProduct>();
            internal List<IfcProduct> RampFlights = new List<IfcProduct>();
            internal List<IfcProduct> Roofs = new List<IfcProduct>();
            internal List<IfcProduct> Slabs = new List<IfcProduct>();
            internal List<IfcProduct> Stairs = new List<IfcProduct>();
            internal List<IfcProduct> StairFlights = new List<IfcProduct>();
            internal List<IfcProduct> Walls = new List<IfcProduct>();
            internal List<IfcProduct> Windows = new List<IfcProduct>();
            internal List<IfcProduct> DistributionElements = new List<IfcProduct>();
            internal List<IfcProduct> FlowElements = new List<IfcProduct>();
            internal List<IfcProduct> ControlElements = new List<IfcProduct>();
            internal List<IfcProduct> FeatureElements = new List<IfcProduct>();
            internal List<IfcProduct> ProxyElements = new List<IfcProduct>();
            internal List<IfcElementAssembly> Assemblies = new List<IfcElementAssembly>();
            internal List<IfcProduct> UnclassifiedElements = new List<IfcProduct>();
            /// <summary>
            /// Beams, Members and Assemblies are typed lists, so callers that need IfcProduct lists
            /// must convert them.
            /// </summary>
            internal List<IfcBeam> Beams = new List<IfcBeam>();
            internal List<IfcMember> Members = new List<IfcMember>();
            internal CategoryLists(IfcRelContainedInSpatialStructure a)
            {
                for (int i = 0; i < a.RelatedIndices.Count; i++)
                {
                    IfcProduct product = a.mModel.Entities[a.RelatedIndices[i]] as IfcProduct;
                    if (product != null)
                    {
                        IfcBuildingElement be = product as IfcBuildingElement;
                        // Building elements are tested first, against the building subtypes one
                        // after another, and the first matching type wins. A type that matches
                        // more than one check goes to whichever is listed first.
                        if (be != null)
                        {
                            IfcBeam beam = product as IfcBeam;
                            if (beam != null) { Beams.Add(beam); continue; }
                            IfcColumn column = product as IfcColumn;
                            if (column != null) { Columns.Add(column); continue; }
                            IfcCovering cover = product as IfcCovering;
                            if (cover != null) { Coverings.Add(cover); continue; }
                            IfcCurtainWall curWall = product as IfcCurtainWall;
                            if (curWall != null) { CurtainWalls.Add(curWall); continue; }
                            IfcDoor door = product as IfcDoor;
                            if (door != null) { Doors.Add(door); continue; }
                            IfcFooting footing = product as IfcFooting;
                            if (footing != null) { Footings.Add(footing); continue; }
                            IfcMember member = product as IfcMember;
                            if (member != null) { Members.Add(member); continue; }
                            IfcPile pile = product as IfcPile;
                            if (pile != null) { Piles.Add(pile); continue; }
                            IfcPlate plate = product as IfcPlate;
                            if (plate != null) { Plates.Add(plate); continue; }
                            IfcRailing rail = product as IfcRailing;
                            if (rail != null) { Railings.Add(rail); continue; }
                            IfcRamp ramp = product as IfcRamp;
                            if (ramp != null) { Ramps.Add(ramp); continue; }
                            IfcRampFlight rampF = product as IfcRampFlight;
                            if (rampF != null) { RampFlights.Add(rampF); continue; }
                            IfcRoof roof = product as IfcRoof;
                            if (roof != null) { Roofs.Add(roof); continue; }
                            IfcSlab slab = product as IfcSlab;
                            if (slab != null) { Slabs.Add(slab); continue; }
                            IfcStair stair = product as IfcStair;
                            if (stair != null) { Stairs.Add(stair); continue; }
                            IfcStairFlight stairF = product as IfcStairFlight;
                            if (stairF != null) { StairFlights.Add(stairF); continue; }
                            IfcWall wall = product as IfcWall;
                            if (wall != null) { Walls.Add(product); continue; }
                            IfcWindow win = product as IfcWindow;
                            if (win != null) { Windows.Add(product); continue; }
                            // A building element that matches none of the listed subtypes goes to
                            // UnclassifiedElements and is never tested against the non-building
                            // categories below.
                            UnclassifiedElements.Add(product);
                            continue;
                        }
                        // Products that are not building elements are tested in this order:
                        // distribution, flow, control, feature, furnishing, assembly. As before,
                        // the first match wins.
                        IfcDistributionElement de = product as IfcDistributionElement;
                        if (de != null) { DistributionElements.Add(product); continue; }
                        FlowElement flow = product as FlowElement;
                        if (flow != null) { FlowElements.Add(flow); continue; }
                        ControlElement control = product as ControlElement;
                        if (control != null) { ControlElements.Add(control); continue; }
                        IfcFeatureElement et = product as IfcFeatureElement;
                        if (et != null) { FeatureElements.Add(et); continue; }
                        IfcFurnishingElement generic = product as IfcFurnishingElement;
                        // Furnishing elements are stored in ProxyElements. As a result, baking
                        // them depends on mModel.BakeProxyElements.
                        if (generic != null) { ProxyElements.Add(generic); continue; }
                        IfcElementAssembly ea = product as IfcElementAssembly;
                        if (ea != null) { Assemblies.Add(ea); continue; }
                        // Anything that matched no category ends up here. Baking and tree building
                        // treat these products like every other category.
                        UnclassifiedElements.Add(product);
                    }
                }
            }
        }

        #endregion Methods
    }
}
