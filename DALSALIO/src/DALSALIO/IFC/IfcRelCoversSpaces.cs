/*
 * Links one IfcSpace to a list of coverings by model index, with back-references on the space
 * (CoveringRelations) and on each covering (CoversSpaces). Objects made by a constructor are
 * linked at once. Objects made by Parse hold only indices until LinkInverses resolves them against
 * Model.Instances. STPData writes the space index and the covering list after the base fields, or
 * nothing when there are no coverings. Tree view and nested counts pass the work to each covering
 * that resolves.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Relationship overview object for IfcCovering to a SpatialZone via IfcSpace
    /// </summary>
    public class IfcRelCoversSpaces : IfcRelConnects
    {
        internal static string SpaceKeyword = ResourceStrings.LookupString(19105);

        /// <summary>
        /// Gets the keyword.
        /// </summary>
        public override string KeyWord
        {
            get { return SpaceKeyword; }
        }

        /// <summary>
        /// Despite the name, this is the index of the relating space exposed by RelatingSpace.
        /// </summary>
        internal int RelatedSpaceId;
        internal IfcSpace RelatingSpace
        {
            get { return Model.Instances[RelatedSpaceId] as IfcSpace; }
        }

        /// <summary>
        /// Coverings converts these indices into a new list on each call, so changes to that list
        /// are not kept.
        /// </summary>
        internal List<int> CoveringIds = new List<int>();
        internal List<IfcCovering> Coverings
        {
            get { return CoveringIds.ConvertAll<IfcCovering>(RelatedCoveringsToCovering); }
        }

        internal IfcRelCoversSpaces()
        {

        }

        /// <summary>
        /// Copies the covering indices into a new list so the copy and the source don't share it.
        /// </summary>
        internal IfcRelCoversSpaces(IfcRelCoversSpaces relCoversSpaces)
            : base(relCoversSpaces)
        {
            RelatedSpaceId = relCoversSpaces.RelatedSpaceId;
            CoveringIds = new List<int>(relCoversSpaces.CoveringIds.ToArray());
        }

        /// <summary>
        /// A null covering leaves CoveringIds empty, and STPData then writes nothing until
        /// AddCovering is called.
        /// </summary>
        internal IfcRelCoversSpaces(IfcSpace ifcSpace, IfcCovering ifcCovering, List<int> genData)
            : base(ifcSpace.Model, genData)
        {
            RelatedSpaceId = ifcSpace.Index;
            ifcSpace.CoveringRelations.Add(this);

            if (ifcCovering != null)
            {
                CoveringIds.Add(ifcCovering.Index);
                ifcCovering.CoversSpaces = this;
            }

        }

        internal static IfcRelCoversSpaces Parse(string strDef)
        {

            IfcRelCoversSpaces ifcRelCoversSpaces = new IfcRelCoversSpaces();
            int ipos = 0;
            ParseFields(ifcRelCoversSpaces, UtilityIFC.Options.ParseFields(strDef), ref ipos);

            return ifcRelCoversSpaces;
        }

        /// <summary>
        /// Expects the space reference immediately after the IfcRelConnects fields, then the
        /// covering list.
        /// </summary>
        internal static void ParseFields(IfcRelCoversSpaces ifcRelCoversSpaces, List<string> arrFields, ref int ipos)
        {
            IfcRelConnects.parseFields(ifcRelCoversSpaces, arrFields, ref ipos);
            ifcRelCoversSpaces.RelatedSpaceId = UtilityIFC.Options.ParseTarget(arrFields[ipos++]);
            ifcRelCoversSpaces.CoveringIds = UtilityIFC.Options.ParseList(arrFields[ipos++]);
        }

        /// <summary>
        /// Sets the back-reference before adding the index. There is no duplicate check, so adding
        /// the same covering twice lists it twice.
        /// </summary>
        internal void AddCovering(IfcCovering ifcCovering)
        {
            ifcCovering.CoversSpaces = this;
            CoveringIds.Add(ifcCovering.Index);
        }

        internal override void LinkInverses()
        {

            //relatingspace to object
            IfcSpace relatingSpace = (IfcSpace)Model.Instances[RelatedSpaceId];
            // The direct cast requires the index to refer to an IfcSpace. Coverings below are
            // resolved with "as", and those that don't resolve are skipped.
            relatingSpace.CoveringRelations.Add(this);

            for (int i = 0; i < CoveringIds.Count; i++)
            {
                IfcCovering ifcCovering = Model.Instances[CoveringIds[i]] as IfcCovering;
                if (ifcCovering != null) ifcCovering.CoversSpaces = this;
            }

        }

        /// <summary>
        /// Adds no node of its own; the coverings fill the given node.
        /// </summary>
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {

            for (int icnt = 0; icnt < CoveringIds.Count; icnt++)
            {
                IfcCovering ifcCovering = Model.Instances[CoveringIds[icnt]] as IfcCovering;
                if (ifcCovering != null) ifcCovering.RequestNodes(treeView, node);
            }

        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {

            for (int icnt = 0; icnt < CoveringIds.Count; icnt++)
            {
                IfcCovering ifcCovering = Model.Instances[CoveringIds[icnt]] as IfcCovering;
                if (ifcCovering != null) ifcCovering.RequestRootNode(node, false);
            }

        }

        /// <summary>
        /// Counts the nested items of each resolvable covering plus those of the base class.
        /// </summary>
        internal override int CountNestedItems()
        {
            int intQty = 0;
            for (int icnt = 0; icnt < CoveringIds.Count; icnt++)
            {
                IfcCovering ifcCovering = Model.Instances[CoveringIds[icnt]] as IfcCovering;
                if (ifcCovering != null) intQty += ifcCovering.CountNestedItems();
            }
            return intQty + base.CountNestedItems();
        }

        internal override string STPData()
        {

            if (CoveringIds.Count == 0) return "";

            // For space 8 and coverings 20 and 21, this produces base text + "," + STEPString(8) +
            // ",(" + STEPString(20), then the loop adds "," + STEPString(21) and the closing ")".
            string strWrite = base.STPData() + "," + UtilityIFC.Options.STEPString(RelatedSpaceId) + ",(" +
                              UtilityIFC.Options.STEPString(CoveringIds[0]);

            for (int icnt = 1; icnt < CoveringIds.Count; icnt++)
            {
                strWrite += "," + UtilityIFC.Options.STEPString(CoveringIds[icnt]);
            }

            return strWrite + ")";
        }

        /// <summary>
        /// Converts an identifier into a coverings
        /// </summary>
        /// <param name="intIndex"></param>
        /// <returns></returns>
        private IfcCovering RelatedCoveringsToCovering(int intIndex)
        {
            return Model.Instances[intIndex] as IfcCovering;
        }
    }
}
