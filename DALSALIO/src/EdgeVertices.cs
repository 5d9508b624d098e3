/*
 * Defines EdgeVertices, which stores start and end references to ConnectionGeometry entities, and
 * VectorEdge, which adds three real components after them. Parsing is chained: ParseVectorFields
 * calls ParseEdgeVertices, which calls StpEntityBase.ParseFields, and each one advances the shared
 * pos. A VectorEdge record therefore reads as base fields, start, end, X, Y, Z. STPData follows
 * the same chain through base.STPData, so the written order matches the parsed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class EdgeVertices : StpEntityBase
{
    #region constructors
    internal EdgeVertices()
    {

    }
    internal EdgeVertices(EdgeVertices copy)
        : base(copy)
    {
        this.mStartIndex = copy.mStartIndex;
        this.mEndIndex = copy.mEndIndex;
    }
    /// <summary>
    /// Constructor for the instantiation of the class.
    /// </summary>
    internal EdgeVertices(DALSALIO.IFC.STPModelData m, ConnectionGeometry start, List<int> props)
        : base(m, props)
    {
        // The start reference is taken from the geometry's Index, and the end is not set by this
        // constructor.
        this.mStartIndex = start.Index;
    }
    #endregion


    #region Methods

    /// <summary>
    /// Constructor for the parsing of the Definition string.
    /// </summary>
    internal static EdgeVertices Parse(string strDef)
    {
      EdgeVertices me = new EdgeVertices();
      int pos = 0;
      EdgeVertices.ParseEdgeVertices(me, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos);
      return me;
    }

    /// <summary>
    /// Reads the attributes from the split definition string.
    /// </summary>
    internal static void ParseEdgeVertices(EdgeVertices me, List<string> lineList, ref int pos)
    {
      StpEntityBase.ParseFields(me, lineList, ref pos);
      // These two references follow directly after the base fields, and VectorEdge depends on pos
      // pointing past both of them.
      me.mStartIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
      me.mEndIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
    }

    internal override string STPData()
    {
      // The output is base, start, end, which matches the order in ParseEdgeVertices.
      string returnString = base.STPData()
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.mStartIndex)
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.mEndIndex);
      return returnString;
    }

    #endregion

    #region fields
    internal static string EdgeKeyword = "IFCELEMENTARYSURFACE";
    private int mStartIndex;
    private int mEndIndex;
    #endregion

    #region User properties

    public override string KeyWord
    {
      get { return EdgeKeyword; }
    }

    internal ConnectionGeometry StartVertex
    {
      // The as cast gives null when the referenced entry is not a ConnectionGeometry.
      get { return ModelContext.Entities[this.mStartIndex] as ConnectionGeometry; }
    }

    internal ConnectionGeometry EndVertex
    {
      get { return ModelContext.Entities[this.mEndIndex] as ConnectionGeometry; }
    }

    #endregion

}

/// <summary>
/// An edge with a direction vector stored as three separate doubles after the inherited start and
/// end references.
/// </summary>
internal class VectorEdge : EdgeVertices
{
    #region constructors
    internal VectorEdge()
    {

    }
    internal VectorEdge(VectorEdge copy)
        : base(copy)
    {
        this.mX = copy.mX;
        this.mY = copy.mY;
        this.mZ = copy.mZ;
    }
    /// <summary>
    /// Constructor for the instantiation of the class.
    /// </summary>
    internal VectorEdge(DALSALIO.IFC.STPModelData m, ConnectionGeometry reference, Vector3d test, List<int> props)
        : base(m, reference, props)
    {
        // Vector3d is a value type, so the components are copied, and later changes to the
        // caller's vector do not reach this entity.
        this.mX = test.X;
        this.mY = test.Y;
        this.mZ = test.Z;
    }
    #endregion


    #region Methods

    /// <summary>
    /// Constructor for the parsing of the Definition string.
    /// </summary>
    internal static VectorEdge Parse(string strDef)
    {
      VectorEdge me = new VectorEdge();
      int pos = 0;
      VectorEdge.ParseVectorFields(me, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos);
      return me;
    }

    /// <summary>
    /// Reads the attributes from the split definition string.
    /// </summary>
    internal static void ParseVectorFields(VectorEdge me, List<string> lineList, ref int pos)
    {
      // After the inherited fields and both references are read, pos points at the X component.
      EdgeVertices.ParseEdgeVertices(me, lineList, ref pos);
      me.mX = DALSALIO.IFC.UtilityIFC.Options.ParseReal(lineList[pos++]);
      me.mY = DALSALIO.IFC.UtilityIFC.Options.ParseReal(lineList[pos++]);
      me.mZ = DALSALIO.IFC.UtilityIFC.Options.ParseReal(lineList[pos++]);
    }

    internal override string STPData()
    {
      // For example, components 1, 0 and 2.5 are appended after the base output in X, Y, Z order,
      // each written through FormatDouble.
      string returnString = base.STPData()
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.mX)
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.mY)
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatDouble(this.mZ);
      return returnString;
    }

    #endregion

    #region fields
    internal static string VectorEdgeKeyword = "IFCPLANE";
    private double mX;
    private double mY;
    private double mZ;
    #endregion

    #region User properties

    public override string KeyWord
    {
      get { return VectorEdgeKeyword; }
    }

    internal Vector3d Direction
    {
      get
      {
        // A new vector is built on every call, so changing the returned value leaves the stored
        // components as they were.
        return new Vector3d(this.mX, this.mY, this.mZ);
      }
    }

    #endregion
}
