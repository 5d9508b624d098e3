using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcLineSegment2D implements a trimmed line defined from and to endpoints and represented by a segment of the basis curve. The SegmentStart and the SegmentLength shall lie within the basis curve. The SameSense attribute needs not to be set, since the line segment is already represented by a trimmed curve. It shall be set to .T.
  /// </summary>
  /// Keyword: IFCLINESEGMENT2D
  public class IfcLineSegment2D : IfcCurveSegment2D
  {
    internal static string LineSegmentKeyword = "IFCLINESEGMENT2D";
    public override string KeyWord
    {
      get
      {
        return LineSegmentKeyword;
      }
    }
    internal IfcLineSegment2D() : base() { }
    internal IfcLineSegment2D(IfcCircularArcSegment2D l) : base(l) { }
    internal IfcLineSegment2D(IfcCartesianPoint p, double d, 
      double ss,List<int> rl) : base(p, d, ss, rl) { }
    internal static void ReadFields(IfcLineSegment2D ce, List<string> arrFields,
      ref int ipos) { IfcCurveSegment2D.ParseFields(ce, arrFields, ref ipos); }
    /// <summary>
    /// Parse always starts at the first argument of the definition; the segment fields are read in
    /// the order the base parser consumes them.
    /// </summary>
    internal static IfcLineSegment2D Parse(string strDef)
    {
      IfcLineSegment2D ce = new IfcLineSegment2D ();
      int ipos = 0;
      ReadFields(ce, UtilityIFC.Options.Args(strDef), ref ipos);
      return ce;
    }
    /// <summary>
    /// No curve is built for a line segment, so callers always receive null from this override.
    /// </summary>
    internal override Curve getCurve()
    {
      return null;
    }
  }// eoc
}// eons
