/*
 * Base for context entities that hold model-wide settings. It keeps name strings, representation
 * contexts and a unit assignment, the last two as STEP ids, plus property relations, declarations,
 * materials, layers and groups. Text attributes stay in encoded STEP form with $ meaning unset,
 * and the public properties decode them on read. Ids are resolved through the shared model's
 * entity table only when a getter, tree method or ApplyTolerance runs, so those entities must be
 * in mModel.Entities by then. ParseContextFields and STPData handle the same five fields in the
 * same order after the base fields.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public abstract class IfcContext : IfcObjectDefinition,
                                       IfcObjectDefinitionSelect,
                                       IfcInterface
    {
        /// <summary>
        /// STEP id of the unit assignment. 0 means none: STPData writes it as $, and RequestNodes
        /// shows it only when positive.
        /// </summary>
        private int unitAssignmentId;

        // attributes
        public string ObjectType
        {
            get { return objectType == "$" ? "" : UtilityIFC.Options.Decode(objectType); }
            // An empty or null value becomes $, so STPData writes a bare $ instead of an empty
            // quoted string.
            set { objectType = String.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value); }
        }

        public string LongName
        {
            get { return longName == "$" ? "" : UtilityIFC.Options.Decode(longName); }
            // Apostrophes are removed before encoding because STPData wraps the stored text in
            // single quotes.
            set { longName = String.IsNullOrEmpty(value) ? "" : UtilityIFC.Options.Encode(value.Replace("'", "")); }
        }

        internal string Phase
        {
            // Phase reads and writes the description field: empty input becomes $ and apostrophes
            // are removed.
            get { return description == "$" ? "" : UtilityIFC.Options.Decode(description); }
            set { description = String.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value.Replace("'", "")); }
        }

        public List<IfcRepresentationContext> RepresentationContexts
        {
            get
            {
                // Each id is looked up in the model. If an id's entity is not an
                // IfcRepresentationContext, the list gets a null entry in its place.
                return representationContextIds.ConvertAll<IfcRepresentationContext>(ToRepresentationContext);
            }
        }

        internal IfcUnitAssignment UnitAssignment
        {
            // Null when the id's entity is not an IfcUnitAssignment; InitializeUnits and
            // GetUnitScale check for that.
            get { return mModel.Entities[unitAssignmentId] as IfcUnitAssignment; }
        }

        public List<IfcRelDefinesByProperties> IsDefinedBy
        {
            get { return definedByProperties; }
        }

        public List<IfcRelDeclares> Declares
        {
            get { return declarations; }
        }

        public STPModelData Model
        {
            get { return mModel; }
        }

        // data
        internal string objectType = "$";
        private string longName = "$";
        private string description = "$";
        internal List<int> representationContextIds = new List<int>();
        internal List<IfcRelDefinesByProperties> definedByProperties = new List<IfcRelDefinesByProperties>();
        internal List<IfcRelDeclares> declarations = new List<IfcRelDeclares>();
        /// <summary>
        /// Keyed by material name and filled on demand by GetOrAddMaterial.
        /// </summary>
        public Dictionary<string, IfcMaterial> Materials = new Dictionary<string, IfcMaterial>();
        /// <summary>
        /// Keyed by layer name and filled on demand by GetOrAddPresentationLayer.
        /// </summary>
        internal Dictionary<string, SpaceGroup> presentationLayers = new Dictionary<string, SpaceGroup>();
        internal Dictionary<string, IfcGroup> groups = new Dictionary<string, IfcGroup>();

        // construction
        protected IfcContext() : base()
        {
        }

        protected IfcContext(IfcContext o) : base(o)
        {
            objectType = o.objectType;
            longName = o.longName;
            description = o.description;
            // The id list is copied so that adding to the copy leaves the source unchanged. The
            // relation lists and dictionaries are not copied and start empty.
            representationContextIds = new List<int>(o.representationContextIds.ToArray());
            unitAssignmentId = o.unitAssignmentId;
        }

        internal IfcContext(STPModelData f, string name, Units.Length units, List<int> secondSetOfEntities) : base(f, secondSetOfEntities)
        {
            Name = name;
            // The model's current representation context, when present, becomes the first entry in
            // the id list.
            if (f.RepresentationContext != null)
                representationContextIds.Add(f.RepresentationContext.StepId);
            // A new unit assignment is created with the given length unit, and only its StepId is
            // kept on this context.
            IfcUnitAssignment unit = new IfcUnitAssignment(f, secondSetOfEntities);
            unit.AddLengthUnit(units, secondSetOfEntities);
            unitAssignmentId = unit.StepId;
            Aggregates.Clear();
        }

        internal IfcContext(STPModelData f, string name, IfcUnitAssignment unitAssignment, List<int> secondSetOfEntities) : base(f, secondSetOfEntities)
        {
            Name = name;
            if (f.RepresentationContext != null)
                representationContextIds.Add(f.RepresentationContext.StepId);
            unitAssignmentId = unitAssignment.StepId;
            Aggregates.Clear();
        }

        // methods
        internal static void ParseContextFields(IfcContext o, List<string> p, ref int q)
        {
            // Reads five tokens after the base fields: object type, long name, description,
            // context ref list and unit assignment ref. Quotes are removed but the text stays
            // encoded, so 'Site' is stored as Site while $ stays $.
            parseFields(o, p, ref q);
            o.objectType = p[q++].Replace("'", "");
            o.longName = p[q++].Replace("'", "");
            o.description = p[q++].Replace("'", "");
            string temp = p[q++];
            // A $ token keeps the empty list set at construction; any other token is parsed as a
            // list of references.
            if (temp != "$") o.representationContextIds = UtilityIFC.Options.ParseRefs(temp);
            o.unitAssignmentId = UtilityIFC.Options.ParseRefValue(p[q++]);
        }

        internal override string STPData()
        {
            // Unset text is written as a bare $ and set text is wrapped in single quotes.
            string str = base.STPData() + "," + (objectType == "$" ? "$" : "'" + objectType + "'") +
                             "," + (longName == "$" ? "$" : "'" + longName + "'") +
                             "," + (description == "$" ? "$" : "'" + description + "'");
            // With two ids the output is a parenthesised pair, each id formatted by
            // FormatRefValue. With no ids the list is written as $.
            if (representationContextIds.Count > 0)
            {
                str += ",(" + UtilityIFC.Options.FormatRefValue(representationContextIds[0]);
                for (int i = 1; i < representationContextIds.Count; i++)
                    str += "," + UtilityIFC.Options.FormatRefValue(representationContextIds[i]);
                return str + ")," + (unitAssignmentId == 0 ? "$" : UtilityIFC.Options.FormatRefValue(unitAssignmentId));
            }
            return str + ",$," + (unitAssignmentId == 0 ? "$" : UtilityIFC.Options.FormatRefValue(unitAssignmentId));
        }

        public override bool Destruct(bool children)
        {
            // Iterates from the end so the loop stays valid if a call removes entries from
            // definedByProperties.
            for (int i = definedByProperties.Count - 1; i >= 0; i--)
                definedByProperties[i].RemoveRelatedObject(this);

            return base.Destruct(children);
        }

        internal override List<IfcPropertySetDefinition> GetPropertySets()
        {
            return definedByProperties.ConvertAll<IfcPropertySetDefinition>(ToPropertySetDefinition);
        }

        public List<IfcTypeProduct> GetDeclaredTypes()
        {
            List<IfcTypeProduct> typeProducts = new List<IfcTypeProduct>();
            // Only IfcTypeProduct definitions from the declaration relations are kept; other
            // definitions are skipped.
            foreach (IfcRelDeclares declares in Declares)
                foreach (IfcDefinitionSelect declared in declares.RelatedDefinitions)
                {
                    IfcTypeProduct typeProduct = declared as IfcTypeProduct;
                    if (typeProduct == null)
                        continue;
                    typeProducts.Add(typeProduct);
                }
            // fallback is all
            if (typeProducts.Count == 0)
                for (int i = 1; i < mModel.Entities.Count; i++)
                {
                    IfcTypeProduct typeProduct = mModel.Entities[i] as IfcTypeProduct;
                    if (typeProduct != null)
                        typeProducts.Add(typeProduct);
                }
            return typeProducts;
        }

        public List<IfcGroup> GetGroups()
        {
            List<IfcGroup> groups = new List<IfcGroup>();
            // Scans the whole entity table from index 1, independent of the groups dictionary that
            // GetOrAddGroup fills.
            for (int i = 1; i < mModel.Entities.Count; i++)
            {
                IfcGroup group = mModel.Entities[i] as IfcGroup;
                if (group != null)
                    groups.Add(group);
            }
            return groups;
        }

        public void AddDeclared(IfcDefinitionSelect o)
        {
            // With no declarations, a new IfcRelDeclares is built for this context and the
            // definition. Otherwise the definition is added to the first existing relation.
            if (declarations.Count == 0)
                new IfcRelDeclares(this, o, new List<int>());
            else
                declarations[0].AddDefinition(o);
        }

        internal void AddRepresentationContext(IfcRepresentationContext representationContext)
        {
            representationContextIds.Add(representationContext.StepId);
        }

        internal void InitializeUnits()
        {
            IfcUnitAssignment unitAssignment = UnitAssignment;
            if (unitAssignment != null)
                unitAssignment.AddDerivedUnits();
        }

        internal double GetUnitScale()
        {
            IfcUnitAssignment unitAssignment = UnitAssignment;
            if (unitAssignment != null)
                return unitAssignment.LengthScale;
            // Falls back to 1 when no unit assignment resolves, so callers can multiply by the
            // result without a null check.
            return 1;
        }

        internal void ApplyTolerance()
        {
            // The first geometric representation context in list order sets the model tolerance
            // and later ones are ignored. With none, the tolerance is left unchanged.
            for (int i = 0; i < representationContextIds.Count; i++)
            {
                IfcGeometricRepresentationContext c = mModel.Entities[representationContextIds[i]] as IfcGeometricRepresentationContext;
                if (c != null)
                {
                    mModel.Tolerance = c.Precision;
                    break;
                }
            }
            GetUnitScale();
        }

        internal IfcMaterial GetOrAddMaterial(string name)
        {
            // A material is created on the first request for a name; later calls with that name
            // return the stored instance.
            if (!Materials.ContainsKey(name))
            {
                IfcMaterial o = new IfcMaterial(mModel, name, "", "", new List<int>());
                Materials.Add(o.Name, o);
                return o;
            }
            return Materials[name];
        }

        internal SpaceGroup GetOrAddPresentationLayer(string name)
        {
            if (!presentationLayers.ContainsKey(name))
            {
                // A layer is created once per name and reused afterwards.
                List<int> secondSetOfEntities = new List<int>();
                SpaceGroup o = new SpaceGroup(mModel, name, secondSetOfEntities);
                presentationLayers.Add(o.Name, o);
                return o;
            }
            return presentationLayers[name];
        }

        internal IfcGroup GetOrAddGroup(string name)
        {
            // A group is created once per name and reused afterwards.
            if (!groups.ContainsKey(name))
            {
                IfcGroup o = new IfcGroup(mModel, name, new List<int>());
                groups.Add(o.Name, o);
                return o;
            }
            return groups[name];
        }

        // node
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node is expandable when asked, or when there is something to list under it:
            // contexts, a unit assignment or property relations.
            base.RequestRootNode(node, expand || representationContextIds.Count > 0 || unitAssignmentId > 0 || definedByProperties.Count > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Children are added in a fixed order: representation contexts, then the unit
            // assignment, then each relation's property definition.
            for (int i = 0; i < representationContextIds.Count; i++)
            {
                STPEntity o = mModel.Entities[representationContextIds[i]];
                o.RequestRootNode(node, false);
            }
            if (unitAssignmentId > 0)
                mModel.Entities[unitAssignmentId].RequestRootNode(node, false);
            if (definedByProperties.Count > 0)
                for (int i = 0; i < definedByProperties.Count; i++)
                    definedByProperties[i].RelatingPropertyDefinition.RequestRootNode(node, false);
        }

        private IfcRepresentationContext ToRepresentationContext(int i)
        {
            return mModel.Entities[i] as IfcRepresentationContext;
        }
        
        private static IfcPropertySetDefinition ToPropertySetDefinition(IfcRelDefinesByProperties i)
        {
            return i.RelatingPropertyDefinition;
        }
    }
}
