/*
 * Models IFC material layers and layer sets as STEP entities that can be built from given values,
 * parsed back from a record's field list and written out again. A layer holds a material entity
 * id, a thickness, a ventilation flag and, outside IFC2x3, a name, description, category and
 * priority. A layer set stores only the ids of its layer entities and resolves them through the
 * model whenever it needs them. Parsing and writing both branch on the schema, so the field count
 * matches IFC2x3 or later. The set also caches a total thickness and one representative material,
 * and creates usage records on request.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Collections;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcMaterialLayer : IfcMaterialDefinition
    {
        /// <summary>
        /// Entity id of the referenced material; 0 stands for none, which the tree-node methods
        /// test with "&gt; 0".
        /// </summary>
        internal int MaterialIndex = 0;
        internal double LayerThickness;
        internal IfcLogicalEnum Ventilated = IfcLogicalEnum.UNKNOWN;
        internal IfcLogicalEnum IsVentilated { get { return Ventilated; } set { Ventilated = value; } }
        internal string LayerName = Constants.notDef;
        internal string DescriptionText = Constants.notDef;
        internal string Category = Constants.notDef;
        internal double Priority;

        internal IfcMaterialLayer() : base() { }

        /// <summary>
        /// Copies only the material id, thickness and ventilation; name, description, category and
        /// priority keep their field initialisers.
        /// </summary>
        internal IfcMaterialLayer(IfcMaterialLayer other) : base(other)
        {
            MaterialIndex = other.MaterialIndex;
            LayerThickness = other.LayerThickness;
            Ventilated = other.Ventilated;
        }

        public IfcMaterialLayer(STPModelData m, IfcMaterial optMat, double thickness,
            bool isVentilated, string name, string desc, string category, double priority)
            : this(m, optMat, thickness, isVentilated, name, desc, category, priority, new List<int>())
        {
        }

        /// <summary>
        /// A given material supplies a fallback layer name and the material id; a non-empty name
        /// argument then overrides that name.
        /// </summary>
        internal IfcMaterialLayer(STPModelData m, IfcMaterial optMat, double thickness, bool isVentilated, string name,
            string desc, string category, double priority, List<int> genData) : base(m, genData)
        {
            if (null != optMat)
            {
                this.LayerName = optMat.Name;
                MaterialIndex = optMat.id;
            }

            // The sign is dropped, so a thickness of -0.2 is stored as 0.2.
            this.LayerThickness = Math.Abs(thickness);
            // The bool yields only TRUE or FALSE; UNKNOWN comes only from the initialiser or from
            // parsing.
            if (isVentilated)
                this.Ventilated = IfcLogicalEnum.TRUE;
            else
                this.Ventilated = IfcLogicalEnum.FALSE;

            // Quotes are stripped because STPData writes these values between quote delimiters;
            // only the name is also encoded here.
            if (!string.IsNullOrEmpty(name))
                this.LayerName = UtilityIFC.Options.encodeString(name.Replace(Constants.Quote, ""));
            if (!string.IsNullOrEmpty(desc))
                this.DescriptionText = desc.Replace(Constants.Quote, "");
            if (!string.IsNullOrEmpty(category))
                this.Category = category.Replace(Constants.Quote, "");
            this.Priority = priority;
        }

        internal static IfcMaterialLayer Parse(string strDef)
        {
            IfcMaterialLayer mp = new IfcMaterialLayer();
            int pos = 0;
            ParseLayerFields(mp, UtilityIFC.Options.parseFields(strDef), ref pos);
            return mp;
        }

        /// <summary>
        /// Consumes fields from ipos onward and advances it: base fields first, then material id,
        /// thickness and logical, then four more fields only for schemas other than IFC2x3.
        /// </summary>
        internal static void ParseLayerFields(IfcMaterialLayer m, List<string> arrFields, ref int ipos)
        {
            IfcMaterialDefinition.parseFields(m, arrFields, ref ipos);
            m.MaterialIndex = UtilityIFC.Options.parseId(arrFields[ipos++]);
            m.LayerThickness = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
            m.Ventilated = UtilityIFC.Options.parseLogical(arrFields[ipos++]);
            // If a record has fewer fields than the later schema expects, the list indexer throws
            // and the exception is swallowed, so the unread fields keep their defaults.
            try
            {
                // The schema comes from UtilityIFC.ModelData here, not from the entity's own model
                // as in STPData.
                if (UtilityIFC.ModelData.Schema != Schema.IFC2x3)
                {
                    m.LayerName = arrFields[ipos++].Replace(Constants.Quote, "");
                    m.DescriptionText = arrFields[ipos++].Replace(Constants.Quote, "");
                    m.Category = arrFields[ipos++].Replace(Constants.Quote, "");
                    m.Priority = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes fields in the same order Parse reads them. Under a later schema, a layer named
        /// Brick with no description or category writes: comma, quoted Brick, comma, Dollar, comma,
        /// Dollar, comma, formatted priority.
        /// </summary>
        internal override string STPData()
        {
            // Despite its name, this holds the whole optional tail of the record and stays empty
            // for IFC2x3.
            string sPriority = "";
            if (model.Schema != Schema.IFC2x3)
            {
                if (LayerName != Constants.notDef)
                    sPriority = Constants.Comma + Constants.Quote + LayerName + Constants.Quote;
                else
                    sPriority = Constants.Comma + Constants.Dollar;

                if (DescriptionText != Constants.notDef)
                    sPriority += Constants.Comma + Constants.Quote + DescriptionText + Constants.Quote;
                else
                    sPriority += Constants.Comma + Constants.Dollar;

                if (Category != Constants.notDef)
                    sPriority += Constants.Comma + Constants.Quote + Category + Constants.Quote;
                else
                    sPriority += Constants.Comma + Constants.Dollar;

                sPriority += Constants.Comma + UtilityIFC.Options.formatNumber(Priority);
            }

            string[] s = { base.STPData(),
                Constants.Comma,
                UtilityIFC.Options.formatId( MaterialIndex ),
                Constants.Comma,
                UtilityIFC.Options.formatLength( LayerThickness ),
                Constants.Comma,
                UtilityIFC.Options.formatLogical( Ventilated ),
                sPriority
            };
            return string.Concat(s);
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // A referenced material forces the node to be expandable, so its child can be shown.
            base.RequestRootNode(node, expand || MaterialIndex > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // The IfcMaterialLayer does not own the material, but if it points to it
            // we let the IfcMaterial have its own root node.
            if (MaterialIndex > 0)
                model[MaterialIndex].RequestRootNode(node, false);

            base.RequestNodes(treeView, node);
        }

        /// <summary>
        /// An id that does not resolve to an IfcMaterial gives null through the "as" cast.
        /// </summary>
        public override IfcMaterial Material
        {
            get
            {
                return model[MaterialIndex] as IfcMaterial;
            }
        }

        public override string KeyWord { get { return KeyWordValue; } }
        internal static string KeyWordValue = "IFCMATERIALLAYER";

        internal double Thickness
        {
            get { return LayerThickness; }
            set { LayerThickness = value; }
        }
        public override string Name
        {
            get
            {
                // Unset maps to an empty string on read, and an empty or null value maps back to
                // notDef on write; other values are stripped of quotes and encoded.
                return LayerName != Constants.notDef ? UtilityIFC.Options.decodeString(LayerName) : "";
            }
            set
            {
                LayerName = string.IsNullOrEmpty(value) ? Constants.notDef : UtilityIFC.Options.encodeString(value.Replace(Constants.Quote, ""));
            }
        }
        /// <summary>
        /// Uses the same notDef and empty-string mapping as Name.
        /// </summary>
        public string Description
        {
            get
            {
                return DescriptionText != Constants.notDef ? UtilityIFC.Options.decodeString(DescriptionText) : "";
            }
            set
            {
                DescriptionText = string.IsNullOrEmpty(value) ? Constants.notDef : UtilityIFC.Options.encodeString(value.Replace(Constants.Quote, ""));
            }
        }
    }

    /// <summary>
    /// Holds layer entity ids rather than layer objects; every access to a layer goes through the
    /// model.
    /// </summary>
    public class IfcMaterialLayerSet : IfcMaterialDefinition
    {
        //attribute
        private List<int> materialLayers = new List<int>();
        //derived attribute
        private double totalThickness;
        /// <summary>
        /// notDef means unset and is written as the Dollar marker.
        /// </summary>
        private string layerSetName = Constants.notDef;
        internal string LayerSetDescription = Constants.notDef;
        /// <summary>
        /// optThickness and optMaterial cache the result of GetUniformValues; a non-null
        /// optMaterial marks the cache as filled.
        /// </summary>
        private double optThickness;
        private IfcMaterial optMaterial;
        /// <summary>
        /// Usage records made by FindOrAddUsage; Destruct passes on to each of them.
        /// </summary>
        private List<MaterialLayerSetUsage> directions = new List<MaterialLayerSetUsage>();

        internal IfcMaterialLayerSet() : base() { }

        /// <summary>
        /// Copies the id list into a new list so the two sets do not share it. Thickness, caches
        /// and usages are not copied, so the copy sums its thickness again on first use.
        /// </summary>
        internal IfcMaterialLayerSet(IfcMaterialLayerSet other) : base(other)
        {
            materialLayers = new List<int>(other.materialLayers.ToArray());
            layerSetName = other.layerSetName;
            LayerSetDescription = other.LayerSetDescription;
        }
        private IfcMaterialLayerSet(STPModelData m, string lsn, string desc, List<int> genData) :
            base(m, genData)
        {
            if (!string.IsNullOrEmpty(lsn))
                this.layerSetName = UtilityIFC.Options.encodeString(lsn.Replace(Constants.Quote, ""));

            if (!string.IsNullOrEmpty(desc))
                this.LayerSetDescription = desc.Replace(Constants.Quote, "");
        }

        public IfcMaterialLayerSet(IfcMaterialLayer layer, string name, string desc)
            : this(layer, name, desc, new List<int>())
        {
        }

        /// <summary>
        /// The set takes its model from the layer and starts its total at that layer's thickness.
        /// </summary>
        internal IfcMaterialLayerSet(IfcMaterialLayer layer, string name, string desc, List<int> genData)
            : this(layer.model, name, desc, genData)
        {
            materialLayers.Add(layer.id);
            totalThickness = layer.LayerThickness;
        }

        public IfcMaterialLayerSet(List<IfcMaterialLayer> layers, string name, string desc)
            : this(layers, name, desc, new List<int>())
        {
        }

        /// <summary>
        /// Reads layers[0] for the model, so an empty list throws. Two layers of 0.1 and 0.25 give
        /// a total of 0.35.
        /// </summary>
        internal IfcMaterialLayerSet(List<IfcMaterialLayer> layers, string name, string desc, List<int> genData)
            : this(layers[0].model, name, desc, genData)
        {
            for (int i = 0; i < layers.Count; i++)
            {
                materialLayers.Add(layers[i].id);
                totalThickness += layers[i].LayerThickness;
            }
        }

        internal static IfcMaterialLayerSet Parse(string strDef)
        {
            IfcMaterialLayerSet mls = new IfcMaterialLayerSet();
            int pos = 0;
            ParseLayerSetFields(mls, UtilityIFC.Options.parseFields(strDef), ref pos);
            return mls;
        }

        /// <summary>
        /// IFC2x3 records have no description field. This method has no try/catch, so a short
        /// record throws here.
        /// </summary>
        internal static void ParseLayerSetFields(IfcMaterialLayerSet m, List<string> arrFields, ref int ipos)
        {
            IfcMaterialDefinition.parseFields(m, arrFields, ref ipos);
            m.materialLayers = UtilityIFC.Options.parseIdArray(arrFields[ipos++]);
            m.layerSetName = arrFields[ipos++].Replace(Constants.Quote, "");
            if (UtilityIFC.ModelData.Schema != Schema.IFC2x3)
                m.LayerSetDescription = arrFields[ipos++].Replace(Constants.Quote, "");
        }

        /// <summary>
        /// Usages are destructed before the set itself.
        /// </summary>
        public override bool Destruct(bool children)
        {
            for (int i = 0; i < directions.Count; i++)
                directions[i].Destruct(children);

            return base.Destruct(children);
        }

        internal override string STPData()
        {
            // Reads materialLayers[0] directly, so at least one layer id is assumed. The remaining
            // ids follow, comma-separated, after the first, all in one bracketed list.
            string layerString = base.STPData() + Constants.COMMAOPENBRACKET + UtilityIFC.Options.formatId(materialLayers[0]);
            for (int i = 1; i < materialLayers.Count; i++)
                layerString += Constants.Comma + UtilityIFC.Options.formatId(materialLayers[i]);

            return layerString + Constants.EndListArray + Constants.Comma + ((layerSetName == Constants.notDef) ? Constants.Dollar : Constants.Quote + layerSetName + Constants.Quote)
                + ((model.Schema == Schema.IFC2x3) ? "" : (LayerSetDescription == Constants.notDef) ? Constants.Comma + Constants.Dollar : Constants.Comma + Constants.Quote + LayerSetDescription + Constants.Quote);
        }

        /// <summary>
        /// Sums only while the total is not positive, so a computed total is kept afterwards even
        /// if the layers change. Parsed sets start at 0 and sum on first call. A non-layer id makes
        /// the "as" cast null and the property access throws.
        /// </summary>
        internal double RecalculateThickness()
        {
            if (totalThickness <= 0)
            {
                foreach (int index in materialLayers)
                {
                    totalThickness += (model[index] as IfcMaterialLayer).LayerThickness;
                }
            }
            return totalThickness;
        }
        // The total thickness of the layers.
        internal double Thickness { get { return RecalculateThickness(); } }

        /// <summary>
        /// Reuses a usage when direction and sense match and the depth lies within model.Tolerance.
        /// With a tolerance of 0.001 and a stored depth of 0.5, a request for 0.5004 returns the
        /// existing usage. Otherwise a new usage is created and kept.
        /// </summary>
        internal MaterialLayerSetUsage FindOrAddUsage(IfcLayerSetDirectionEnum layerDirection, IfcDirectionSenseEnum directionSense, double offsetFromReferenceLine)
        {
            for (int i = 0; i < directions.Count; i++)
            {
                var direction = directions[i];
                if (direction.Direction == layerDirection && direction.Sense == directionSense && Math.Abs(offsetFromReferenceLine - direction.Depth) < model.Tolerance)
                    return direction;
            }
            List<int> genData = new List<int>();
            MaterialLayerSetUsage mlsd = new MaterialLayerSetUsage(model, this, layerDirection, directionSense, offsetFromReferenceLine, genData);
            directions.Add(mlsd);
            return mlsd;
        }

        /// <summary>
        /// One layer gives its own thickness and material. With several layers, the first one whose
        /// Category matches Constants.Envelope, ignoring case, is used. If none matches, the result
        /// is 0 and null and nothing is cached. Because the cache test is on optMaterial, a result
        /// with a null material is worked out again on every call.
        /// </summary>
        internal void GetUniformValues(out double thickness, out IfcMaterial optMat)
        {
            if (null != optMaterial)
            {
                thickness = optThickness;
                optMat = optMaterial;
                return;
            }
            List<IfcMaterialLayer> layers = Layers;
            thickness = 0;
            optMat = null;
            if (layers.Count == 1)
            {
                thickness = optThickness = layers[0].LayerThickness;
                optMaterial = optMat = layers[0].Material;
            }
            else
            {
                foreach (IfcMaterialLayer l in layers)
                {
                    if (string.Compare(l.Category, Constants.Envelope, true) == 0)
                    {
                        thickness = optThickness = l.LayerThickness;
                        optMaterial = optMat = l.Material;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list on every access; an id whose entity is not a layer throws on the cast.
        /// </summary>
        internal List<IfcMaterialLayer> Layers
        {
            get
            {
                return materialLayers.ConvertAll<IfcMaterialLayer>(IfcMaterialLayerId);
            }
        }

        internal string LayerSetName
        {
            // Returns the stored value as it is, or an empty string when unset.
            get { return layerSetName != Constants.notDef ? layerSetName : ""; }
            set { layerSetName = string.IsNullOrEmpty(value) ? Constants.notDef : UtilityIFC.Options.encodeString(value.Replace(Constants.Quote, "")); }
        }

        public override IfcMaterial Material
        {
            get
            {
                // A material is reported only when the set has exactly one layer.
                return materialLayers.Count == 1 ? Layers[0].Material : null;
            }
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            base.RequestRootNode(node, expand || materialLayers.Count > 0);
        }

        public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Each referenced layer gets its own root node under the set's node.
            for (int i = 0; i < materialLayers.Count; i++)
                model[materialLayers[i]].RequestRootNode(node, false);
        }

        public override string Name
        {
            get { return LayerSetName; }
            set { LayerSetName = value; }
        }

        /// <summary>
        /// Converter used by Layers in ConvertAll; this is a direct cast, so it throws on a wrong
        /// entity type.
        /// </summary>
        private IfcMaterialLayer IfcMaterialLayerId(int i)
        {
            return (IfcMaterialLayer)model[i]; 
        }

        public override string KeyWord { get { return KeyWordValue; } }

        internal static string KeyWordValue = "IFCMATERIALLAYERSET";
    }
}
