/*
 * Links one building element to a list of coverings, storing both as model indices and keeping
 * back-references on each end. Objects come either from the constructors, which set
 * back-references at once, or from Parse, which fills only the indices. In the Parse case,
 * LinkInverses must run once Model.Instances holds the referenced objects. STPData writes the
 * element index and covering list after the base fields. Tree view, nested counts and baking into
 * the Rhino document all resolve each index through Model.Instances and pass the work to the
 * coverings.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Relationship overview object for IfcCovering
    /// </summary>
    public class IfcRelCoversBldgElements : IfcRelConnects
    {
        /// <summary>
        /// Resolved once when the type is initialized and returned by KeyWord for every instance.
        /// </summary>
        internal static string EntityKeyword = ResourceStrings.LookupString(19078);

        /// <summary>
        /// Gets the keyword
        /// </summary>
        public override string KeyWord
        {
            get { return EntityKeyword; }
        }

        // I guess there can only be one building element assigned to this relationship, 
        // but there could be many coverings...
        internal int RelatingElementId;
        /// <summary>
        /// Gets the relating building element.
        /// </summary>
        public IfcElement RelatingBuildingElement
        {
            // The "as" cast yields null when the stored index refers to an instance that is not an
            // IfcElement.
            get { return Model.Instances[RelatingElementId] as IfcElement; }
        }

        /// <summary>
        /// Holds model indices, not objects. RelatedCoverings builds a new list through ConvertAll
        /// on each call, so adding to that list does not change the relationship; use AddCovering
        /// or RemoveCovering.
        /// </summary>
        private List<int> mRelatedCoverings = new List<int>();
        /// <summary>
        /// Gets the related coverings.
        /// </summary>
        public List<IfcCovering> RelatedCoverings
        {
            get { return mRelatedCoverings.ConvertAll<IfcCovering>(RelatedCoveringsToCovering); }
        }

        internal IfcRelCoversBldgElements()
        {

        }

        /// <summary>
        /// Copies the index list into a new list so the copy and the source don't share it. The
        /// coverings' CoversBuildingElements still points at the source object.
        /// </summary>
        internal IfcRelCoversBldgElements(IfcRelCoversBldgElements relCoversBldgElements)
            : base(relCoversBldgElements)
        {
            RelatingElementId = relCoversBldgElements.RelatingElementId;
            mRelatedCoverings = new List<int>(relCoversBldgElements.mRelatedCoverings.ToArray());
        }

        /// <summary>
        /// A null covering leaves the list empty. STPData returns an empty string in that case
        /// until AddCovering is called.
        /// </summary>
        internal IfcRelCoversBldgElements(IfcElement ifcElement, IfcCovering ifcCovering, List<int> genData)
            : base(ifcElement.Model, genData)
        {
            RelatingElementId = ifcElement.Index;
            ifcElement.mHasCoverings.Add(this);

            if (ifcCovering != null)
            {
                mRelatedCoverings.Add(ifcCovering.Index);
                ifcCovering.CoversBuildingElements = this;
            }

        }

        /// <summary>
        /// Each covering's CoversBuildingElements is overwritten with this relation, so a covering
        /// belongs to at most one such relation at a time.
        /// </summary>
        internal IfcRelCoversBldgElements(IfcElement ifcElement, List<IfcCovering> lstCoverings, List<int> genData)
            : base(ifcElement.Model, genData)
        {
            RelatingElementId = ifcElement.Index;
            ifcElement.mHasCoverings.Add(this);

            for (int icnt = 0; icnt < lstCoverings.Count; icnt++)
            {
                mRelatedCoverings.Add(lstCoverings[icnt].Index);
                lstCoverings[icnt].CoversBuildingElements = this;
            }

        }

        internal static IfcRelCoversBldgElements Parse(string strDef)
        {

            IfcRelCoversBldgElements ifcRelCoversBldgElements = new IfcRelCoversBldgElements();
            int ipos = 0;
            ParseFields(ifcRelCoversBldgElements, UtilityIFC.Options.ParseFields(strDef), ref ipos);

            return ifcRelCoversBldgElements;
        }

        /// <summary>
        /// After the fields read by IfcRelConnects.parseFields, the next field must be the element
        /// reference and the one after it the covering list; ipos ends two past the base fields.
        /// </summary>
        internal static void ParseFields(IfcRelCoversBldgElements ifcRelCoversBldgElements, List<string> arrFields, ref int ipos)
        {
            IfcRelConnects.parseFields(ifcRelCoversBldgElements, arrFields, ref ipos);
            ifcRelCoversBldgElements.RelatingElementId = UtilityIFC.Options.ParseTarget(arrFields[ipos++]);
            ifcRelCoversBldgElements.mRelatedCoverings = UtilityIFC.Options.ParseList(arrFields[ipos++]);
        }
        internal override string STPData()
        {
            // For element 12 and coverings 30 and 31, the text after the base fields is "," +
            // STEPString(12) + ",(" + STEPString(30) + "," + STEPString(31) + ")".
            string strWrite = base.STPData() + "," + UtilityIFC.Options.STEPString(RelatingElementId) + ",(";

            // With no coverings the whole entity is written as an empty string.
            if (mRelatedCoverings.Count <= 0)
                return "";

            strWrite += UtilityIFC.Options.STEPString(mRelatedCoverings[0]);
            for (int icnt = 1; icnt < mRelatedCoverings.Count; icnt++)
            {
                strWrite = strWrite + "," + UtilityIFC.Options.STEPString(mRelatedCoverings[icnt]);
            }

            return strWrite + ")";
        }

        /// <summary>
        /// Resolves the parsed indices. The element gets its back-reference only when it is an
        /// IfcBuildingElement, and coverings that don't resolve to IfcCovering are skipped.
        /// </summary>
        internal override void LinkInverses()
        {

            // need to associate the building element with the coverings
            IfcBuildingElement ifcBuildingElement = Model.Instances[RelatingElementId] as IfcBuildingElement;

            if (ifcBuildingElement != null)
            {
                List<IfcRelCoversBldgElements> hasCoverings = ifcBuildingElement.mHasCoverings;
                hasCoverings.Add(this);
            }

            for (int icnt = 0; icnt < mRelatedCoverings.Count; icnt++)
            {
                IfcCovering ifcCovering = Model.Instances[mRelatedCoverings[icnt]] as IfcCovering;
                if (ifcCovering != null) { ifcCovering.CoversBuildingElements = this; }
            }

        }
        /// <summary>
        /// List.Remove drops only the first matching index. The covering's back-reference is
        /// cleared regardless.
        /// </summary>
        internal void RemoveCovering(IfcCovering removeCovering)
        {
            mRelatedCoverings.Remove(removeCovering.Index);
            removeCovering.CoversBuildingElements = null;
        }

        /// <summary>
        /// Adds an IfcCovering to RelatedCoverings
        /// </summary>
        /// <param name="ifcCovering"></param>
        internal void AddCovering(IfcCovering ifcCovering)
        {
            ifcCovering.CoversBuildingElements = this;
            mRelatedCoverings.Add(ifcCovering.Index);
        }

        /// <summary>
        /// Adds no node for the relation itself; each resolvable covering adds its children under
        /// the given node.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            for (int icnt = 0; icnt < mRelatedCoverings.Count; icnt++)
            {
                IfcCovering ifcCovering = Model.Instances[mRelatedCoverings[icnt]] as IfcCovering;
                if (ifcCovering != null) ifcCovering.RequestNodes(treeView, node);
            }
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            for (int icnt = 0; icnt < mRelatedCoverings.Count; icnt++)
            {
                IfcCovering ifcCovering = Model.Instances[mRelatedCoverings[icnt]] as IfcCovering;
                if (ifcCovering != null) ifcCovering.RequestRootNode(node, false);
            }
        }

        /// <summary>
        /// Sums the nested counts of every covering that resolves, then adds the base class count.
        /// </summary>
        internal override int CountNestedItems()
        {
            int intQty = 0;
            for (int icnt = 0; icnt < mRelatedCoverings.Count; icnt++)
            {
                IfcCovering ifcCovering = Model.Instances[mRelatedCoverings[icnt]] as IfcCovering;
                if (ifcCovering != null) intQty += ifcCovering.CountNestedItems();
            }
            return intQty + base.CountNestedItems();
        }

        /// <summary>
        /// intCount is passed by ref through every BakeIntoDocument call, so the counter keeps
        /// running across coverings. Returned Guids follow covering order.
        /// </summary>
        internal List<Guid> CollectObjectIds(double intOffSet, Layer topLayer, bool blnOffSetF, ref int intCount)
        {
            List<Guid> lstProcessedIdentifier = new List<Guid>();
            foreach (IfcCovering iCovering in RelatedCoverings)
                lstProcessedIdentifier.AddRange(
                    iCovering.BakeIntoDocument(intOffSet, topLayer, blnOffSetF, ref intCount));
            return lstProcessedIdentifier;
        }

        private IfcCovering RelatedCoveringsToCovering(int intIndex)
        {
            return Model.Instances[intIndex] as IfcCovering;
        }
    }
}
