/*
 * Models a composite curve as a list of step ids for its segment entities, which are looked up in
 * the owning model's entity table each time they are needed. Instances come from copying, from a
 * segment list, from a Rhino PolyCurve (one new segment entity per sub-curve), or from parsing a
 * STEP field list. getCurve first tries to build a single polyline, then joins the segment curves,
 * then falls back to a PolyCurve. ConvertSchema uses that curve to replace this entity with an
 * indexed poly curve under the same step id. Two subclasses share these fields and this parsing
 * and differ only in keyword.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;

namespace DALSALIO.IFC
{
  //************************************************
  //ENTITY IfcCompositeCurve
  //SUBTYPE OF IfcBoundedCurve;
  // Segments          : LIST [1:?] OF IfcCompositeCurveSegment ;
  // SelfIntersect     : IfcLogical ;
  public class IfcCompositeCurve : IfcBoundedCurve
  {

    #region Utility

    public override string KeyWord
    {
      get { return KeyWordText; }
    }

    internal System.Collections.Generic.List<IfcCompositeCurveSegment> Segments
    {
      get 
      {
        // Each stored step id is looked up in the model's entity table on every access, so each
        // call builds a new list. Ids that don't map to a segment give null entries.
        return mSegments.ConvertAll<IfcCompositeCurveSegment>(delegate(int x)
        {
          return mModel.Entities[x] as IfcCompositeCurveSegment;
        }); 
      }
    }
    internal static string KeyWordText = "IFCCOMPOSITECURVE";
    #endregion
    #region Fields
    internal IfcLogicalEnum SelfIntersect
    {
      get { return mSelfIntersect; }
    }
    
    /// <summary>
    /// Step ids of the segment entities, in curve order. The entities themselves live in
    /// mModel.Entities.
    /// </summary>
    private List<int> mSegments = new List<int>();
    /// <summary>
    /// Stays UNKNOWN unless the PolyCurve constructor finds a self-intersection or parsing supplies
    /// a value.
    /// </summary>
    private IfcLogicalEnum mSelfIntersect = IfcLogicalEnum.UNKNOWN;
    #endregion
    #region Constructors
    internal IfcCompositeCurve() : base() { }

    internal IfcCompositeCurve(IfcCompositeCurve pl) : base((IfcBoundedCurve)pl)
    {
      // Copies the id list so the two curves' lists can change independently. Both still refer to
      // the same segment entities.
      mSegments = new System.Collections.Generic.List<int>(pl.mSegments.ToArray());
      mSelfIntersect = pl.mSelfIntersect;
    }

    public IfcCompositeCurve(System.Collections.Generic.List<IfcCompositeCurveSegment> segments)
      : this(segments, new System.Collections.Generic.List<int>()) { }

    /// <summary>
    /// The model is taken from the first segment, so segs must contain at least one element.
    /// </summary>
    internal IfcCompositeCurve(System.Collections.Generic.List<IfcCompositeCurveSegment> segs, System.Collections.Generic.List<int> genData) : base(segs[0].mModel, genData)
    {
      mSegments = segs.ConvertAll<int>(delegate(IfcCompositeCurveSegment x)
      {
        return x.StepId;
      });
    }

    public IfcCompositeCurve(STPModelData m, PolyCurve pc) 
      : this(m, pc, false ,m.Tolerance, new System.Collections.Generic.List<int>()) { }

    internal IfcCompositeCurve(STPModelData m, PolyCurve plc, bool twoD, double tol, System.Collections.Generic.List<int> genData)
      : this(m, plc, twoD, tol, new DALSALIO.Geometry.NodeOctTree(m.Tolerance), genData) { }

    internal IfcCompositeCurve(STPModelData m, PolyCurve plc, bool twoD, double tol, DALSALIO.Geometry.NodeOctTree cpOcTree, System.Collections.Generic.List<int> genData) : base(m, genData)
    {
      // Only a non-empty intersection set sets TRUE. Otherwise the field keeps UNKNOWN, not FALSE.
      if (
        (Intersection.CurveSelf(plc, tol) is CurveIntersections a) && a.Count > 0
      ) mSelfIntersect = IfcLogicalEnum.TRUE;

      mSegments = new System.Collections.Generic.List<int>(plc.SegmentCount);
      IfcCartesianPoint cp = null;
      // cp starts as null, and each segment constructor hands back a point through out cp that is
      // passed to the next segment. The same cpOcTree and genData go to every segment.
      for (int i = 0; i < plc.SegmentCount; i++) mSegments.Add(new IfcCompositeCurveSegment(m, plc.SegmentCurve(i), true, IfcTransitionCode.CONTINUOUS, twoD, cp, tol, cpOcTree, genData, out cp).StepId);
    }

    /// <summary>
    /// Reads the base fields first, then moves ipos past exactly two more fields: the segment
    /// references, then the logical flag. The subclasses call this so their field order matches.
    /// </summary>
    internal static void parseFields(IfcCompositeCurve c, System.Collections.Generic.List<string> arrFields, ref int ipos) {
      IfcBoundedCurve.parseFields(c, arrFields, ref ipos);
      c.mSegments = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
      c.mSelfIntersect = UtilityIFC.Options.ParseLogicalEnum(arrFields[ipos++]);
    }
    internal static IfcCompositeCurve Parse(string strDef)
    {
      IfcCompositeCurve r = new IfcCompositeCurve();
      int ipos = 0;
      parseFields(r, UtilityIFC.Options.Split(strDef), ref ipos);
      return r; 
    }
    internal override string STPData()
    {
      // Writes the base fields, then an opening parenthesis and the comma-separated segment
      // references. After those come a looked-up resource string and the self-intersection flag.
      string strSeg = base.STPData() + "(";
      if (mSegments.Count > 0) strSeg += UtilityIFC.Options.FormatRefValue(mSegments[0]);
      for (int i = 1; i < mSegments.Count; i++) strSeg += "," + UtilityIFC.Options.FormatRefValue(mSegments[i]);
      strSeg += ResourceStrings.LookupString(3962) + UtilityIFC.Options.FormatBoolean(mSelfIntersect);
      return strSeg;

    }

    #endregion

    #region Geometry and Topology Functions
    internal override void ConvertSchema(Schema schema)
    {
      // Under IFC2x3 the composite curve is left as it is. For other schemas it is replaced
      // whenever a PolyCurve or a polyline can be derived from it.
      if (schema == Schema.IFC2x3) return;
      double t = mModel.Tolerance;

      var c = getCurve();
      IfcIndexedPolyCurve pc = null;
      if (c is PolyCurve crv) pc = IfcIndexedPolyCurve.FromPolyCurve(mModel, crv, true, new List<int>());
      else
      {
        Polyline pl = new Polyline();
        if (c != null && c.TryGetPolyline(out pl))
        {
          // The point list is written as 2D only if every vertex has an absolute Z within
          // tolerance. For example, with a tolerance of 0.001, a vertex at Z=0.0005 keeps the list
          // 2D, while one at Z=0.01 makes it 3D.
          bool b2D = true;
          for (int ix = 0; ix < pl.Count; ix++)
          {
            if (System.Math.Abs(pl[ix].Z) > t)
            {
              b2D = false;
              break;
            }
          }

          IfcCartesianPointList pnts = null;
          if (b2D) pnts = new IfcCartesianPointList2D(mModel, pl.ConvertAll(x => { return new Point2d(x.X, x.Y); }));
          else pnts = new IfcCartesianPointList3D(mModel, pl);
          pc = new IfcIndexedPolyCurve(pnts, mSelfIntersect);
        }
      }
      if (pc != null)
      {
        // The new curve got its own step id when it was created. That slot is cleared and the
        // curve takes this entity's id before this entity is destructed, so references to this id
        // now resolve to the indexed poly curve.
        mModel.Entities[pc.StepId] = null;
        pc.StepId = StepId;
        Destruct(true);
        mModel.Entities[StepId] = pc;
      }
    }
    internal override Curve getCurve()
    {
      // not handling self intersections right at the moment
      System.Collections.Generic.List<Point3d> pnts = new System.Collections.Generic.List<Point3d>(mSegments.Count);
      System.Collections.Generic.List<IfcCompositeCurveSegment> segments = Segments;
      Curve crv = segments[0].getCurve();
      if (crv == null) return null;
      bool b = true;
      double tolerance = mModel.Tolerance;
      // When every segment is linear, the result is one polyline made from the first segment's
      // start and each segment's end. For example, segments A-B, B-C and C-D give the points A, B,
      // C, D.
      if (crv.IsLinear(tolerance))
      {
        pnts.Add(crv.PointAtStart);
        pnts.Add(crv.PointAtEnd);
        for (int i = 1; i < segments.Count; i++)
        {
          crv = segments[i].getCurve();
          if (crv != null && crv.IsLinear(tolerance)) pnts.Add(crv.PointAtEnd);
          else
          {
            // Any null or non-linear segment abandons the polyline and falls through to
            // getCurvePC.
            b = false;
            break;
          }
        }
      }
      else
      {
        b = false;
      }
      if (b) return new PolylineCurve(pnts);

      return getCurvePC();
    }

    private Curve getCurvePC()
    {
      // not handling self intersections right at the moment
      System.Collections.Generic.List<Curve> crvs = new System.Collections.Generic.List<Curve>(mSegments.Count);
      foreach (IfcCompositeCurveSegment item in Segments)
      {
        IfcBoundedCurve pc = item.ParentCurve;
        // A polyline parent curve is split into one LineCurve per edge. When SameSense is false
        // the edges are walked backwards, so vertices P0, P1, P2 give P2-P1 and then P1-P0.
        if (pc is IfcPolyline ifcply)
        {
          Polyline ply = ifcply.PolylineGeometry;
          if (item.SameSense)
          {
            for (int i = 1; i < ply.Count; i++)
            {
              crvs.Add(new LineCurve(ply[i - 1], ply[i]));
            }
          }
          else
          {
            for (int i = ply.Count - 1; i > 0; i--)
            {
              crvs.Add(new LineCurve(ply[i], ply[i - 1]));
            }
          }
          continue;
        }
        Curve crv = item.getCurve();
        if (crv != null) crvs.Add(crv);
      }
      // If joining yields exactly one curve, that curve is returned. Several curves or none fall
      // back to a PolyCurve built from the pieces.
      var cv = Curve.JoinCurves(crvs, mModel.Tolerance);
      if (cv != null && cv.Length == 1) return cv[0];
      return getPC(crvs);
    }
    /// <summary>
    /// Unlike getCurve, this always builds a PolyCurve from the segments' own curves, skipping any
    /// segment whose curve is null.
    /// </summary>
    internal PolyCurve PolyCurve
    {
      get
      {
        System.Collections.Generic.List<Curve> crvs = new System.Collections.Generic.List<Curve>(mSegments.Count);
        for (int i = 0; i < mSegments.Count; i++)
        {
          Curve crv = (mModel.Entities[mSegments[i]] as IfcCompositeCurveSegment).getCurve();
          if (crv != null) crvs.Add(crv);
        }
        return getPC(crvs);
      }
    }

    private PolyCurve getPC(List<Curve> crvs)
    {
      try
      {
        var pc = new PolyCurve();
        // All curves but the last are appended directly, with line curves appended as Line values
        // and others duplicated. The last curve is handled separately so it can close onto the
        // start.
        int iMax = crvs.Count - 1;
        for (int i = 0; i < iMax; i++)
        {
          Curve crv = crvs[i];
          if (crv == null) ggBasic.printMessage($"Failed to get curve for curve segment: {mSegments[i]} of {ToString()}");
          else if (crv is LineCurve crvl) pc.Append(new Line(crvl.PointAtStart, crvl.PointAtEnd));
          else pc.Append(crv.DuplicateCurve());
        }
        Curve cvl = crvs[crvs.Count - 1];
        if (cvl != null)
        {
          // When the last curve ends within tolerance of the PolyCurve's start, it is rebuilt to
          // end exactly at that start. A line becomes a line to the start, and an arc becomes an
          // arc through the original midpoint.
          if (cvl.PointAtEnd.DistanceTo(pc.PointAtStart) < mModel.Tolerance)
          {
            if (cvl.IsLinear(mModel.Tolerance)) pc.Append(new Line(cvl.PointAtStart, pc.PointAtStart));
            else if (cvl.IsArc(mModel.Tolerance) || cvl is ArcCurve) pc.Append(new Arc(cvl.PointAtStart, cvl.PointAt(cvl.Domain.Mid), pc.PointAtStart));
            else pc.Append(cvl.DuplicateCurve());
          }
          else pc.Append(cvl.DuplicateCurve());
        }
        return pc;
      }
      catch (System.Exception) { }

      // Any exception thrown while building results in null rather than a partial curve.
      return null;

    }

    /// <summary>
    /// The requested domain is ignored and the whole curve is returned.
    /// </summary>
    internal override Curve getCurve(Interval domain)
    {
      return getCurve();
    }

    internal override Interval domain()
    {
      // The length is the sum of each segment's domain width, starting at 0. For example, segment
      // domains [0,2] and [1,4] give [0,5]. Entries that are not segments are skipped.
      double len = 0;
      for (int i = 0; i < mSegments.Count; i++)
      {
        IfcCompositeCurveSegment seg = mModel.Entities[mSegments[i]] as IfcCompositeCurveSegment;
        if (seg != null)
        {
          Interval iv = seg.domain();
          len += iv.Max - iv.Min;
        }
      }
      return new Interval(0, len);
    }

    public override BoundingBox GetBoundingBox(bool accurate)
    {
      // Starts from the empty box, so a curve with no segments returns an empty box.
      BoundingBox bb = BoundingBox.Empty;
      foreach (IfcCompositeCurveSegment iccs in Segments)
      {
        bb.Union(iccs.GetBoundingBox(accurate));
      }
      return bb;
    }
    internal override void Scale(double d)
    {
      // Scales the referenced segment entities in place; this object stores only their ids.
      foreach (IfcCompositeCurveSegment iccs in Segments)
      {
        iccs.Scale(d);
      }
    }

    #endregion

    #region Treeview
    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // Forces expansion whenever the curve has segments.
      base.RequestRootNode(node, expand || mSegments.Count > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      for (int i = 0; i < mSegments.Count; i++)
      {
        // Adds each segment as a collapsed child node.
        mModel.Entities[mSegments[i]].RequestRootNode(node, false);
      }
    }
    #endregion
  }
}

/// <summary>
/// Reads and writes the same fields as IfcCompositeCurve; only the keyword it reports differs.
/// </summary>
internal class IfcCompositeCurveTypeA : DALSALIO.IFC.IfcCompositeCurve
{
  #region Utility

  public override string KeyWord
  {
    get { return GradientKeyWord; }
  }
  internal static string GradientKeyWord = "IFCGRADIENTCURVE";
  #endregion
  #region Constructors

  internal IfcCompositeCurveTypeA() : base() { }
  internal IfcCompositeCurveTypeA(IfcCompositeCurveTypeA p) : base(p) { }

  internal IfcCompositeCurveTypeA(System.Collections.Generic.List<DALSALIO.IFC.IfcCompositeCurveSegment> segments, System.Collections.Generic.List<int> genData)
      : base(segments, genData) { }

  internal static IfcCompositeCurveTypeA Parse(string strDef)
  {
    IfcCompositeCurveTypeA r = new IfcCompositeCurveTypeA();
    int ipos = 0;
    // Parses exactly the base composite curve fields, with no extra attributes.
    FillFields(r, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref ipos);
    return r; 
  }

  internal static void FillFields(IfcCompositeCurveTypeA curve, System.Collections.Generic.List<string> arrFields, ref int ipos)
  {
    DALSALIO.IFC.IfcCompositeCurve.parseFields(curve, arrFields, ref ipos);
  }

  #endregion
}

/// <summary>
/// Shares all fields and parsing with IfcCompositeCurveTypeA; only the keyword it reports differs.
/// </summary>
internal class IfcCompositeCurveTypeB : IfcCompositeCurveTypeA
{
  #region Utility

  public override string KeyWord
  {
    get { return SegmentedReferenceKeyWord; }
  }
  internal static string SegmentedReferenceKeyWord = "IFCSEGMENTEDREFERENCECURVE";
  #endregion
  #region Constructors

  internal IfcCompositeCurveTypeB() : base() { }
  internal IfcCompositeCurveTypeB(IfcCompositeCurveTypeB p) : base(p) { }

  internal IfcCompositeCurveTypeB(System.Collections.Generic.List<DALSALIO.IFC.IfcCompositeCurveSegment> segments, System.Collections.Generic.List<int> genData)
    : base(segments, genData) { }

  internal static IfcCompositeCurveTypeB Parse(string strDef)
  {
    IfcCompositeCurveTypeB r = new IfcCompositeCurveTypeB();
    int ipos = 0;
    FillFieldsViaBase(r, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref ipos);
    return r; ;
  }

  /// <summary>
  /// Goes through IfcCompositeCurveTypeA.FillFields, which in turn reads the IfcCompositeCurve
  /// fields.
  /// </summary>
  internal static void FillFieldsViaBase(IfcCompositeCurveTypeB curve, System.Collections.Generic.List<string> arrFields, ref int ipos)
  {
    IfcCompositeCurveTypeA.FillFields(curve, arrFields, ref ipos);
  }

  #endregion
}
