/*
 * Three IndexedEntity subclasses that add integer references after the base index.
 * AnnotatedIndexEntity keeps one value, the Id of a TrimmedCurve2; PlacementPairEntity and
 * ReferencePairEntity each keep the Index of two IfcPoint objects. Each is built either by a
 * constructor that first passes model, formula and properties to IndexedEntity, or by Parse, which
 * splits a STEP definition string and reads its first field. STPData appends the added values to
 * the base output between looked-up separator strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.IFC
{
    class AnnotatedIndexEntity : IndexedEntity
    {
        /// <summary>
        /// Set from the curve's Id rather than an Index; Parse reads it back as one int.
        /// </summary>
        internal int AnnotationValue;

        public override string KeyWord
        {
            get { return AnnotatedKeyword; }
        }

        /// <summary>
        /// Copies only AnnotationValue from the source entity.
        /// </summary>
        internal AnnotatedIndexEntity(AnnotatedIndexEntity annotatedindexentity)
        {
            this.AnnotationValue = annotatedindexentity.AnnotationValue;
        }

        internal AnnotatedIndexEntity() { }
        internal AnnotatedIndexEntity(STPModelData model, IfcParametricFormula expression, TrimmedCurve2 curve, List<int> aggrhasProperties) : base(model, expression, aggrhasProperties)
        {
            this.AnnotationValue = curve.Id;

        }

        internal static AnnotatedIndexEntity Parse(string strDef)
        {
            AnnotatedIndexEntity retObj = new AnnotatedIndexEntity();
            int nStart = 0;
            ReadAnnotationValue(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }
        internal static void ReadAnnotationValue(AnnotatedIndexEntity retObj, List<string> splittedData, ref int i)
        {
            // ParseInt reads a single int from field i, and i then moves to the next field.
            retObj.AnnotationValue = UtilityIFC.Options.ParseInt(splittedData[i++]);

        }

        internal override string STPData()
        {
            // Appends the value as decimal text after one separator string, with no closing
            // string, unlike the pair entities below.
            return
                base.STPData() + ResourceStrings.LookupString(1242) + this.AnnotationValue;
        }

        internal static string AnnotatedKeyword = ResourceStrings.LookupString(24148);
    }

    class PlacementPairEntity : IndexedEntity
    {
        public override string KeyWord
        {
            get { return PlacementPairKeyword; }
        }

        /// <summary>
        /// Slot 0 holds the first point's Index and slot 1 the second; parsing can replace the
        /// array with one as long as the parsed list.
        /// </summary>
        internal int[] PlacementPointIndices = new int[2];

        internal PlacementPairEntity(PlacementPairEntity placementpairentity)
        {
            PlacementPointIndices[0] = placementpairentity.PlacementPointIndices[0];
            PlacementPointIndices[1] = placementpairentity.PlacementPointIndices[1];
        }

        internal PlacementPairEntity() { }
        internal PlacementPairEntity(STPModelData model, IfcParametricFormula expression, IfcPoint firstPoint, IfcPoint secondPoint, List<int> aggrhasProperties) : base(model, expression, aggrhasProperties)
        {
            this.PlacementPointIndices[0] = firstPoint.Index;
            this.PlacementPointIndices[1] = secondPoint.Index;

        }

        internal static PlacementPairEntity Parse(string strDef)
        {
            PlacementPairEntity retObj = new PlacementPairEntity();
            int nStart = 0;
            ReadPlacementPointIndices(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }
        internal static void ReadPlacementPointIndices(PlacementPairEntity retObj, List<string> splittedData, ref int i)
        {
            // Builds a new array from the parsed list and advances i past the one field read.
            retObj.PlacementPointIndices = UtilityIFC.Options.ParseIntList(splittedData[i++]).ToArray();

        }

        internal override string STPData()
        {
            // Writes exactly slots 0 and 1 as plain int text: for indices 3 and 8 the output is
            // the base data, string 23395, 3, string 1242, 8 and string 5920.
            return
                base.STPData() + ResourceStrings.LookupString(23395) + this.PlacementPointIndices[0]
                + ResourceStrings.LookupString(1242) + this.PlacementPointIndices[1]
              + ResourceStrings.LookupString(5920);
        }

        /// <summary>
        /// Resolved once when the type initializes; every instance returns it from KeyWord.
        /// </summary>
        internal static string PlacementPairKeyword = ResourceStrings.LookupString(24181);
    }

    /// <summary>
    /// Same layout, parsing and output strings as PlacementPairEntity; only the keyword differs.
    /// </summary>
    class ReferencePairEntity : IndexedEntity
    {
        public override string KeyWord
        {
            get { return ReferencePairKeyword; }
        }

        internal int[] ReferencePointIndices = new int[2];

        internal ReferencePairEntity(ReferencePairEntity referencepairentity)
        {
            ReferencePointIndices[0] = referencepairentity.ReferencePointIndices[0];
            ReferencePointIndices[1] = referencepairentity.ReferencePointIndices[1];
        }

        internal ReferencePairEntity() { }
        internal ReferencePairEntity(STPModelData model, IfcParametricFormula expression, IfcPoint firstPoint, IfcPoint secondPoint, List<int> aggrhasProperties) : base(model, expression, aggrhasProperties)
        {
            this.ReferencePointIndices[0] = firstPoint.Index;
            this.ReferencePointIndices[1] = secondPoint.Index;

        }

        internal static ReferencePairEntity Parse(string strDef)
        {
            ReferencePairEntity retObj = new ReferencePairEntity();
            int nStart = 0;
            ReadReferencePointIndices(retObj, UtilityIFC.Options.SplitSTEPString(strDef), ref nStart);
            return retObj;
        }
        internal static void ReadReferencePointIndices(ReferencePairEntity retObj, List<string> splittedData, ref int i)
        {
            retObj.ReferencePointIndices = UtilityIFC.Options.ParseIntList(splittedData[i++]).ToArray();

        }

        internal override string STPData()
        {
            return
                base.STPData() + ResourceStrings.LookupString(23395) + this.ReferencePointIndices[0]
                + ResourceStrings.LookupString(1242) + this.ReferencePointIndices[1]
              + ResourceStrings.LookupString(5920);
        }

        internal static string ReferencePairKeyword = ResourceStrings.LookupString(24084);
    }

}
