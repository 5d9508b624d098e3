/*
 * Two SimpleEntity subclasses that reference other entities by number. IndexPairEntity keeps the
 * Index of two IndexedNode objects, and IndexListEntity keeps the Id of each LineEntity in a list
 * of any length. Both are filled either by their model constructor or by Parse, which reads the
 * first field of the split STEP string as an integer list. Their STPData output is formatted
 * through WriteIntIndex and WriteIndexList rather than raw int text.
 */
using System;

using System.Collections.Generic;

using System.Linq;

namespace DALSALIO.IFC
{
    class IndexPairEntity : SimpleEntity
    {
        public override string KeyWord
        {
            get { return IndexPairKeyword; }
        }

        /// <summary>
        /// Slot 0 comes from the profile-type node and slot 1 from the curve node; ReadPointIndices
        /// replaces the array with one sized to the parsed list.
        /// </summary>
        internal int[] PointIndices = new int[2];

        internal IndexPairEntity(IndexPairEntity indexpairentity)
        {
            this.PointIndices[0] = indexpairentity.PointIndices[0];
            this.PointIndices[1] = indexpairentity.PointIndices[1];
        }

        internal IndexPairEntity() { }
        internal IndexPairEntity(STPModelData model, IndexedNode profileTypeObj, IndexedNode curveObj, List<int> aggrhasProperties)

           : base(model, aggrhasProperties)
        {
            this.PointIndices[0] = profileTypeObj.Index;
            this.PointIndices[1] = curveObj.Index;

        }

        internal static IndexPairEntity Parse(string strDef)
        {
            IndexPairEntity retObj = new IndexPairEntity();
            int nStart = 0;
            ReadPointIndices(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }
        internal static void ReadPointIndices(IndexPairEntity retObj, List<string> splittedData, ref int i)
        {
            // i advances past the single field consumed, so parsing can continue from the next
            // field.
            retObj.PointIndices = UtilityIFC.Options.ParseIntList(splittedData[i++]).ToArray();

        }

        internal override string STPData()
        {
            // Each slot is formatted by WriteIntIndex instead of being appended as plain int text,
            // and only slots 0 and 1 are written.
            return
                base.STPData() + ResourceStrings.LookupString(2240)
                + UtilityIFC.Options.WriteIntIndex(this.PointIndices[0]) + ResourceStrings.LookupString(5752)
                + UtilityIFC.Options.WriteIntIndex(this.PointIndices[1])
              + ResourceStrings.LookupString(5920);
        }

        internal static string IndexPairKeyword = ResourceStrings.LookupString(24380);
    }

    class IndexListEntity : SimpleEntity
    {
        public override string KeyWord
        {
            get { return IndexListKeyword; }
        }

        /// <summary>
        /// Holds LineEntity Ids, not Index values, in the order of the list given to the
        /// constructor or of the parsed field.
        /// </summary>
        internal List<int> ItemIds = new List<int>();

        internal IndexListEntity(IndexListEntity indexlistentity)
        {
            // AddRange copies the ids into this instance's own list, so the two entities don't
            // share one list.
            this.ItemIds.AddRange(indexlistentity.ItemIds);

        }
        internal IndexListEntity() { }
        internal IndexListEntity(STPModelData model, List<LineEntity> lineList, List<int> aggrhasProperties)
           : base(model, aggrhasProperties)
        {

            this.ItemIds = lineList.ConvertAll(x => x.Id);

        }

        internal static IndexListEntity Parse(string strDef)
        {
            IndexListEntity retObj = new IndexListEntity();
            int nStart = 0;
            ReadItemIds(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }
        internal static void ReadItemIds(IndexListEntity retObj, List<string> splittedData, ref int i)
        {
            // Replaces the whole list with the parsed one rather than appending to it.
            retObj.ItemIds = UtilityIFC.Options.ParseIntList(splittedData[i++]);

        }

        internal override string STPData()
        {
            return
                base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.WriteIndexList(this.ItemIds);
        }

        internal static string IndexListKeyword = ResourceStrings.LookupString(24542);
    }
}
