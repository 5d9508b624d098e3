/*
 * Holds the IFC relationship entities that link a type to its instances, a parent to its nested
 * parts, an opening to the element that fills it, and one element to another. Each relationship
 * stores the entities it joins as integer indices into Model.Instances and resolves them on demand
 * through properties. Parse and ReadFields load the fields from one STEP line, and STPData writes
 * them back in the same order. LinkRelations is meant to run once the referenced instances exist
 * in the model. It sets the back-pointers on those objects, such as Types, TypeRelation,
 * NestingRelation, Voids and FillsVoids. The tree methods add the linked entities as child nodes
 * in the tree view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;
using DALSALIO.Forms;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
    /*! \ingroup UserDefinedElements
	*/
    public partial class IfcRelDefinesByType : IfcRelDefines
    {
        internal static string TypeKeyword = "IFCRELDEFINESBYTYPE";
        /// <summary>
        /// Keyword name, IFC file identifier.
        /// </summary>
        public override string KeyWord { get { return TypeKeyword; } }

        /// <summary>
        /// Indices of the typed instances in Model.Instances. AssignObject is the route that takes
        /// an object out of its previous type relation.
        /// </summary>
        internal List<int> objectIndices = new List<int>();

        /// <summary>
        /// Index of the type object. LinkRelations and the tree methods treat a value of 0 or less
        /// as not set.
        /// </summary>
        int relatingTypeRef;

        /// <summary>
        /// type object.
        /// </summary>
        internal IfcTypeObject RelatingType { get { return Model.Instances[relatingTypeRef] as IfcTypeObject; } }
        
        /// <summary>
        /// instances.
        /// </summary>
        internal List<IfcObject> TypedObjects { get { return objectIndices.ConvertAll<IfcObject>(o => Model.Instances[o] as IfcObject); } }
        internal IfcRelDefinesByType()
            : base()
        {
        }
        internal IfcRelDefinesByType(IfcRelDefinesByType copy)
            : base(copy)
        {
            // Takes a new list so that later assignments on the copy do not change the source
            // relation's instances.
            this.objectIndices = new List<int>(copy.objectIndices.ToArray());
            this.relatingTypeRef = copy.relatingTypeRef;
        }
        /// <summary>
        /// Starts with no instances and sets the type's Types back-pointer to this relation at
        /// once. Instances are added afterwards through AssignObject or Add.
        /// </summary>
        internal IfcRelDefinesByType(IfcTypeObject relatingType, List<int> splitEntities)
            : base(relatingType.Model, splitEntities)
        {
            this.relatingTypeRef = relatingType.Index;
            relatingType.Types = this;
        }

        internal override string STPData()
        {
            // Returns an empty string instead of a record when there are no instances, when the
            // type index does not resolve to an IfcTypeObject, or when that type's ToString is
            // empty. For example, instances [5, 9] and type 3 give base + ",(" + W(5) + "," + W(9)
            // + ")," + W(3), where W is WriteEntity.
            int temp = objectIndices.Count;
            if (temp == 0) return "";
            IfcTypeObject e = RelatingType;
            if (e == null) return "";
            if (string.IsNullOrEmpty(e.ToString())) return "";
            string temp2 = base.STPData() + ",(" + UtilityIFC.Options.WriteEntity(objectIndices[0]);
            for (int i = 1; i < objectIndices.Count; i++)
                temp2 += "," + UtilityIFC.Options.WriteEntity(objectIndices[i]);
            return temp2 + ")," + UtilityIFC.Options.WriteEntity(relatingTypeRef);
        }
        /// <summary>
        /// Reads the base fields first, with parseFields advancing pos, then the instance list,
        /// then the type reference. This is the same order that STPData writes.
        /// </summary>
        internal static void ReadFields(IfcRelDefinesByType entity, List<string> strDef, ref int pos)
        {
            parseFields(entity, strDef, ref pos);
            entity.objectIndices = UtilityIFC.Options.ParseRefs(strDef[pos++]);
            entity.relatingTypeRef = UtilityIFC.Options.ParseRef(strDef[pos++]);
        }
        internal static IfcRelDefinesByType Parse(string strDef)
        {
            IfcRelDefinesByType ifcS = new IfcRelDefinesByType();
            int pos = 0;
            ReadFields(ifcS, UtilityIFC.Options.splitLineFields(strDef), ref pos);
            return ifcS;
        }
        internal override void LinkRelations()
        {
            // A type index that does not resolve to an IfcTypeObject is skipped. Instances that
            // resolve to null are skipped too, so a partly broken file still links whatever it
            // can.
            int tempRef = relatingTypeRef;
            if (tempRef > 0)
            {
                IfcTypeObject ifcType = Model.Instances[relatingTypeRef] as IfcTypeObject;
                if (ifcType != null)
                    ifcType.Types = this;
            }
            List<IfcObject> l = TypedObjects;
            for (int i = 0; i < l.Count; i++)
            {
                IfcObject rO = l[i] as IfcObject;
                if (rO != null)
                    rO.TypeRelation = this;
            }
        }
        /// <summary>
        /// The index is added before the object leaves its old relation. If o is already here with
        /// index 5, the list goes from [5] to [5, 5], and Remove then takes out one entry, leaving
        /// [5]. If o belonged to another relation, its index is removed from that relation's list
        /// instead.
        /// </summary>
        internal void AssignObject(IfcObject o)
        {
            objectIndices.Add(o.Index);
            if (o.TypeRelation != null)
                o.TypeRelation.objectIndices.Remove(o.Index);
            o.TypeRelation = this;
        }
        /// <summary>
        /// Same behaviour as AssignObject.
        /// </summary>
        internal void Add(IfcObject o) { AssignObject(o); }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node opens whenever the caller asks for it, or whenever the relation has a type
            // or at least one instance.
            base.RequestRootNode(node, expand || relatingTypeRef > 0 || objectIndices.Count > 0);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            // Child nodes are added in this order: the type node, then the instance nodes, then
            // the nodes from the base class.
            if (relatingTypeRef > 0)
                Model.Instances[relatingTypeRef].RequestRootNode(node, false);
            for (int i = 0; i < objectIndices.Count; i++)
            {
                Model.Instances[objectIndices[i]].RequestRootNode(node, false);
            }
            base.RequestNodes(treeView, node);
        }

    }

    /*! \ingroup UserDefinedElements
	*/
    public class IfcRelNests : IfcRelDecomposes
    {
        internal static string cKeyWord = "IFCRELNESTS";
        /// <summary>
        /// Keyword name, IFC file identifier.
        /// </summary>
        public override string KeyWord { get { return cKeyWord; } }

        /// <summary>
        /// RelatingIndex is the parent object's index. NestedIndices holds the indices of the
        /// nested parts.
        /// </summary>
        internal int RelatingIndex;
        internal List<int> NestedIndices = new List<int>();
        internal IfcObjectDefinition RelatingObject { get { return Model.Instances[RelatingIndex] as IfcObjectDefinition; } }
        internal List<IfcObjectDefinition> NestedObjects { get { return NestedIndices.ConvertAll<IfcObjectDefinition>(o => Model.Instances[o] as IfcObjectDefinition); } }
        internal IfcRelNests()
        {
        }
        internal IfcRelNests(IfcRelNests copy)
            : base(copy)
        {
            this.RelatingIndex = copy.RelatingIndex;
            NestedIndices = new List<int>(copy.NestedIndices.ToArray());
        }

        /// <summary>
        /// Delegates to the list constructor with an empty split-entity list.
        /// </summary>
        public IfcRelNests(IfcObjectDefinition relatingObject, List<IfcObjectDefinition> related)
            : this(relatingObject, related, new List<int>())
        {
        }
        /// <summary>
        /// Creates a nesting with no nested parts and registers it in the parent's Nests list.
        /// Parts are added later through AddNested.
        /// </summary>
        internal IfcRelNests(IfcObjectDefinition relatingObject, List<int> splitEntities)
            : base(relatingObject.Model, splitEntities)
        {
            RelatingIndex = relatingObject.Index;
            relatingObject.Nests.Add(this);
        }
        /// <summary>
        /// Stores the single nested part and sets its NestingRelation back-pointer. The parent is
        /// registered in the same way as in the other constructors.
        /// </summary>
        internal IfcRelNests(IfcObjectDefinition relatingObject, IfcObjectDefinition related, List<int> splitEntities)
            : base(relatingObject.Model, splitEntities)
        {
            RelatingIndex = relatingObject.Index;
            NestedIndices.Add(related.Index);
            relatingObject.Nests.Add(this);
            related.NestingRelation = this;
        }
        /// <summary>
        /// Builds on the one-part constructor, then appends the second part and sets its
        /// back-pointer as well.
        /// </summary>
        internal IfcRelNests(IfcObjectDefinition relatingObject, IfcObjectDefinition related1, IfcObjectDefinition related2, List<int> splitEntities) :
            this(relatingObject, related1, splitEntities)
        {
            NestedIndices.Add(related2.Index);
            related2.NestingRelation = this;
        }


        /// <summary>
        /// Appends every related object in list order, without checking for duplicates.
        /// </summary>
        internal IfcRelNests(IfcObjectDefinition relatingObject, List<IfcObjectDefinition> relatedObjects, List<int> splitEntities)
            : base(relatingObject.Model, splitEntities)
        {
            RelatingIndex = relatingObject.Index;
            relatingObject.Nests.Add(this);
            for (int i = 0; i < relatedObjects.Count; i++)
            {
                this.NestedIndices.Add(relatedObjects[i].Index);
                relatedObjects[i].NestingRelation = this;
            }
        }
        internal static IfcRelNests Parse(string strDef)
        {
            IfcRelNests rel = new IfcRelNests();
            int pos = 0;
            ReadFields(rel, UtilityIFC.Options.splitLineFields(strDef), ref pos);
            return rel;
        }
        /// <summary>
        /// The relating index comes before the nested list. STPData writes them in that same order,
        /// after the base fields.
        /// </summary>
        internal static void ReadFields(IfcRelNests entity, List<string> strDef, ref int pos)
        {
            IfcRelDecomposes.parseFields(entity, strDef, ref pos);
            entity.RelatingIndex = UtilityIFC.Options.ParseRef(strDef[pos++]);
            entity.NestedIndices = UtilityIFC.Options.ParseListRef(strDef[pos++]);
        }
        internal override String STPData()
        {
            // Without nested parts no record is written. Otherwise the output is base + "," +
            // W(parent) + ",(" + W(n1) + "," + W(n2) + ")".
            if (NestedIndices.Count == 0) return "";
            string temp = UtilityIFC.Options.WriteEntity(NestedIndices[0]);

            for (int i = 1; i < NestedIndices.Count; i++)
                temp += "," + UtilityIFC.Options.WriteEntity(NestedIndices[i]);

            return base.STPData() + "," + UtilityIFC.Options.WriteEntity(RelatingIndex) + ",(" + temp + ")";
        }

        /// <summary>
        /// Registers the relation with the parent through AddNest and points each nested part back
        /// at it. When the parent is an IfcFlowSegment, each nested IfcDistributionPort becomes its
        /// SourcePort or SinkPort, according to FlowDirection. A port with any other direction is
        /// not assigned. If two ports share a direction, the later one in the list wins.
        /// </summary>
        internal override void LinkRelations()
        {
            IfcObjectDefinition thisObject = RelatingObject;
            IfcRelNests rel = this;
            thisObject.AddNest(rel);

            List<IfcObjectDefinition> l = NestedObjects;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] != null) l[i].NestingRelation = this;
                IfcDistributionPort port = l[i] as IfcDistributionPort;
                if(port!=null)
                {
                    IfcFlowSegment segment = thisObject as IfcFlowSegment;
                    if(segment!=null)
                    {
                        if (port.FlowDirection == IfcFlowDirectionEnum.SOURCE)
                            segment.SourcePort = port;
                        else if(port.FlowDirection == IfcFlowDirectionEnum.SINK)
                            segment.SinkPort = port;
                    }
                }
            }
        }

        /// <summary>
        /// The back-pointer is set on every call, but the index is added only once, so calling
        /// AddNested twice with the same object leaves a single entry.
        /// </summary>
        internal void AddNested(IfcObjectDefinition related)
        {
            IfcObjectDefinition obj = related;
            IfcRelNests rel = this;
            obj.NestingRelation = rel;
            if (!NestedIndices.Contains(related.Index)) NestedIndices.Add(related.Index);
        }
        public override bool Destruct(bool children)
        {
            // Detaches the relation from the parent and clears each nested part's back-pointer
            // before the base class destructs the relation itself. Entries that do not resolve are
            // skipped.
            IfcObjectDefinition thisObject = Model.Instances[RelatingIndex] as IfcObjectDefinition;
            if (thisObject != null) thisObject.RemoveNest(this);
            for (int i = 0; i < NestedIndices.Count; i++)
            {
                IfcObjectDefinition related = Model.Instances[NestedIndices[i]] as IfcObjectDefinition;
                if (related != null) related.NestingRelation = null;
            }
            return base.Destruct(children);
        }

        #region ITreeStrategy
        /// <summary>
        /// Passes the request on to each nested IfcRoot, so the nested parts' own child nodes are
        /// added under the same node.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            for (int i = 0; i < NestedIndices.Count; i++)
            {
                IfcRoot r = Model.Instances[NestedIndices[i]] as IfcRoot;
                if (r != null)
                    r.RequestNodes(treeView, node);
            }
        }
        /// <summary>
        /// Adds a non-expanded root node for each nested IfcRoot. Entries of other kinds are
        /// skipped.
        /// </summary>
        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            for (int i = 0; i < NestedIndices.Count; i++)
            {
                IfcRoot r = Model.Instances[NestedIndices[i]] as IfcRoot;
                if (r != null) r.RequestRootNode(node, false);
            }
        }
        #endregion
        
        /// <summary>
        /// Adds what SelectObjects returns for each nested IfcProduct to the base count. Nested
        /// entries that are not products add nothing.
        /// </summary>
        internal override int CountProducts()
        {
            int num = 0;
            for (int i = 0; i < NestedIndices.Count; i++)
            {
                IfcProduct rO = Model.Instances[NestedIndices[i]] as IfcProduct;
                if (rO != null) num += rO.SelectObjects();
            }
            return num + base.CountProducts();
        }

        /// <summary>
        /// Delegates to the parent object, and returns null when the relating index does not
        /// resolve to an IfcObjectDefinition.
        /// </summary>
        internal IfcStructuralAnalysisModel FindStructAnalysisModel()
        {
            IfcObjectDefinition ifcObjectDefinition = Model.Instances[RelatingIndex] as IfcObjectDefinition;
            if (ifcObjectDefinition != null)
            {
                return ifcObjectDefinition.CreateOrFindStructAnalysisModel();
            }
            return null;
        }
        /// <summary>
        /// Bakes each nested IfcProduct into the Rhino document in list order and collects all the
        /// returned object ids into one list. layerOffset is passed by reference, so any change one
        /// bake makes to it carries over to the next.
        /// </summary>
        internal List<Guid> CollectChildGuids(double dist, Rhino.DocObjects.Layer layer, bool bQ, ref int layerOffset)
        {
            List<Guid> list = new List<Guid>();
            for (int i = 0; i < NestedIndices.Count; i++)
            {
                IfcProduct product = Model.Instances[NestedIndices[i]] as IfcProduct;
                if (product != null)
                {
                    list.AddRange(product.BakeIntoDocument(dist, layer, bQ, ref layerOffset));
                }
            }
            return list;
        }

    }
}

