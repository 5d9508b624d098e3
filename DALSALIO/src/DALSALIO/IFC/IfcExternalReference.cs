/*
 * Models IFC external-reference entities in the STEP model: a concrete reference item, a
 * relationship that ties one external reference to a list of resource objects, and an external
 * spatial element that hangs under a site. Each class follows one pattern. Static Parse builds an
 * empty object and passes the split entity string to ParseFields, which first calls its base
 * parser so the shared ipos cursor has moved past the inherited attributes, and STPData writes the
 * fields back in the same order after base.STPData(). The relationship keeps entity indices and
 * resolves them through ModelContext.AllEntities on each access. LinkReferences fills the inverse
 * lists on both ends, so every referenced entity must already be in the model when it runs.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;

using DALSALIO.Forms;
using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;

#region External Reference Item

internal class ExternalReferenceItem : IfcExternalReference
{
    public override string KeyWord => ExternalReferenceKeyWord;
    /// <summary>
    /// The keyword comes from the resource string table, not from a literal, and is looked up once
    /// when this static field is initialised.
    /// </summary>
    internal static string ExternalReferenceKeyWord = ResourceStrings.LookupString(12236);

    /// <summary>
    /// no impl ctor
    /// </summary>
    internal ExternalReferenceItem() : base() { }

    /// <summary>
    /// copy ctor
    /// </summary>
    /// <param name="a"></param>
    internal ExternalReferenceItem(ExternalReferenceItem a) : base(a) { }

    /// <summary>
    /// ctor
    /// </summary>
    internal ExternalReferenceItem(STPModelData m, string location, string identification, string name, List<int> genData)
        : base(m, location, identification, name, genData)
    {
    }

    /// <summary>
    /// Builds an empty item and lets ParseFields consume the fields that breakLimbs splits out,
    /// starting at position 0.
    /// </summary>
    internal static ExternalReferenceItem Parse(string strDef)
    {
        ExternalReferenceItem r = new ExternalReferenceItem();
        int ipos = 0;
        ParseFields(r, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
        return r;
    }

    /// <summary>
    /// This class adds no fields of its own, so every attribute is read by the IfcExternalReference
    /// parser, which advances ipos.
    /// </summary>
    internal static void ParseFields(ExternalReferenceItem t, List<string> arrFields, ref int ipos)
    {
        IfcExternalReference.parseFields(t, arrFields, ref ipos);
    }
}
#endregion External Reference Item

namespace DALSALIO.IFC
{
    #region External Reference

    /// <summary>
    /// Relationship that links one external reference to any number of resource objects; both ends
    /// are held as entity indices, not object references.
    /// </summary>
    public class IfcExternalReferenceRelationship : IfcResourceLevelRelationship
    {
        /// <summary>
        /// Entity index of the relating external reference. ExternalReference resolves it on each
        /// access, and the 'as' cast yields null if the entity at that index is not an
        /// IfcExternalReference.
        /// </summary>
        private int relatingResourceObject;
        internal IfcExternalReference ExternalReference => ModelContext.AllEntities[relatingResourceObject] as IfcExternalReference;

        /// <summary>
        /// Entity indices of the related resource objects. ResourceObjects converts them with
        /// ConvertAll on each access, which returns a new list, so adding to that list does not
        /// change this relationship.
        /// </summary>
        private List<int> relatedResourceObjects = new List<int>();

        internal List<IfcResourceObjectSelect> ResourceObjects => relatedResourceObjects.ConvertAll<IfcResourceObjectSelect>(conv_int_to_ResourceObjectSelect);

        //multiple = true
        [System.ComponentModel.Browsable(false)]
        public List<IfcExternalReferenceRelationship> HasExternalReferences => ReferenceRelationships;
        /// <summary>
        /// Backing list for HasExternalReferences, which returns this same instance; the
        /// Browsable(false) attribute keeps that property out of property grids.
        /// </summary>
        internal List<IfcExternalReferenceRelationship> ReferenceRelationships = new List<IfcExternalReferenceRelationship>();

        public override string KeyWord => RelationshipKeyWord;
        internal static string RelationshipKeyWord = "IFCEXTERNALREFERENCERELATIONSHIP";

        /// <summary>
        /// ctor
        /// </summary>
        internal IfcExternalReferenceRelationship() : base() { }

        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="a"></param>
        internal IfcExternalReferenceRelationship(IfcExternalReferenceRelationship a) : base(a)
        {
            relatingResourceObject = a.relatingResourceObject;
            // Copies the index values into this object's own list, so the copy and the source do
            // not share one list instance.
            relatedResourceObjects.AddRange(a.relatedResourceObjects);
        }

        /// <summary>
        /// ctor
        /// </summary>
        internal IfcExternalReferenceRelationship(STPModelData m, string name, string description, IfcExternalReference relatingResource, List<IfcResourceObjectSelect> relatedResource
            , List<int> genData)
            : base(m, name, description, genData)
        {
            // Only indices are kept: the relating reference's index and each related object's
            // Index. The referenced entities therefore need valid indices in the model before this
            // constructor runs.
            relatingResourceObject = relatingResource.index;
            relatedResourceObjects = relatedResource.ConvertAll<int>(conv_ResourceObjectSelect_to_int);
        }

        internal static IfcExternalReferenceRelationship Parse(string strDef)
        {
            IfcExternalReferenceRelationship pt = new IfcExternalReferenceRelationship();
            int ipos = 0;
            ParseFields(pt, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
            return pt;
        }

        internal static void ParseFields(IfcExternalReferenceRelationship t, List<string> arrFields, ref int ipos)
        {
            IfcResourceLevelRelationship.parseFields(t, arrFields, ref ipos);
            // The relationship's own fields follow the inherited name and description: first the
            // relating reference index, then one aggregate field holding the related indices.
            t.relatingResourceObject = UtilityIFC.Options.str2int(arrFields[ipos++]);
            t.relatedResourceObjects = UtilityIFC.Options.aggregate2intList(arrFields[ipos++]);
        }

        internal override string STPData()
        {
            // Trace: with relating index 12 and related indices [20, 21], this appends "," +
            // int2str(12) + ",(" + int2str(20), then the loop adds "," + int2str(21), and the
            // closing ")" ends the aggregate.
            string strData = base.STPData()
                + "," + UtilityIFC.Options.int2str(relatingResourceObject)
                + ",(" + UtilityIFC.Options.int2str(relatedResourceObjects[0]);
            // Starts at 1 because element 0 was already written above without a leading comma.
            for (int i = 1; i < relatedResourceObjects.Count; i++)
            {
                strData += "," + UtilityIFC.Options.int2str(relatedResourceObjects[i]);
            }
            strData += ")";
            return strData;
        }

        /// <summary>
        /// Registers this relationship in the inverse lists of both ends: in each related resource
        /// object's HasExternalReferences, and in the external reference's
        /// HasExternalReferenceRelationships_inverse. It must run after all referenced entities are
        /// loaded into ModelContext.AllEntities.
        /// </summary>
        internal void LinkReferences()
        {
            foreach (IfcResourceObjectSelect ro in ResourceObjects)
            {
                ro.HasExternalReferences.Add(this);
            }
            // The type pattern skips the inverse registration when the entity at the relating
            // index is not an external reference.
            if (ModelContext.AllEntities[relatingResourceObject] is IfcExternalReference ifcExternalReference)
                ifcExternalReference.HasExternalReferenceRelationships_inverse.Add(this);
        }

        public override string ToString()
        {
            // Under IFC2x export this relationship renders as an empty string; under every other
            // version it uses the base text.
            if (ModelContext.ExportFlag == eIFCversion.IFC2x) return "";
            return base.ToString();
        }

        #region Tree View

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Always asks the base for an expanded node, whatever value the expand argument has.
            base.RequestRootNode(node, true);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Adds the relating reference, and then each related resource object, as collapsed
            // child nodes under this node.
            ModelContext.AllEntities[relatingResourceObject].RequestRootNode(node, false);

            foreach (var ro in ResourceObjects)
                ro.RequestRootNode(node, false);
        }

        private IfcResourceObjectSelect conv_int_to_ResourceObjectSelect(int a)
        {
            // Used by ResourceObjects; the 'as' cast gives null for an entity that is not an
            // IfcResourceObjectSelect.
            return ModelContext.AllEntities[a] as IfcResourceObjectSelect;
        }

        private static int conv_ResourceObjectSelect_to_int(IfcResourceObjectSelect a)
        {
            // Used by the constructor to reduce each related object to its model index.
            return a.Index;
        }
        #endregion
    }
    #endregion External Reference

    #region External Spatial Structure Element (IFC4)

    /// <summary>
    /// External Spatial Structure Element
    /// class helper
    /// </summary>
    public abstract class IfcExternalSpatialStructureElement : IfcSpatialElement
    {
        /// <summary>
        /// no impl ctor
        /// </summary>
        protected IfcExternalSpatialStructureElement() : base() { }

        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="p"></param>
        protected IfcExternalSpatialStructureElement(IfcExternalSpatialStructureElement p) : base(p)
        {
        }

        /// <summary>
        /// ctor
        /// </summary>
        protected IfcExternalSpatialStructureElement(STPModelData m, string name, IfcRepresentationItem rep, List<int> genData)
                : base(m, name, rep, genData)
        {}

        /// <summary>
        /// parseFields
        /// </summary>
        /// <param name="s"></param>
        /// <param name="arrFields"></param>
        /// <param name="ipos"></param>
        protected static void parseFields(IfcExternalSpatialStructureElement s, List<string> arrFields, ref int ipos)
        {
            // The abstract base adds no attributes, so parsing defers entirely to
            // IfcSpatialElement.
            IfcSpatialElement.parseFields(s, arrFields, ref ipos);
        }
    }

    /// <summary>
    /// External Spatial Element
    /// </summary>
    public class IfcExternalSpatialElement : IfcExternalSpatialStructureElement, IfcSpaceBoundarySelect, IfcInterface
    {
        public override string KeyWord => SpatialElementKeyWord;
        internal static string SpatialElementKeyWord = "IFCEXTERNALSPATIALELEMENT";

        /// <summary>
        /// Attribute IfcExternalSpatialElementType
        /// </summary>
        internal IfcExternalSpatialElementTypeEnum spatialElementType = IfcExternalSpatialElementTypeEnum.NOTDEFINED;

        /// <summary>
        /// Inverse BoundedBy
        /// </summary>
        //multiple = true
        public List<IfcRelSpaceBoundary> BoundedBy => SpaceBoundaries;
        /// <summary>
        /// Backing list for BoundedBy. The tree-view overrides read it to decide whether to expand
        /// the node and which building elements to list.
        /// </summary>
        internal List<IfcRelSpaceBoundary> SpaceBoundaries = new List<IfcRelSpaceBoundary>();

        #region IfcSpaceBoundarySelect
        /// <summary>
        /// Explicit interface member that exposes this element's ModelContext as the model required
        /// by IfcSpaceBoundarySelect.
        /// </summary>
        STPModelData IfcSpaceBoundarySelect.Model => ModelContext;
        #endregion IfcSpaceBoundarySelect

        /// <summary>
        /// no impl ctor
        /// </summary>
        internal IfcExternalSpatialElement() : base() { }

        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="a"></param>
        internal IfcExternalSpatialElement(IfcExternalSpatialElement a)
            : base(a)
        {
            spatialElementType = a.spatialElementType;
        }

        /// <summary>
        /// default ctor
        /// </summary>
        internal IfcExternalSpatialElement(IfcSite s, string name, IfcRepresentationItem rep, IfcExternalSpatialElementTypeEnum elementType, List<int> genData)
               : base(s.ModelContext, name, rep, genData)
        {
            // Registers the new element with the site before its type is set; the model also comes
            // from the site, through s.ModelContext.
            s.AddExternalSpatialElement(this);
            spatialElementType = elementType;
        }

        internal static void ParseFields(IfcExternalSpatialElement t, List<string> arrFields, ref int ipos)
        {
            // Calls IfcSpatialElement.parseFields directly. The next field is the type enum: a
            // value that starts with '.', such as '.NOTDEFINED.', has its dots stripped and is
            // parsed by name, and any other value, such as '$', leaves the NOTDEFINED default.
            IfcSpatialElement.parseFields(t, arrFields, ref ipos);
            string strVal;
            strVal = arrFields[ipos++];
            if (strVal[0] == '.')
                t.spatialElementType = (IfcExternalSpatialElementTypeEnum)Enum.Parse(typeof(IfcExternalSpatialElementTypeEnum), strVal.Replace(".", ""));
        }

        internal override string STPData()
        {
            // NOTDEFINED is written as '$' and any other value as ',.NAME.'. ParseFields reads '$'
            // back as the NOTDEFINED default, so the value survives a round trip.
            return base.STPData() + ((spatialElementType == IfcExternalSpatialElementTypeEnum.NOTDEFINED) ? ",$" :
                    ",." + spatialElementType.ToString() + ".");
        }

        internal static IfcExternalSpatialElement Parse(string strDef)
        {
            IfcExternalSpatialElement s = new IfcExternalSpatialElement();
            int ipos = 0;
            ParseFields(s, UtilityIFC.Options.breakLimbs(strDef), ref ipos);
            return s;
        }

        internal override List<Guid> BakeIntoDocument(double dTolerance, Rhino.DocObjects.Layer pLayer, bool parent_isHidden, ref int iCount)
        {
            // The layer name is Name, or LongName with illegal layer characters replaced when Name
            // is empty. When containsRelations has entries, the method prints a message and bakes
            // under the layer that findLayer returns for that name plus a suffix below pLayer;
            // otherwise it bakes straight under pLayer.
            string strLayerName = Name;
            if (string.IsNullOrEmpty(strLayerName))
            {
                strLayerName = UtilityIFC.Options.replaceIllegalCharsLayer(LongName);
            }
            Rhino.DocObjects.Layer layer = pLayer;
            if (containsRelations.Count > 0)
            {
                ggBasic.printMessage("cannot assign external element to product\t" + strLayerName + ResourceStrings.LookupString(3800));
                layer = GGRhino.findLayer(strLayerName + ResourceStrings.LookupString(11861), pLayer, true);
            }

            return base.BakeIntoDocument(dTolerance, layer, parent_isHidden, ref iCount);
        }

        #region Tree View

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Expands the node whenever at least one space boundary exists, even if the caller
            // passed false.
            base.RequestRootNode(node, expand || BoundedBy.Count > 0);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            // Lists the related building element of each space boundary as a collapsed child node.
            foreach (var boundRel in BoundedBy)
                boundRel.mRelatedBuildingElement.RequestRootNode(node, false);
        }

        #endregion
    }
    #endregion External Spatial Element
}
