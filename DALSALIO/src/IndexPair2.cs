/*
 * Stores two raw integer references, FirstIndex and SecondIndex, with no typed lookup into the
 * entity table. Parse and ParseIndexPair read the inherited fields and then the two references,
 * and STPData writes them in that same order. There is no instantiation constructor, and both
 * fields are internal, so callers assign them directly.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class IndexPair2 : StpEntityBase
{
    #region constructors
    internal IndexPair2()
    {

    }
    internal IndexPair2(IndexPair2 copy)
        : base(copy)
    {
        this.FirstIndex = copy.FirstIndex;
        this.SecondIndex = copy.SecondIndex;
    }
    #endregion


    #region Methods

    /// <summary>
    /// Constructor for the parsing of the Definition string.
    /// </summary>
    internal static IndexPair2 Parse(string strDef)
    {
      IndexPair2 me = new IndexPair2();
      int pos = 0;
      IndexPair2.ParseIndexPair(me, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos);
      return me;
    }

    /// <summary>
    /// Reads the attributes from the split definition string.
    /// </summary>
    internal static void ParseIndexPair(IndexPair2 me, List<string> lineList, ref int pos)
    {
      // The base fields advance pos, so the next two items are the first and second references.
      StpEntityBase.ParseFields(me, lineList, ref pos);
      me.FirstIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
      me.SecondIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
    }

    internal override string STPData()
    {
      // The output order is base, first, second, which matches ParseIndexPair.
      string returnString = base.STPData()
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.FirstIndex)
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.SecondIndex);
      return returnString;
    }

    #endregion

    #region fields
    internal static string IndexPairKeyword = "IFCORIENTEDEDGE";
    internal int FirstIndex;
    internal int SecondIndex;
    #endregion

    #region User properties

    public override string KeyWord
    {
      get { return IndexPairKeyword; }
    }

    #endregion

}