/// <summary>
/// Links an opening element to the element that fills it through two instance indices. The
/// constructors only store the indices. LinkRelations adds this relation to the element's
/// FillsVoids list and the opening's Voids list.
/// </summary>
internal class IfcRelFillsElement : IfcRelConnects
{
    internal static string ConnectionKeyword = ResourceStrings.LookupString(19906);
    /// <summary>
    /// Keyword name, IFC file identifier.
    /// </summary>
    public override string KeyWord { get { return ConnectionKeyword; } }

    int openingRef;
    int elementRef;

    internal IfcOpeningElement Opening { get { return Model.Instances[openingRef] as IfcOpeningElement; } }
    internal IfcElement Element { get { return Model.Instances[elementRef] as IfcElement; } }
    /// <summary>
    /// Alias of Element.
    /// </summary>
    internal IfcElement IfcElement { get { return Element; } }
    /// <summary>
    /// Alias of Opening.
    /// </summary>
    internal IfcOpeningElement RelatedOpeningElement { get { return Opening; } }

    internal IfcRelFillsElement()
        : base()
    {
    }
    internal IfcRelFillsElement(IfcRelFillsElement copy)
        : base(copy)
    {
        this.openingRef = copy.openingRef;
        this.elementRef = copy.elementRef;
    }
    internal IfcRelFillsElement(IfcOpeningElement opening, IfcElement element, List<int> splitEntities)
        : base(opening.Model, splitEntities)
    {
        openingRef = opening.Index;
        elementRef = element.Index;
    }

