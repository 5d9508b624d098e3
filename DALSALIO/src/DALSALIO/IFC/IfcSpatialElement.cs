/*
 * Base for spatial containers in the STEP model. Each element keeps two relation lists:
 * containment relations holding its products, and service relations pointing at systems such as
 * structural analysis models. AddElement, AddGrid and RemoveElement work on the first containment
 * relation. Child spatial elements are held through the inherited Aggregates relations, and the
 * Get, Add and Remove helpers pick an aggregate by its description or by the type of its first
 * related object. Selection, meshing, baking, destruction and product search all recurse from here
 * into contained products, resolving ids through pModel.ObjDic.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Base class for form spaces (buildings) and objects within
    /// </summary>
    public abstract class IfcSpatialElement : IfcProduct
    {
        /// <summary>
        /// Long name attribute
        /// </summary>
        private String longName = Constants.DOLLAR_STRING;

        /// <summary>
        /// The cached instance of building
        /// </summary>
        private IfcBuilding building;

        public String LongName
        {
            // The stored value is encoded without quotes (STPData adds them), or "$" when unset;
            // the getter decodes it, or returns an empty string for "$".
            get { return (longName != Constants.DOLLAR_STRING ? UtilityIFC.Options.RemoveQuotes(longName) : ""); }
            // Null or empty input is stored as "$", so a blank long name round-trips as unset;
            // embedded delimiters are stripped before encoding.
            set { longName = String.IsNullOrEmpty(value) ? Constants.DOLLAR_STRING : UtilityIFC.Options.putQuotes(value.Replace(Constants.STRING_DELIMITER, "")); }
        }

        /// <summary>
        /// Returns the live list, so callers that add or remove relations change this element
        /// directly.
        /// </summary>
        public List<IfcRelContainedInSpatialStructure> ContainsElements
        {
            get { return containsRelations; }
        }

        /// <summary>
        /// Relating services
        /// </summary>
        public List<IfcRelServicesBuildings> ServicedBySystems
        {
            get { return servicesRelations; }
        }

        /// <summary>
        /// Child items are put in the following two lists
        /// </summary>
        internal List<IfcRelContainedInSpatialStructure> containsRelations = new List<IfcRelContainedInSpatialStructure>();
        /// <summary>
        /// FindStructAnalysisModel and BakeIntoDocument look up each entry's RelatingSystemIndex in
        /// mModel.Entities and ignore entries that are not analysis models.
        /// </summary>
        internal List<IfcRelServicesBuildings> servicesRelations = new List<IfcRelServicesBuildings>();

        /// <summary>
        /// Default constructor
        /// </summary>
        protected IfcSpatialElement()
            : base()
        { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected IfcSpatialElement(IfcSpatialElement c)
            : base(c)
        {
            // Only the long name is copied; both relation lists start empty in the copy, from
            // their field initializers.
            longName = c.longName;
        }

        /// <summary>
        /// Minimal constructor
        /// </summary>
        protected IfcSpatialElement(STPModelData m, String name, IfcRepresentationItem ri, List<int> genData)
            : base(m, null, null, ri, genData)
        {
            Name = name;
            // The containment relation is built before the read-only check, so it exists in both
            // modes, while the placement below is created only when the flag is clear.
            new IfcRelContainedInSpatialStructure(this, genData);

            if (Constants.TYPICAL_FACADE.STEPReadOnlyFile)
                return;

            // The placement is created with this element and then linked back through Product, so
            // the product and the placement refer to each other.
            PlacementObject = new IfcLocalPlacement(m, this, null, genData);
            PlacementObject.Product = this;
        }

        protected IfcSpatialElement(STPModelData m, String name, List<int> genData)
            : base(m, genData)
        {
            Name = name;
            new IfcRelContainedInSpatialStructure(this, genData);

            if (Constants.TYPICAL_FACADE.STEPReadOnlyFile)
                return;

            PlacementObject = new IfcLocalPlacement(m, this, null, genData);
            PlacementObject.Product = this;
        }

        /// <summary>
        /// Spatial classes parsing
        /// </summary>
        protected static void parseFields(IfcSpatialElement d, List<String> arrFields, ref int ipos)
        {
            IfcProduct.parseFields(d, arrFields, ref ipos);

            // Delimiters are stripped but nothing else is decoded, so an unset field stays equal
            // to Constants.DOLLAR_STRING and STPData writes it back unquoted.
            d.longName = arrFields[ipos++].Replace(Constants.STRING_DELIMITER, "");
        }

        /// <summary>
        /// STEP writer
        /// </summary>
        internal override String STPData()
        {
            // The long name follows the product fields.
            return base.STPData() + "," + (longName == Constants.DOLLAR_STRING ? Constants.DOLLAR_STRING : Constants.STRING_DELIMITER + longName + Constants.STRING_DELIMITER);
        }

        public override bool Destruct(bool children)
        {
            // Service relations are torn down whatever the value of children; contained products
            // and their containment relations are destroyed only when children is true.
            for (int i = 0; i < servicesRelations.Count; i++)
            {
                bool res = servicesRelations[i].Destruct(true);
            }

            if (children)
            {
                for (int i = 0; i < containsRelations.Count; i++)
                {
                    List<IfcProduct> related = containsRelations[i].RelatedElements;
                    for (int j = 0; j < related.Count; j++)
                    {
                        // Each contained product is destroyed with its own children before its
                        // relation is destructed with false; base.Destruct runs last.
                        related[j].Destruct(true);
                    }

                    IfcRelContainedInSpatialStructure irc = containsRelations[i];
                    irc.Destruct(false);
                }
            }

            return base.Destruct(children);
        }

        internal List<IfcProduct> CollectContainedProducts()
        {
            List<IfcProduct> l = new List<IfcProduct>();

            // Products from every containment relation are concatenated in relation order; a
            // product listed twice appears twice.
            for (int i = 0; i < containsRelations.Count; i++)
            {
                l.AddRange(containsRelations[i].RelatedElements);
            }

            return l;
        }

        public override List<IfcBuildingElement> GetBuildingElements()
        {
            List<IfcBuildingElement> v = new List<IfcBuildingElement>();
            foreach (IfcRelContainedInSpatialStructure irc in this.ContainsElements)
            {
                // Building elements of contained products come before those that the base class
                // returns.
                v.AddRange(irc.GetBuildingElements());
            }
            v.AddRange(base.GetBuildingElements());

            return v;
        }

        /// <summary>
        /// Connect the level to an existing grid (or nothing)
        /// </summary>
        internal bool AddGrid(IfcGrid g)
        {
            // Works only on the first containment relation, so one must exist. Example: if grid Id
            // 42 is already in RelatedIndices, the result is false; otherwise the grid points back
            // to the relation and 42 is appended.
            if (containsRelations[0].RelatedIndices.Contains(g.Id))
                return false;

            g.SpatialContainer = containsRelations[0];
            containsRelations[0].RelatedIndices.Add(g.Id);

            return true;
        }

        /// <summary>
        /// Look up for grid in the list of containing elements
        /// </summary>
        internal IfcGrid FindGrid()
        {
            // Returns the first grid met in relation order, or null when no contained product is a
            // grid.
            foreach (IfcRelContainedInSpatialStructure irc in containsRelations)
            {
                List<IfcProduct> cont = irc.RelatedElements;

                foreach (IfcProduct item in cont)
                {
                    IfcGrid lf = item as IfcGrid;
                    if (lf != null)
                        return lf;
                }
            }

            return null;
        }

        /// <summary>
        /// Used at point of access to attach inadvertently parsed elements/spaces to the layout sring
        /// </summary>
        public override bool AddElement(IfcElement s)
        {
            // The first relation is created on demand, so unlike AddGrid this works on an element
            // that has no containment relations.
            if (containsRelations.Count == 0)
                containsRelations.Add(new IfcRelContainedInSpatialStructure(this, new List<int>()));

            // A duplicate returns false before any state changes, leaving the element's previous
            // container untouched.
            if (containsRelations[0].RelatedIndices.Contains(s.Id))
                return false;

            // just in case it's an element previously connected to space
            if (s.containedIn != null) 
                s.containedIn.RemoveElement(s);

            // The back reference and the id list are set together, so the element and the relation
            // agree on where it is contained.
            s.containedIn = containsRelations[0];
            containsRelations[0].RelatedIndices.Add(s.Id);
            return true;
        }

        internal bool RemoveElement(IfcElement s)
        {
            // Only the first containment relation is searched; returns false when the id is not
            // there.
            return containsRelations[0].RelatedIndices.Remove(s.Id);
        }

        internal override int SelectObjects()
        {
            int nd = 0;
            // Ids are resolved through pModel.ObjDic, and entries that are not products are
            // skipped. Example: two contained products returning 2 and 3, plus 1 from the base,
            // give 6.
            for (int i = 0; i < containsRelations.Count; i++)
            {
                for (int j = 0; j < containsRelations[i].RelatedIndices.Count; j++)
                {
                    IfcProduct p = pModel.ObjDic[containsRelations[i].RelatedIndices[j]] as IfcProduct;
                    if (p != null)
                    {
                        nd += p.SelectObjects();
                    }
                }
            }
            return nd + base.SelectObjects();
        }

        public virtual IfcProduct FindProduct(String glbID)
        {
            // The search is depth first: this element's containment relations are tried before it
            // recurses into spatial children found in Aggregates, and the first match is returned.
            foreach (IfcRelContainedInSpatialStructure irc in containsRelations)
            {
                IfcProduct pFoundItem = irc.FindProduct(glbID);
                if (pFoundItem != null)
                {
                    return pFoundItem;
                }
            }

            foreach (IfcRelAggregates ra in this.Aggregates)
            {
                List<IfcObjectDefinition> cont = ra.RelatedObjects;
                foreach (IfcObjectDefinition item in cont)
                {
                    IfcSpatialElement se = item as IfcSpatialElement;
                    if (se != null)
                    {
                        IfcProduct pFoundItem = se.FindProduct(glbID);
                        if (pFoundItem != null)
                        {
                            return pFoundItem;
                        }
                    }
                }
            }

            return null;
        }

        internal override List<Mesh> getMesh(Transform tr)
        {
            // The base mesh comes first, then each contained product's meshes under the same
            // transform.
            List<Mesh> m = base.getMesh(tr);

            for (int i = 0; i < containsRelations.Count; i++)
            {
                for (int j = 0; j < containsRelations[i].RelatedIndices.Count; j++)
                {
                    IfcProduct p = pModel.ObjDic[containsRelations[i].RelatedIndices[j]] as IfcProduct;
                    if (p != null)
                    {
                        m.AddRange(p.getMesh(tr));
                    }
                }
            }

            return m;
        }

        /// <summary>
        /// Parsing elements this way is different from just putting the objects into spaces
        /// </summary>
        public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
        {
            // A non-empty containment list forces the node to be expanded.
            base.RequestRootNode(node, expand || containsRelations.Count > 0);
        }

        /// <summary>
        /// requestor version gathers all elements, this takes decomposition into account
        /// </summary>
        public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
        {
            // Child nodes are added in a fixed order: containment relations, then service
            // relations, then whatever the base adds.
            for (int i = 0; i < containsRelations.Count; i++)
            {
                containsRelations[i].RequestRootNode(node, false);
            }

            for (int i = 0; i < servicesRelations.Count; i++)
            {
                servicesRelations[i].RequestRootNode(node, false);
            }

            base.RequestNodes(treeView, node);
        }

        internal bool AddSpace(IfcSpace s)
        {
            // The aggregate is matched by a case-insensitive suffix of its Description under the
            // current culture; the first match decides the result through AddRelatedObject.
            for (int i = 0; i < Aggregates.Count; i++)
            {
                if (Aggregates[i].Description.EndsWith(IfcSpace.StpKeyWord, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    return Aggregates[i].AddRelatedObject(s);
                }
            }

            List<int> ints = new List<int>(); // zero attributes set

            // With no matching aggregate, a new aggregation from this element to s is created with
            // this element's KeyWord, and true is returned.
            new IfcRelAggregates(pModel, KeyWord, IfcRelDecomposes.keyWord, this, s, ints);

            return true;
        }

        internal List<IfcSpace> GetSpaces()
        {
            List<IfcSpace> l = new List<IfcSpace>();
            for (int i = 0; i < Aggregates.Count; i++)
            {
                // An aggregate is scanned only when its first related object is a space, and each
                // aggregate needs at least one related id for this lookup. Example: ids [space,
                // door, space] yield two spaces, while [door, space] yields none.
                IfcSpace space = pModel.ObjDic[Aggregates[i].RelatedObjectIds[0]] as IfcSpace;

                if (space != null)
                {
                    l.Add(space);
                    for (int j = 1; j < Aggregates[i].RelatedObjectIds.Count; j++)
                    {
                        space = pModel.ObjDic[Aggregates[i].RelatedObjectIds[j]] as IfcSpace;
                        if (space != null)
                        {
                            l.Add(space);
                        }
                    }
                }
            }
            return l;
        }

        internal bool RemoveSpace(IfcSpace s)
        {
            for (int i = 0; i < Aggregates.Count; i++)
            {
                // Only aggregates led by a space are searched. An aggregate emptied by the removal
                // is destructed, and true is returned on the first removal.
                IfcSpace first = pModel.ObjDic[Aggregates[i].RelatedObjectIds[0]] as IfcSpace;
                if (first != null)
                {
                    if (Aggregates[i].RelatedObjectIds.Remove(s.Id))
                    {
                        if (Aggregates[i].RelatedObjectIds.Count == 0)
                            Aggregates[i].Destruct(true);

                        return true;
                    }
                }
            }

            return false;
        }

        internal List<IfcBuilding> GetBuildings()
        {
            List<IfcBuilding> l = new List<IfcBuilding>();
            for (int i = 0; i < Aggregates.Count; i++)
            {
                // Same rule as in GetSpaces: an aggregate is read only when its first related
                // object is a building.
                IfcBuilding relatedBuilding = pModel.ObjDic[Aggregates[i].RelatedObjectIds[0]] as IfcBuilding;
                if (relatedBuilding != null)
                {
                    l.Add(relatedBuilding);
                    for (int j = 1; j < Aggregates[i].RelatedObjectIds.Count; j++)
                    {
                        relatedBuilding = pModel.ObjDic[Aggregates[i].RelatedObjectIds[j]] as IfcBuilding;
                        if (relatedBuilding != null)
                        {
                            l.Add(relatedBuilding);
                        }
                    }
                }
            }
            return l;
        }

        internal bool AddBuilding(IfcBuilding s)
        {
            for (int i = 0; i < Aggregates.Count; i++)
            {
                // An aggregate qualifies either by a description ending in the building keyword or
                // by holding a building first; the result of AddRelatedObject is ignored, and
                // every path returns true.
                if (Aggregates[i].Description.EndsWith(IfcBuilding.buildingKeyword, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    Aggregates[i].AddRelatedObject(s);
                    return true;
                }

                if (Aggregates[i].RelatedObjectIds.Count > 0 && pModel.ObjDic[Aggregates[i].RelatedObjectIds[0]] is IfcBuilding)
                {
                    Aggregates[i].AddRelatedObject(s);
                    return true;
                }
            }

            List<int> ints = new List<int>(); // zero attributes set
            new IfcRelAggregates(pModel, KeyWord, IfcRelDecomposes.keyWord, this, s, ints);

            return true;
        }

        internal bool RemoveBuilding(IfcBuilding s)
        {
            // The cache is cleared first so that FindOrCreateBuilding cannot return the removed
            // building.
            building = null;

            for (int i = 0; i < Aggregates.Count; i++)
            {
                // As in RemoveSpace, only aggregates whose first related object is a building are
                // searched.
                IfcBuilding first = pModel.ObjDic[Aggregates[i].RelatedObjectIds[0]] as IfcBuilding;
                if (first is IfcBuilding)
                {
                    if (Aggregates[i].RelatedObjectIds.Remove(s.Id))
                    {
                        if (Aggregates[i].RelatedObjectIds.Count == 0)
                            Aggregates[i].Destruct(true);

                        return true;
                    }
                }
            }

            return false;
        }

        internal IfcBuilding FindOrCreateBuilding(String nm)
        {
            // The name without delimiters is compared case-insensitively against Name, first with
            // the cached building and then with every aggregated building.
            String finalName = nm.Replace(Constants.STRING_DELIMITER, ""); 

            if (building != null)
            {
                if (String.Compare(building.Name, finalName, true) == 0)
                    return building;
            }

            // otherwise there are two possibilities - the name does not exist OR it can be somewhere else inside the list of buildings
            List<IfcBuilding> b = GetBuildings();

            for (int j = 0; j < b.Count; j++)
            {
                // The loop writes each candidate into the cache, so after a miss the cache holds
                // the last one scanned until the new building below replaces it.
                building = b[j];
                if (String.Compare(building.Name, finalName, true) == 0)
                    return building;
            }

            // as in the other cases, if we get here, the building with the same name is NOT present within the level;
            // hence we're creating it
            List<int> ints = new List<int>(); // zero attributes set
            // The new building receives nm as given, not finalName, and is then attached through
            // AddBuilding.
            building = new IfcBuilding(pModel, nm, null, ints);

            AddBuilding(building);

            return building;
        }

        protected bool addStorey(IfcBuildingStorey s)
        {
            for (int i = 0; i < Aggregates.Count; i++)
            {
                // A new aggregate made here is given IfcBuilding.buildingKeyword rather than the
                // storey keyword matched above.
                if (Aggregates[i].Description.EndsWith(IfcBuildingStorey.StoreyKeyWord, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    return Aggregates[i].AddRelatedObject(s);
                }
            }

            List<int> ints = new List<int>(); // zero attributes set

            new IfcRelAggregates(pModel, IfcBuilding.buildingKeyword, IfcRelDecomposes.keyWord, this, s, ints);

            return true;
        }

        public override IfcStructuralAnalysisModel FindStructAnalysisModel(bool strict)
        {
            // This element's service relations are checked first; when strict is set, the search
            // stops here.
            for (int j = 0; j < servicesRelations.Count; j++)
            {
                IfcStructuralAnalysisModel m = mModel.Entities[servicesRelations[j].RelatingSystemIndex] as IfcStructuralAnalysisModel;

                if (m is IfcStructuralAnalysisModel)
                    return m;
            }

            if (strict)
                return null;

            if (AggregateRelation == null)
                return null;

            // Otherwise the search moves to the aggregating parent with strict cleared, so it
            // climbs the aggregation chain until it finds a model or reaches a parent with no
            // AggregateRelation.
            return AggregateRelation.RelatingObject.FindStructAnalysisModel(false);
        }

        public override IfcStructuralAnalysisModel CreateOrFindStructAnalysisModel()
        {
            // Creation is delegated upward past any parent that is neither a site nor a project.
            // Example: a storey aggregated by a building, which is aggregated by a site, delegates
            // to the building; the building's parent is a site, so the building creates the model.
            IfcStructuralAnalysisModel m = this.FindStructAnalysisModel(false);

            if (m is IfcStructuralAnalysisModel)
                return m;

            if (AggregateRelation != null)
            {
                IfcObjectDefinition d = AggregateRelation.RelatingObject;

                IfcSite S = d as IfcSite;
                IfcProject P = d as IfcProject;

                if (!(S is IfcSite || P is IfcProject))
                    return d.CreateOrFindStructAnalysisModel();
            }

            List<int> ints = new List<int>();
            m = new IfcStructuralAnalysisModel(this, Name, IfcAnalysisModelTypeEnum.LOADING_3D, ints) { Description = Description };

            return m;
        }

        internal override List<Guid> BakeIntoDocument(double t, Rhino.DocObjects.Layer la, bool loadsOnly, ref int count)
        {
            List<Guid> obs = new List<Guid>();

            // Analysis models that serve this element are baked first, then this element's own
            // objects, then contained products; count is passed by reference, so every step adds
            // to one running total.
            for (int i = 0; i < servicesRelations.Count; i++)
            {
                IfcStructuralAnalysisModel m = mModel.Entities[servicesRelations[i].RelatingSystemIndex] as IfcStructuralAnalysisModel;

                if (m is IfcStructuralAnalysisModel)
                    obs.AddRange(m.CreateRhinoObjects(t, la, loadsOnly, ref count));
            }

            obs.AddRange(base.BakeIntoDocument(t, la, loadsOnly, ref count));

            for (int i = 0; i < containsRelations.Count; i++)
            {
                obs.AddRange(containsRelations[i].CreateRhinoObjects(t, la, loadsOnly, ref count));
            }

            return obs;
        }
    }
}
