/*
 * Two IndexedEntity subclasses that each hold a pair of integer references:
 * CartesianPointPairEntity takes the Index of two IfcPoint objects and VertexPairEntity the Index
 * of two LineEntity objects. Either pair is set by the model constructor or by Parse, which splits
 * a STEP definition string and reads its first field as an integer list. STPData appends the pair
 * to the base output between looked-up separator strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace DALSALIO.IFC
{
    class CartesianPointPairEntity : IndexedEntity
    {
        public override string KeyWord
        {
            get { return CartesianPairKeyword; }
        }


        /// <summary>
        /// Slot 0 holds the first point's Index and slot 1 the second; ReadCartesianPointIndices
        /// may replace the array with one as long as the parsed list.
        /// </summary>
        internal int[] CartesianPointIndices = new int[2];

        /// <summary>
        /// Copies only the two index values into this instance's own array, so the copy and the
        /// source never share one array.
        /// </summary>
        internal CartesianPointPairEntity(CartesianPointPairEntity cartesianpointpairentity)
        {
            this.CartesianPointIndices[0] = cartesianpointpairentity.CartesianPointIndices[0];
            this.CartesianPointIndices[1] = cartesianpointpairentity.CartesianPointIndices[1];
        }

        internal CartesianPointPairEntity() { }
        /// <summary>
        /// IndexedEntity keeps the formula's Id as EntityIndex; the two points' Index values are
        /// then stored in argument order.
        /// </summary>
        internal CartesianPointPairEntity(STPModelData model,
                                      IfcParametricFormula expression,
                                      IfcPoint firstPoint,
                                      IfcPoint secondPoint,
                                      List<int> aggrhasProperties)
            : base(model, expression, aggrhasProperties)
        {
            this.CartesianPointIndices[0] = firstPoint.Index;
            this.CartesianPointIndices[1] = secondPoint.Index;

        }

        internal static CartesianPointPairEntity Parse(string strDef)
        {
            CartesianPointPairEntity retObj = new CartesianPointPairEntity();
            int nStart = 0;
            ReadCartesianPointIndices(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }

        /// <summary>
        /// Assigns a new array built from the parsed list, so its length follows the number of
        /// entries read. It also advances i past the one field used, so a caller could go on
        /// reading later fields.
        /// </summary>
        internal static void ReadCartesianPointIndices(CartesianPointPairEntity retObj, List<string> splittedData, ref int i)
        {
            retObj.CartesianPointIndices = UtilityIFC.Options.ParseIntList(splittedData[i++]).ToArray();
        }

        internal override string STPData()
        {
            // Writes exactly slots 0 and 1 as decimal text: for indices 12 and 15 the result is
            // the base data, string 23395, 12, string 1242, 15 and string 5920.
            return base.STPData() + ResourceStrings.LookupString(23395) + this.CartesianPointIndices[0] + ResourceStrings.LookupString(1242) + this.CartesianPointIndices[1]
                   + ResourceStrings.LookupString(5920);


        }

        /// <summary>
        /// Looked up once when the type initializes; KeyWord returns it for every instance.
        /// </summary>
        internal static string CartesianPairKeyword = ResourceStrings.LookupString(24469);
    }

    /// <summary>
    /// Same layout, parsing and output as CartesianPointPairEntity, but the pair holds the Index of
    /// two LineEntity objects.
    /// </summary>
    class VertexPairEntity : IndexedEntity
    {
        public override string KeyWord
        {
            get { return VertexPairKeyword; }
        }


        internal int[] VertexIndices = new int[2];

        internal VertexPairEntity(VertexPairEntity vertexpairentity)
        {
            this.VertexIndices[0] = vertexpairentity.VertexIndices[0];
            this.VertexIndices[1] = vertexpairentity.VertexIndices[1];
        }

        internal VertexPairEntity() { }
        internal VertexPairEntity(STPModelData model,
                                      IfcParametricFormula expression,
                                      LineEntity firstVertex,
                                      LineEntity secondVertex,
                                      List<int> aggrhasProperties)
            : base(model, expression, aggrhasProperties)
        {
            this.VertexIndices[0] = firstVertex.Index;
            this.VertexIndices[1] = secondVertex.Index;

        }

        internal static VertexPairEntity Parse(string strDef)
        {
            VertexPairEntity retObj = new VertexPairEntity();
            int nStart = 0;
            ReadVertexIndices(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }

        internal static void ReadVertexIndices(VertexPairEntity retObj, List<string> splittedData, ref int i)
        {
            // As in ReadCartesianPointIndices, the array takes the parsed list's length and i
            // moves past one field.
            retObj.VertexIndices = UtilityIFC.Options.ParseIntList(splittedData[i++]).ToArray();
        }

        internal override string STPData()
        {
            return base.STPData() + ResourceStrings.LookupString(23395) + this.VertexIndices[0] + ResourceStrings.LookupString(1242) + this.VertexIndices[1]
                   + ResourceStrings.LookupString(5920);


        }

        internal static string VertexPairKeyword = ResourceStrings.LookupString(24500);
    }
}
