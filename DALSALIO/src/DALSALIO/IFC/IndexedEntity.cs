/*
 * Stores the Id of an IfcParametricFormula as a single int, or reads it back with Parse from the
 * first field of a split STEP definition string; the subclasses chain to its model constructor and
 * extend its STPData output.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Base for entities that carry one index taken from an IfcParametricFormula. Subclasses add
    /// their own fields after it.
    /// </summary>
    class IndexedEntity : ReferenceBase
    {
        internal int EntityIndex;

        public override string KeyWord
        {
            get { return IndexedKeyword; }
        }

        internal IndexedEntity(IndexedEntity indexedentity)
        {
            this.EntityIndex = indexedentity.EntityIndex;
        }
        internal IndexedEntity() { }
        internal IndexedEntity(STPModelData model, IfcParametricFormula expression, List<int> aggrhasProperties) : base(model, aggrhasProperties)
        {
            // Keeps the formula's Id, not an Index, so EntityIndex refers to the formula entity by
            // its Id.
            this.EntityIndex = expression.Id;
        }

        internal static IndexedEntity Parse(string strDef)
        {
            IndexedEntity retObj = new IndexedEntity();
            int nStart = 0;
            ReadEntityIndex(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }
        internal static void ReadEntityIndex(IndexedEntity retObj, List<string> splittedData, ref int i)
        {
            // ParseInt reads field i, and i then advances by one so subclasses can read their own
            // fields after it.
            retObj.EntityIndex = UtilityIFC.Options.ParseInt(splittedData[i++]);
        }

        internal static string IndexedKeyword = ResourceStrings.LookupString(24570);
    }

}
