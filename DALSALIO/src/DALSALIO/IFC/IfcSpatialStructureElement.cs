/*
 * Spatial structure elements carry a composition-type attribute after their spatial-element
 * fields. IfcBuilding extends this with two elevations and a postal address. The address is held
 * as an instance id into schema.dictIfcEntities, with 0 meaning none. A building links to its
 * parent through IfcRelAggregates objects. It finds its storeys by scanning its own aggregation
 * relations, and FindOrCreateStorey reuses a matching storey or creates one. Baking places the
 * building in a Rhino layer named after it.
 */
using System.Collections.Generic;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public abstract class IfcSpatialStructureElement : IfcSpatialElement
    {
        public IfcElementCompositionEnum CompositionType { get { return compositionType; } set { compositionType = value; } }
        /// <summary>
        /// NA marks an unset composition; STPData handles it per schema.
        /// </summary>
        internal IfcElementCompositionEnum compositionType = IfcElementCompositionEnum.NA;

        protected IfcSpatialStructureElement() { }

        protected IfcSpatialStructureElement(IfcSpatialStructureElement p)
            : base(p)
        {
            compositionType = p.compositionType;
        }

        protected IfcSpatialStructureElement(STPModelData m, string name, List<int> genData) : base(m, name, genData)
        {
            // IFC2x3 output needs a composition type, so new IFC2x3 elements start as ELEMENT.
            if(m.iSchema == Schema.IFC2x3)
            {
                compositionType = IfcElementCompositionEnum.ELEMENT;
            }
        }

        protected IfcSpatialStructureElement(STPModelData m, string name, IfcRepresentationItem optRep, List<int> genData) : base(m, name, optRep, genData)
        {
            if (m.iSchema == Schema.IFC2x3)
            {
                compositionType = IfcElementCompositionEnum.ELEMENT;
            }
        }

        protected static void parseFields(IfcSpatialStructureElement s, List<string> arrFields, ref int ipos)
        {
            IfcSpatialElement.parseFields(s, arrFields, ref ipos);
            string strEl = arrFields[ipos++];
            // The null marker leaves the current value, NA for a parsed instance. Any other field
            // is stripped of its start delimiter and parsed, throwing on an unknown name.
            if (strEl != UtilityIFC.str_IFCspatialstructureelement_Null_value)
            {
                s.compositionType = (IfcElementCompositionEnum)System.Enum.Parse(typeof(IfcElementCompositionEnum), strEl.Replace(UtilityIFC.str_Enumeration_start_delimiter, ""));
            }
        }

        internal override string STPData()
        {
            // Example: NA under IFC2x3 is written as ELEMENT, NA under other schemas as the empty
            // second-delimiter form, and any set value by name.
            return base.STPData() + (compositionType == IfcElementCompositionEnum.NA ? (schema.iSchema == Schema.IFC2x3 ? (UtilityIFC.str_Comma_delimiter + IfcElementCompositionEnum.ELEMENT.ToString() + UtilityIFC.str_Enumeration_end_delimiter) : UtilityIFC.str_Comma_delimiter2) : (UtilityIFC.str_Comma_delimiter + compositionType.ToString() + UtilityIFC.str_Enumeration_end_delimiter));
        }
    }

    public class IfcBuilding : IfcSpatialStructureElement
    {
        internal double elevationOfRefHeight;
        internal double elevationOfTerrain;
        /// <summary>
        /// Instance id of the postal address entity; 0 means no address and is also the test used
        /// by the tree-view methods.
        /// </summary>
        internal int postalAddressRef = 0;
        /// <summary>
        /// Cache of the storey last looked at or created by FindOrCreateStorey.
        /// </summary>
        private IfcBuildingStorey mBuildingStorey;
        
        internal static string buildingKeyword = "IFCBUILDING";

        internal double ElevationOfRefHeight { get { return elevationOfRefHeight; } set { elevationOfRefHeight = value; } }
        internal double ElevationOfTerrain { get { return elevationOfTerrain; } set { elevationOfTerrain = value; } }
        /// <summary>
        /// Assigning null stores 0; otherwise the entity's instance id is stored.
        /// </summary>
        internal IfcPostalAddress PostalAddress { get { return schema.dictIfcEntities[postalAddressRef] as IfcPostalAddress; } set { postalAddressRef = value == null ? 0 : value.iInstanceID; } }
        public override string KeyWord { get { return buildingKeyword; } }
        /// <summary>
        /// Rebuilt from the aggregation relations on every read, so the list is a fresh copy.
        /// </summary>
        public List<IfcBuildingStorey> BuildingStories { get { return GetStoreys(); } }

        internal IfcBuilding() { }

        internal IfcBuilding(IfcBuilding b) : base(b)
        {
            elevationOfRefHeight = b.elevationOfRefHeight;
            elevationOfTerrain = b.elevationOfTerrain;
            postalAddressRef = b.postalAddressRef;
        }

        public IfcBuilding(STPModelData m, string name) : this(m, name, null) { }
        public IfcBuilding(IfcSite site, string name) : this(site, name, null, new List<int>()) { }
        public IfcBuilding(STPModelData m, string name, IfcRepresentationItem optRep) : this(m, name, optRep, new List<int>()) { }
        internal IfcBuilding(STPModelData m, string name, IfcRepresentationItem optRep, List<int> genData) : base(m, name, optRep, genData)
        {
            // Creates a "Site-Buildings" aggregation relation for this building, but registers it
            // with no parent element, unlike setupSpace.
            new IfcRelAggregates(schema, "Site-Buildings", "Site-Buildings", this, genData);
        }

        internal IfcBuilding(IfcSite site, string name, IfcRepresentationItem optRep, List<int> genData) : base(site.schema, name, optRep, genData)
        {
            setupSpace(site, genData);
        }

        internal IfcBuilding(IfcBuilding building, string name, IfcRepresentationItem optRep, List<int> genData) : base(building.schema, name, optRep, genData)
        {
            setupSpace(building, genData);
        }

        /// <summary>
        /// Shared setup when the building has a site or building parent. It creates the aggregation
        /// relation and, when the parent is not null, registers this building through AddBuilding.
        /// It always creates an empty postal address and stores its instance id.
        /// </summary>
        void setupSpace(IfcSpatialElement re, List<int> genData)
        {
            new IfcRelAggregates(schema, "Site-Buildings", "Site-Buildings", this, genData);
            if (re != null)
            {
                re.AddBuilding(this);
            }
            PostalAddress = new IfcPostalAddress(schema, IfcAddressTypeEnum.NOTDEFINED, "", "", "", null, "", "", "", "", "", genData);
        }

        internal static void ParseFields(IfcBuilding a, List<string> arrFields, ref int ipos)
        {
            IfcSpatialStructureElement.parseFields(a, arrFields, ref ipos);
            // Fields follow the base fields in this fixed order: reference-height elevation,
            // terrain elevation, postal address reference. STPData writes them in the same order.
            a.elevationOfRefHeight = UtilityIFC.Options.ToDoubleIfcValue(arrFields[ipos++]);
            a.elevationOfTerrain = UtilityIFC.Options.ToDoubleIfcValue(arrFields[ipos++]);
            a.postalAddressRef = UtilityIFC.Options.ToEntityID(arrFields[ipos++]);
        }

        internal override string STPData()
        {
            return base.STPData() + UtilityIFC.cComma + UtilityIFC.Options.ToStringSTP(elevationOfRefHeight) + UtilityIFC.cComma + UtilityIFC.Options.ToStringSTP(elevationOfTerrain) + UtilityIFC.cComma + UtilityIFC.Options.FormatRefValue(postalAddressRef);
        }
        
        internal static IfcBuilding Parse(string strDef)
        {
            IfcBuilding b = new IfcBuilding();
            int ipos = 0;
            ParseFields(b, UtilityIFC.Options.ParseStringToFields(strDef), ref ipos);
            return b;
        }
        internal bool AddStorey(IfcBuildingStorey buildingStorey)
        {
            return addStorey(buildingStorey);
        }
        
        internal IfcBuildingStorey FindOrCreateStorey(string name)
        {
            // Underscores are removed before matching and the result is the stored name. For
            // example, "Level_01" becomes "Level01" and matches an existing "LEVEL01", because
            // comparisons ignore case.
            string newName = name.Replace("_", "");
            // The cached storey is checked first to skip rebuilding the storey list.
            if (mBuildingStorey != null && string.Compare(newName, mBuildingStorey.Name, true) == 0)
            {
                return mBuildingStorey;
            }
            List<IfcBuildingStorey> bsl = GetStoreys();
            for (int i = 0; i < bsl.Count; i++)
            {
                // The cache is overwritten on every iteration. When nothing matches, it is
                // replaced by the new storey below.
                mBuildingStorey = bsl[i];
                if (string.Compare(mBuildingStorey.Name, newName, true) == 0)
                {
                    return mBuildingStorey;
                }
            }
            List<int> genData = new List<int>();
            // No match: a new storey is created under this building with 0 and a fresh genData
            // list.
            mBuildingStorey = new IfcBuildingStorey(this, newName, 0, genData);
            return mBuildingStorey;
        }

        internal List<IfcBuildingStorey> GetStoreys()
        {
            List<IfcBuildingStorey> stories = new List<IfcBuildingStorey>();
            for (int i = 0; i < Aggregates.Count; i++)
            {
                IfcRelAggregates aggregates = Aggregates[i];
                // Relations whose description ends with "Storeys" contribute every related object
                // that is a storey.
                if (aggregates.Description.EndsWith("Storeys"))
                {
                    for (int j = 0; j < aggregates.RelatedObjectIds.Count; j++)
                    {
                        IfcBuildingStorey s = schema.dictIfcEntities[aggregates.RelatedObjectIds[j]] as IfcBuildingStorey;
                        if (s != null)
                        {
                            stories.Add(s);
                        }
                    }
                    continue;
                }
                // For other relations, the first related object decides. If it is not a storey the
                // whole relation is skipped; otherwise every storey in it is collected. Example:
                // [space, storey] yields nothing, while [storey, space, storey] yields two.
                // Duplicates across relations are not removed.
                if (aggregates.RelatedObjectIds.Count > 0)
                {
                    IfcBuildingStorey s = schema.dictIfcEntities[aggregates.RelatedObjectIds[0]] as IfcBuildingStorey;
                    if (s == null)
                    {
                        continue;
                    }
                    stories.Add(s);
                    for (int j = 1; j < aggregates.RelatedObjectIds.Count; j++)
                    {
                        s = schema.dictIfcEntities[aggregates.RelatedObjectIds[j]] as IfcBuildingStorey;
                        if (s != null)
                        {
                            stories.Add(s);
                        }
                    }
                }
            }
            return stories;
        }

        internal override List<System.Guid> BakeIntoDocument(double scale, Rhino.DocObjects.Layer layer, bool convertBlocks, ref int errorCode)
        {
            string name = this.Name;
            // Layer name falls back from Name to LongName to "BUILDING".
            if (string.IsNullOrEmpty(name))
            {
                name = this.LongName;
            }
            if (string.IsNullOrEmpty(name))
            {
                name = "BUILDING";
            }
            ggBasic.printMessage("renriBex Building Name:" + name + "\n");
            Rhino.DocObjects.Layer _layer = DALSALIO.DALSALIORhino.GGRhino.findLayer(name, layer, true);
            // Tags the layer's user strings so the building stage can be recognised later.
            _layer.SetUserString("ggStage", "BUILDING");
            return base.BakeIntoDocument(scale, _layer, convertBlocks, ref errorCode);
        }

        internal bool ExportRepresentationItems(string bakeAsBlockInstanceName, string bakeAsBlockInstanceDefinition, IfcGeometricRepresentationItem.IFCRepMapExport rme)
        {
            List<IfcRepresentationItem> li = GetRepresentationItems();
            // Returns false without exporting when there are no representation items.
            if (li.Count <= 0)
                return false;
            return IfcGeometricRepresentationItem.ExportMapFile(li, bakeAsBlockInstanceName, bakeAsBlockInstanceDefinition, rme);
        }

        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
        {
            // A node with a postal address is always expanded.
            base.RequestRootNode(node, expand || postalAddressRef > 0);
        }
        
        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            if (postalAddressRef > 0)
            {
                // Adds the postal address as a collapsed child of this building's node.
                schema.dictIfcEntities[postalAddressRef].RequestRootNode(node, false);
            }
        }

    }
}