    internal static IfcRelFillsElement Parse(string strDef)
    {
        IfcRelFillsElement rel = new IfcRelFillsElement();
        int pos = 0;
        ReadFields(rel, UtilityIFC.Options.splitLineFields(strDef), ref pos);
        return rel;
    }
    /// <summary>
    /// The opening reference comes before the element reference. STPData writes them in that same
    /// order.
    /// </summary>
    internal static void ReadFields(IfcRelFillsElement entity, List<string> strDef, ref int pos)
    {
        IfcRelConnects.parseFields(entity, strDef, ref pos);
        entity.openingRef = UtilityIFC.Options.ParseRef(strDef[pos++]);
        entity.elementRef = UtilityIFC.Options.ParseRef(strDef[pos++]);
    }
    internal override string STPData()
    {
        return base.STPData() + "," + UtilityIFC.Options.WriteEntity(openingRef) + "," + UtilityIFC.Options.WriteEntity(elementRef);
    }
    /// <summary>
    /// Both sides must resolve here. The relation is added to each list without a duplicate check,
    /// so each LinkRelations call adds one more entry.
    /// </summary>
    internal override void LinkRelations()
    {
        List<IfcRelFillsElement> rels = Element.FillsVoids;
        IfcRelFillsElement thisRel = this;
        rels.Add(thisRel);

        Opening.Voids.Add(this);
        base.LinkRelations();
    }
}

