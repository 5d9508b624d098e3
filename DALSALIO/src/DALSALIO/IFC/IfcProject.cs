/*
 * Models the project at the top of the spatial tree, linked to its first site or building through
 * its first aggregation relation. The private constructors register the instance as the model's
 * Project and default an empty name. The other constructors chain to them and then add an
 * aggregation from the project to the given site or building. Most lookups read Aggregates[0] and
 * its first related object, resolving it as a site or a building, and return null, zero or an
 * empty list when there is no aggregation. ExportToLayer bakes the project into Rhino layers.
 * CleanAndSave removes sketch-view subcontexts, repairs entities and writes the file.
 */
using System;
using System.Collections.Generic;
using static DALSALIO.Units;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.DALSALIORhino;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcProject : IfcContext
    {
        public override string KeyWord
        {
            get { return ProjectKeyWord; }
        }
        internal IfcProject() {}
        internal IfcProject(IfcProject other) : base((IfcContext)other) { }
        public IfcProject(IfcSite site, string name, Length l) : this(site, name, l, new List<int>()) { }
        public IfcProject(IfcBuilding building, string name, Length l)
            : this(building, name, l, new List<int>()) { }
        /// <summary>
        /// Chains through the site's model, so the project is registered before the aggregation is
        /// created. The same entityId list is passed to both steps.
        /// </summary>
        internal IfcProject(IfcSite site, string name, Length length, List<int> entityId)
            : this(site.mModel, name, length, entityId)
        { new IfcRelAggregates(site.mModel, ResourceStrings.LookupString(6209), ResourceStrings.LookupString(23207), (IfcObjectDefinition)this, (IfcObjectDefinition)site, entityId); }
        internal IfcProject(IfcSite site, string name, IfcUnitAssignment units, List<int> entityId)
            : this(site.mModel, name, units, entityId)
        { new IfcRelAggregates(site.mModel, ResourceStrings.LookupString(6209), ResourceStrings.LookupString(23207), (IfcObjectDefinition)this, (IfcObjectDefinition)site, entityId); }
        /// <summary>
        /// Same as the site form, but the aggregation uses description lookup 3614, the string
        /// FindOrCreateBuilding also uses as its default building name.
        /// </summary>
        internal IfcProject(IfcBuilding building, string name, Length length, List<int> entityId)
            : this(building.mModel, name, length, entityId)
        { new IfcRelAggregates(building.mModel, ResourceStrings.LookupString(6209), ResourceStrings.LookupString(3614), (IfcObjectDefinition)this, (IfcObjectDefinition)building, entityId); }
        internal IfcProject(IfcBuilding building, string name, IfcUnitAssignment units, List<int> entityId)
            : this(building.mModel, name, units, entityId)
        { new IfcRelAggregates(building.mModel, ResourceStrings.LookupString(6209), ResourceStrings.LookupString(3614), (IfcObjectDefinition)this, (IfcObjectDefinition)building, entityId); }
        /// <summary>
        /// Sets the model's Project to this instance, replacing any earlier one. It then keeps the
        /// Name the base constructor set, or falls back to lookup 23210 when that is empty.
        /// </summary>
        private IfcProject(STPModelData stpModelData, string name,
            Length l, List<int> entity_id)
            : base(stpModelData, name, l, entity_id)
        {
            stpModelData.Project = this;
            if (string.IsNullOrEmpty(this.Name) == false) { } // if specified by user
            else Name = ResourceStrings.LookupString(23210);
        }
        private IfcProject(STPModelData stpModelData, string name,
            IfcUnitAssignment c, List<int> entity_id)
            : base(stpModelData, name, c, entity_id)
        {
            stpModelData.Project = this;
            if (string.IsNullOrEmpty(this.Name) == false) { } // if specified by user
            else Name = ResourceStrings.LookupString(23210);
        }

        internal static void ReadAttributes(IfcProject project, List<string> fields, ref int index)
        { IfcContext.ParseContextFields(project, fields, ref index); }

        internal static IfcProject Parse(string strDef)
        {
            IfcProject res = new IfcProject();
            int index = 0;
            {
                ReadAttributes(res, UtilityIFC.Helper.Split(strDef), ref index);
                return res;
            }
        }

        public override bool Destruct(bool children)
        {
            return base.Destruct(children);
        }
        /// <summary>
        /// Uses only the first related object of the first aggregation. It returns null when there
        /// is no aggregation or that object is not a spatial element, and it expects that
        /// aggregation to hold at least one related object.
        /// </summary>
        public IfcSpatialElement RootElement
        {
            get
            {
                if ((this.Aggregates.Count == 0)) { return null; }
                {
                    return (((object)(this.Aggregates[0].RelatedObjects[0])) as IfcSpatialElement);
                }
            }
        }

        /// <summary>
        /// Same lookup as RootElement, but it returns null when the first child is a building
        /// rather than a site.
        /// </summary>
        internal IfcSite GetUppermostSite()
        {
            if ((this.Aggregates.Count == 0)) { return null; }
            {
                return (((object)(this.Aggregates[0].RelatedObjects[0])) as IfcSite);
            }
        }
        public IfcSite UppermostSite
        {
            get { return GetUppermostSite(); }
        }
        /// <summary>
        /// Resolves the first child through the model's entity table by id. A building is returned
        /// directly, and a site yields its first building or null. Any other entity gives null.
        /// </summary>
        public IfcBuilding UppermostBuilding
        {
            get
            {
                if ((this.Aggregates.Count == 0)) { return null; }
                STPEntity entity = this.mModel.Entities[this.Aggregates[0].RelatedObjectIds[0]];
                IfcBuilding building = entity as IfcBuilding;
                if ((building != null)) { return building; }
                IfcSite site = entity as IfcSite;
                if ((site == null)) { return null; }
                List<IfcBuilding> buildings = site.GetBuildings();
                if ((buildings.Count > 0)) { return buildings[0]; }
                return null;
            }
        }
        /// <summary>
        /// With a site on top, returns that site's buildings. Otherwise it returns the top building
        /// followed by whatever that building's GetBuildings returns. No aggregation gives an empty
        /// list.
        /// </summary>
        internal List<IfcBuilding> GetBuildings()
        {
            List<IfcBuilding> res = new List<IfcBuilding>();
            IfcSite site = GetUppermostSite();
            if (site != null)
            {
                res.AddRange(site.GetBuildings());
            }
            else
            {
                IfcBuilding building = UppermostBuilding;
                if (building != null)
                {
                    res.Add(building);
                    res.AddRange(building.GetBuildings());
                }
            }
            return res;
        }
        /// <summary>
        /// An empty name falls back to lookup 3614. With no aggregation, it creates a building with
        /// no representation item and aggregates it under the project, both sharing one new entity
        /// id list. If the top child is a building, that building is returned whatever name was
        /// asked for. Otherwise the top child is cast to a site and asked to find or create the
        /// named building, which throws if the child is neither type.
        /// </summary>
        internal IfcBuilding FindOrCreateBuilding(string bldgName)
        {
            string name = string.IsNullOrEmpty(bldgName) ? ResourceStrings.LookupString(3614) : bldgName;
            if (this.Aggregates == null || this.Aggregates.Count == 0)
            {
                List<int> entityId = new List<int>();
                IfcBuilding created = new IfcBuilding(this.mModel, name, (IfcRepresentationItem)null, entityId);
                new IfcRelAggregates(this.mModel, ResourceStrings.LookupString(6209), ResourceStrings.LookupString(3614), (IfcObjectDefinition)this, (IfcObjectDefinition)created, entityId);
                return created;
            }
            STPEntity entity = this.mModel.Entities[this.Aggregates[0].RelatedObjectIds[0]];
            IfcBuilding building = entity as IfcBuilding;
            if (building != null) { return building; }
            return ((IfcSite)entity).FindOrCreateBuilding(name);
        }

        /// <summary>
        /// Scans the whole model table, so its cost grows with the model size; null entries and
        /// non-IfcObjectDefinition entries are skipped.
        /// </summary>
        internal List<IfcObjectDefinition> AllDefinitions
        {
            get
            {
                List<IfcObjectDefinition> res = new List<IfcObjectDefinition>();
                int count = this.mModel.Entities.Count;
                for (int i = 0; i < count; i++)
                {
                    IfcObjectDefinition definition = this.mModel.Entities[i] as IfcObjectDefinition;
                    if ((definition != null)) { res.Add(definition); }
                }
                return res;
            }
        }
        /// <summary>
        /// Creates or finds each material first, then uses the CAD scale times the project's unit
        /// scale for every bake; for example 1000 and 0.001 give a scale of 1. The layer name tries
        /// Name, then LongName, then lookup 6240. The method returns false after the progress
        /// message when there is no aggregation or no root element. Otherwise it bakes standalone
        /// structural items, then the root, and returns true.
        /// </summary>
        internal bool ExportToLayer(bool defineTypes,
                List<IfcRepresentationMap> representationMaps,
                Layer parentLayer,
                bool bakeChildren,
                List<IfcStructuralItem> structuralItems,
                ref int counter)
        {
            foreach (KeyValuePair<string, IfcMaterial> pair in Materials)
            {
                pair.Value.createOrFindMaterial();
            }
            double scaleToCad = GGRhino.mScaleToCAD;
            double scale = scaleToCad * GetUnitScale();
            string layerName = Name;
            if (string.IsNullOrEmpty(layerName))
            {
                layerName = LongName;
            }
            if (string.IsNullOrEmpty(layerName))
            {
                layerName = ResourceStrings.LookupString(6240);
            }
            Layer projectLayer = GGRhino.findLayer(layerName, parentLayer, true);
            projectLayer.SetUserString(ResourceStrings.LookupString(7407), ResourceStrings.LookupString(6240));
            // Types go on the project layer, while representation maps go on a separate top-level
            // layer named by lookup 7544. The types come from the model's registered Project.
            if (defineTypes)
            {
                Layer mapLayer = GGRhino.findLayer(ResourceStrings.LookupString(7544), (Layer)null, true);
                List<IfcTypeProduct> types = this.mModel.Project.GetDeclaredTypes();
                for (int p = 0; p < types.Count; p++)
                {
                    types[p].AddToLayer(projectLayer, this.mModel.Tolerance);
                }
                for (int q = 0; q < representationMaps.Count; q++)
                {
                    representationMaps[q].DefineInstance(mapLayer, "", "", this.mModel.Tolerance);
                }
            }
            ggBasic.printMessage(ResourceStrings.LookupString(23898) + Name + ResourceStrings.LookupString(3800));
            if (this.Aggregates.Count == 0)
            {
                return false;
            }
            // Items assigned to a group that is an IfcStructuralAnalysisModel are skipped, and
            // every other non-member item is baked.
            for (int t = 0; (t < structuralItems.Count); t++)
            {
                IfcStructuralItem item = structuralItems[t];
                List<IfcRelAssigns> relations = item.AssignedRelations;
                bool inAnalysisModel = false;
                foreach (IfcRelAssigns relation in relations)
                {
                    IfcRelAssignsToGroup toGroup = relation as IfcRelAssignsToGroup;
                    if (toGroup != null && toGroup.RelatingGroup is IfcStructuralAnalysisModel)
                    {
                        inAnalysisModel = true;
                        break;
                    }
                }
                if (!inAnalysisModel)
                {
                    // A member is baked when it has no assignments, or when the export flag is 0
                    // and it has no physical part. Because && binds tighter than ||, the
                    // no-assignment case bakes whatever the flag is.
                    IfcStructuralMember member = item as IfcStructuralMember;
                    if (member == null)
                        structuralItems[t].BakeIntoDocument(scale, projectLayer, true, ref counter);
                    else if (ModelContext.ExportFlag == 0 && member.PhysicalPart == null || member.Assignments.Count == 0)
                        member.BakeIntoDocument(scale, projectLayer, true, ref counter);
                }
            }
            IfcSpatialElement root = RootElement;
            if ((root == null)) return false;
            root.BakeIntoDocument(scale, projectLayer, bakeChildren, ref counter);
            return true;
        }
        /// <summary>
        /// Delegates to the top site or building, and returns 0 when there is no aggregation or the
        /// top entity is another type.
        /// </summary>
        internal override int SelectObjects()
        {
            if ((this.Aggregates.Count == 0)) return 0;
            STPEntity entity = this.mModel.Entities[this.Aggregates[0].RelatedObjectIds[0]];
            IfcSite site = entity as IfcSite;
            if ((site != null)) return site.SelectObjects();
            IfcBuilding building = entity as IfcBuilding;
            if ((building != null)) return building.SelectObjects();
            return 0;
        }
        /// <summary>
        /// Returns a new empty list in each fallback case, so callers never get null.
        /// </summary>
        internal List<Mesh> GetMeshes(Transform transform)
        {
            if ((this.Aggregates.Count == 0)) return new List<Mesh>();
            STPEntity entity = this.mModel.Entities[this.Aggregates[0].RelatedObjectIds[0]];
            IfcSite site = entity as IfcSite;
            if ((site != null)) return site.getMesh(transform);
            IfcBuilding building = entity as IfcBuilding;
            if ((building != null)) return building.getMesh(transform);
            return new List<Mesh>();
        }
        /// <summary>
        /// Asks the base to make the node expandable when expansion was requested or the project
        /// has aggregations or declarations.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, (expand || (this.Aggregates.Count > 0) || (this.declarations.Count > 0)));
        }

        /// <summary>
        /// Removes the placeholder child before the base adds real nodes; declaration nodes are
        /// added, collapsed, only when the export flag is non-zero.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            node.RemoveDummyNode();
            base.RequestNodes(treeView, node);
            if ((ModelContext.ExportFlag == 0)) return;
            for (int i = 0; (i < this.declarations.Count); i++)
            {
                this.declarations[i].RequestRootNode(node, false);
            }
        }
        /// <summary>
        /// Clears the static IfcSlab.msuls list shared by every caller and destroys each
        /// sketch-view subcontext with its children. It then runs repair on every non-null entity
        /// from index 1, so entry 0 is never repaired, and finally writes the model file.
        /// </summary>
        internal void CleanAndSave()
        {
            STPModelData model = this.mModel;
            List<IfcMaterialLayerSet> layerSets = IfcSlab.msuls;
            layerSets.Clear();
            List<IfcRepresentationContext> contexts = RepresentationContexts;
            foreach (IfcRepresentationContext context in contexts)
            {
                IfcGeometricRepresentationContext geometricContext = context as IfcGeometricRepresentationContext;
                if (geometricContext != null)
                {
                    List<IfcGeometricRepresentationSubContext> subContexts = geometricContext.SubContexts;
                    foreach (IfcGeometricRepresentationSubContext subContext in subContexts)
                    {
                        if (subContext.Projection == IfcGeometricProjectionEnum.SKETCH_VIEW)
                        {
                            subContext.Destruct(true);
                        }
                    }
                }
            }
            for (int i = 1; i < model.Entities.Count; i++)
            {
                STPEntity entity = model.Entities[i];
                if ((entity != null)) entity.repair();
            }
            model.WriteFile();
        }
        internal static string ProjectKeyWord = ResourceStrings.LookupString(23885);

    }
}
