/*
 * Holds two entity references, a start and an end, kept as model indices. Parse and ParseVertices
 * read the inherited fields and then the start and end references, and STPData writes them back in
 * that same order. The instantiation constructor fills only the start, taking it from a vertex
 * point's StepId.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class EdgeEndpoints : StpEntityBase
{
    #region constructors
    internal EdgeEndpoints()
    {

    }

    internal EdgeEndpoints(EdgeEndpoints copy)
      : base(copy)
    {
      this.mStartIndex = copy.mStartIndex;
      this.mEndIndex = copy.mEndIndex;
    }

    /// <summary>
    /// Constructor for the instantiation of the class.
    /// </summary>
    internal EdgeEndpoints(DALSALIO.IFC.STPModelData m, DALSALIO.IFC.IfcVertexPoint origin, System.Collections.Generic.List<int> props)
        : base(m, props)
    {
        // The end index is not set here.
        this.mStartIndex = origin.StepId;//link to the base vertex
    }

    #endregion


    #region Methods

    /// <summary>
    /// Constructor for the parsing of the Definition string.
    /// </summary>
    internal static EdgeEndpoints Parse(string strDef)
    {
      EdgeEndpoints me = new EdgeEndpoints();
      int pos = 0;
      EdgeEndpoints.ParseVertices(me, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos);
      return me;
    }

    /// <summary>
    /// Reads the attributes from the split definition string.
    /// </summary>
    internal static void ParseVertices(EdgeEndpoints me, List<string> lineList, ref int pos)
    {
      // The base fields come first and advance pos, so the next two items are the start and end
      // references.
      StpEntityBase.ParseFields(me, lineList, ref pos);
      me.mStartIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
      me.mEndIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
    }

    internal override string STPData()
    {
      // The output order is base, start, end, which mirrors ParseVertices.
      string returnString = base.STPData()
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.mStartIndex)
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.mEndIndex);
      return returnString;
    }

    #endregion

    #region fields
    internal static string EndpointsKeyword = "IFCVERTEXPOINT";
    private int mStartIndex;
    private int mEndIndex;
    #endregion
  #region proper

    public override string KeyWord
    {
      get { return EndpointsKeyword; }
    }
    #endregion
}