/// <summary>
/// Stores two instance indices and only reads and writes them. The fields are the base fields
/// followed by FirstIndex and then SecondIndex.
/// </summary>
internal class ElementConnectionRelation : IfcRelConnects
{
    internal static string ConnectionKeyword = ResourceStrings.LookupString(19959);
    /// <summary>
    /// Keyword name, IFC file identifier.
    /// </summary>
    public override string KeyWord { get { return ConnectionKeyword; } }

    internal int FirstIndex;
    internal int SecondIndex;

    internal ElementConnectionRelation()
        : base()
    {
    }
    internal ElementConnectionRelation(ElementConnectionRelation copy)
        : base(copy)
    {
        this.FirstIndex = copy.FirstIndex;
        this.SecondIndex = copy.SecondIndex;
    }

    internal static ElementConnectionRelation Parse(string strDef)
    {
        ElementConnectionRelation rel = new ElementConnectionRelation();
        int pos = 0;
        ReadFields(rel, UtilityIFC.Options.splitLineFields(strDef), ref pos);
        return rel;
    }
    /// <summary>
    /// FirstIndex is read before SecondIndex, matching the order STPData writes them.
    /// </summary>
    internal static void ReadFields(ElementConnectionRelation entity, List<string> strDef, ref int pos)
    {
        IfcRelConnects.parseFields(entity, strDef, ref pos);
        entity.FirstIndex = UtilityIFC.Options.ParseRef(strDef[pos++]);
        entity.SecondIndex = UtilityIFC.Options.ParseRef(strDef[pos++]);
    }
    internal override string STPData()
    {
        return base.STPData() + "," + UtilityIFC.Options.WriteEntity(FirstIndex) + "," + UtilityIFC.Options.WriteEntity(SecondIndex);
    }
}
