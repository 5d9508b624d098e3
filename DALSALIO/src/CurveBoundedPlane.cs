using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// The plane class is surface defined by a plane in 3D space. - buildingSMART
/// </summary>

internal class IfcCurveBoundedPlane : DALSALIO.IFC.IfcBoundedSurface
{
    #region constructors
    internal IfcCurveBoundedPlane()
    {

    }
    internal IfcCurveBoundedPlane(IfcCurveBoundedPlane copy)
        : base(copy)
    {
        this.PlaneIndex = copy.PlaneIndex;
        this.OuterBoundIndex = copy.OuterBoundIndex;
        // A new list, so the copy and the source do not share inner bounds.
        this.InnerBoundIndices = new List<int>(copy.InnerBoundIndices.ToArray());
    }
    /// <summary>
    /// Constructor for the instantiation of the class.
    /// </summary>
    internal IfcCurveBoundedPlane(DALSALIO.IFC.STPModelData m, DALSALIO.IFC.IfcPlane plane, DALSALIO.IFC.IfcCurve outer, List<DALSALIO.IFC.IfcCurve> inner, List<int> props)
        : base(m, props)
    {
        this.PlaneIndex = plane.StepId;
        this.OuterBoundIndex = outer.StepId;
        // Stored as indices, keeping the order of the inner curves.
        this.InnerBoundIndices = inner.ConvertAll<int>(delegate(DALSALIO.IFC.IfcCurve item) { return item.StepId; });
    }
    #endregion


    #region Methods

    /// <summary>
    /// Constructor for the parsing of the Definition string.
    /// </summary>
    internal static IfcCurveBoundedPlane Parse(string strDef)
    {
      IfcCurveBoundedPlane me = new IfcCurveBoundedPlane();
      int pos = 0;
      IfcCurveBoundedPlane.ParseCurveBoundedFields(me, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos);
      return me;
    }

    /// <summary>
    /// Reads the attributes from the split definition string.
    /// </summary>
    internal static void ParseCurveBoundedFields(IfcCurveBoundedPlane me, List<string> lineList, ref int pos)
    {
      DALSALIO.IFC.IfcBoundedSurface.parseFields(me, lineList, ref pos);
      me.PlaneIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
      me.OuterBoundIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
      me.InnerBoundIndices = DALSALIO.IFC.UtilityIFC.Options.ParseRefs(lineList[pos++]);
    }

    internal override string STPData()
    {
      // Inner bounds are written as a parenthesised, comma-separated list. An empty list gives "(
      // )".
      string innerString = "( ";
      if(this.InnerBoundIndices.Count > 0)
      {
      // The first index takes the looked-up prefix; the rest are written by FormatRefValue.
      innerString += ResourceStrings.LookupString(4412) + this.InnerBoundIndices[0];
      for (int i = 1; i < this.InnerBoundIndices.Count; i++)
      {
          innerString += " , " + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.InnerBoundIndices[i]);
      }
      }
      innerString += " )";
      string returnString = base.STPData()
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.PlaneIndex)
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.OuterBoundIndex)
          + UtilityIFC.SplitChar
          + innerString;
      return returnString;
    }



    internal static IfcCurveBoundedPlane FromCurve(DALSALIO.IFC.STPModelData m, Curve outer, double tol, List<int> props)
    {
        // Only the first resulting brep is used. Null when the curve cannot form a planar region.
        Brep[] planarBrep = Brep.CreatePlanarBreps(outer);
        if (planarBrep != null)
        {
            return IfcCurveBoundedPlane.FromBrep(m, planarBrep[0], tol, props);
        }
        return null;
    }

    internal static IfcCurveBoundedPlane FromCurves(DALSALIO.IFC.STPModelData m, List<Curve> crv, double tol, List<int> props)
    {
        Brep[] planarBrep = Brep.CreatePlanarBreps(new Rhino.Collections.CurveList(crv));
        if (planarBrep != null)
        {
            return IfcCurveBoundedPlane.FromBrep(m, planarBrep[0], tol, props);
        }
        return null;
    }

    internal static IfcCurveBoundedPlane FromBrep(DALSALIO.IFC.STPModelData m, Brep brep, double tol, List<int> props)
    {
        Plane plane;
        // The plane is taken from the first face only.
        brep.Faces[0].TryGetPlane(out plane, tol);
        DALSALIO.IFC.IfcPlane ifcPlane = new DALSALIO.IFC.IfcPlane(m, plane, props);
        // Moves the brep from the face plane into world XY, so the boundary curves are stored in
        // plane-local coordinates. getBrep applies the reverse mapping. The brep passed in is
        // changed in place.
        brep.Transform(Transform.ChangeBasis(Rhino.Geometry.Plane.WorldXY, plane));
        Curve[] crv = brep.DuplicateEdgeCurves(true);
        // Joining merges the edges into loops, one curve per loop.
        crv = Curve.JoinCurves(crv, tol);
        DALSALIO.IFC.IfcCurve ifcOuter = DALSALIO.IFC.IfcBoundedCurve.CreateWithNodeTree(m, crv[0], true, tol, props);
        // The loop with the largest bounding-box diagonal becomes the outer bound. With diagonals
        // 5, 12 and 3, the loop of 12 is outer and the other two are inner.
        BoundingBox bb = crv[0].GetBoundingBox(false);
        double tempLength = bb.Max.DistanceTo(bb.Min);
        List<DALSALIO.IFC.IfcCurve> inner = new List<DALSALIO.IFC.IfcCurve>();
        for (int i = 1; i < crv.Length; i++)
        {
            DALSALIO.IFC.IfcCurve ifcCrv = DALSALIO.IFC.IfcBoundedCurve.CreateWithNodeTree(m, crv[i], true, tol, props);
            bb = crv[i].GetBoundingBox(false);
            double bbLength = bb.Max.DistanceTo(bb.Min);
            if (bbLength > tempLength)
            {
                tempLength = bbLength;
                // The previous outer loop is demoted to an inner bound.
                inner.Add(ifcOuter);//swap outer + inner
                ifcOuter = ifcCrv;
            }
            else
            {
                inner.Add(ifcCrv);
            }
        }
        return new IfcCurveBoundedPlane(m, ifcPlane, ifcOuter, inner, props);
    }

    internal override Brep getBrep()
    {
        DALSALIO.IFC.IfcCurve outer = ModelContext.Entities[this.OuterBoundIndex] as DALSALIO.IFC.IfcCurve;
        Rhino.Collections.CurveList CL = new Rhino.Collections.CurveList();
        Curve crv = outer.getCurve();
        // Without an outer curve there is no surface. Inner curves that fail are skipped instead.
        if(crv == null)
        {
            return null;
        }
        CL.Add(crv);
        for (int i = 0; i < this.InnerBoundIndices.Count; i++)
        {
            outer = (DALSALIO.IFC.IfcCurve)ModelContext.Entities[this.InnerBoundIndices[i]];
            crv = outer.getCurve();
            if (crv != null) { CL.Add(crv); }
        }
        // Only the first brep is kept if several come back.
        Brep[] brep = Brep.CreatePlanarBreps(CL);
        if (brep == null) { return null; }
        Brep rep = brep[0];
        Plane plane = this.GetPlane();
        // Maps back from world XY onto the stored plane. An invalid plane leaves the brep in world
        // XY.
        if (plane.IsValid)
        {
            rep.Transform(Transform.ChangeBasis(plane, Rhino.Geometry.Plane.WorldXY));
        }
        return rep;
    }

    #endregion

    #region fields
    internal static string CurveBoundedPlaneKeyword = "IFCPLANARTRIMMEDSURFACE";
    internal int PlaneIndex;
    internal int OuterBoundIndex;
    #endregion

    #region User properties

    public override string KeyWord
    {
      get { return CurveBoundedPlaneKeyword; }
    }

    /// <summary>
    /// placement
    /// </summary>
    internal DALSALIO.IFC.IfcPlane Plane
    {
      get { return ModelContext.Entities[this.PlaneIndex] as DALSALIO.IFC.IfcPlane; }
    }

    /// <summary>
    /// The outer boundary of the surface.
    /// </summary>
    internal DALSALIO.IFC.IfcCurve OuterBound
    {
      get { return ModelContext.Entities[this.OuterBoundIndex] as DALSALIO.IFC.IfcCurve; }
    }
    
    /// <summary>
    /// List of inner boundaries which, together with the outer boundary extends the surface.
    /// </summary>
    internal List<DALSALIO.IFC.IfcCurve> InnerBounds
    {
        // An entry is null where the entity at that index is not an IfcCurve.
        get { return this.InnerBoundIndices.ConvertAll<DALSALIO.IFC.IfcCurve>(this.LookupOuter); }
    }
    #endregion

    #region Subtypes

    private DALSALIO.IFC.IfcCurve LookupOuter(int a)
    {
        return ModelContext.Entities[a] as DALSALIO.IFC.IfcCurve;
    }

    /// <summary>
    /// a list of boundary curves that define the finite extents of the surface in the parametric domain of the original surface. 
    /// </summary>
    internal List<int> InnerBoundIndices = new List<int>();

    #endregion
}

/// <summary>
/// A fundamental 3D surface function to represent a bounded surface. This is a list of zero or more finite open or closed curves
/// on the surface that support a list of differential operators which determine which parts of the surface are contained in the bounded surface.
/// - BuildingSMART
/// </summary>
internal class FaceSurface : DALSALIO.IFC.IfcBoundedSurface
{
    #region constructors
    internal FaceSurface()
    {

    }
    internal FaceSurface(FaceSurface copy)
        : base(copy)
    {
        this.mSurfaceIndex = copy.mSurfaceIndex;
        // Appends to the field's initial empty list rather than sharing the source list.
        this.mBoundIndices.AddRange(copy.mBoundIndices);
        this.mSameSense = copy.mSameSense;
    }
    /// <summary>
    /// Constructor for the instantiation of the class.
    /// </summary>
    internal FaceSurface(DALSALIO.IFC.STPModelData m, DALSALIO.IFC.IfcSurface surface, List<IfcCompositeCurveTypeB> edges, List<int> props)
        : base(m, props)
    {
        this.mSurfaceIndex = surface.StepId;
        this.mBoundIndices = edges.ConvertAll<int>(delegate(IfcCompositeCurveTypeB a) { return a.StepId; });
        // Faces built here always start with SameSense false.
        this.mSameSense = false;
    }
    #endregion


    #region Methods

    /// <summary>
    /// Constructor for the parsing of the Definition string.
    /// </summary>
    internal static FaceSurface Parse(string strDef)
    {
      FaceSurface me = new FaceSurface();
      int pos = 0;
      FaceSurface.ParseFaceSurfaceFields(me, DALSALIO.IFC.UtilityIFC.Options.Split(strDef), ref pos);
      return me;
    }

    /// <summary>
    /// Reads the attributes from the split definition string.
    /// </summary>
    internal static void ParseFaceSurfaceFields(FaceSurface me, List<string> lineList, ref int pos)
    {
      DALSALIO.IFC.IfcBoundedSurface.parseFields(me, lineList, ref pos);
      me.mSurfaceIndex = DALSALIO.IFC.UtilityIFC.Options.ParseRefValue(lineList[pos++]);
      me.mBoundIndices = DALSALIO.IFC.UtilityIFC.Options.ParseRefs(lineList[pos++]);
      me.mSameSense = DALSALIO.IFC.UtilityIFC.Options.ParseFlag(lineList[pos++]);
    }

    internal override string STPData()
    {
      // Field order matches ParseFaceSurfaceFields: surface index, bound list, then the sense
      // flag.
      string returnString = base.STPData()
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(this.mSurfaceIndex)
          + UtilityIFC.SplitChar
          + DALSALIO.IFC.UtilityIFC.Options.FormatRefs(this.mBoundIndices)
          + UtilityIFC.SplitChar
          + (this.mSameSense ? 
          UtilityIFC.TrueValue 
          : UtilityIFC.FalseValue);
      return returnString;
    }

    internal static FaceSurface FromFace(DALSALIO.IFC.STPModelData m, Brep brep, double tol, List<int> props)
    {
        BrepFace face = brep.Faces[0];
        Surface surface = face.DuplicateSurface();
        // Both parameter domains are set to 0..1 on the duplicate only; the face itself keeps its
        // domains.
        surface.SetDomain(0, new Interval(0, 1));
        surface.SetDomain(1, new Interval(0, 1));
        DALSALIO.IFC.IfcSurface.FromSurface(m, face, tol, props);
        Curve[] crv = brep.DuplicateEdgeCurves(true);
        crv = Curve.JoinCurves(crv, tol);
        // Edges are pulled back into the face's parameter space. The outer loop is chosen by the
        // largest diagonal, as in IfcCurveBoundedPlane.FromBrep.
        Curve tempOuter = face.Pullback(crv[0], tol);
        BoundingBox bb = crv[0].GetBoundingBox(false);
        double tempLength = bb.Max.DistanceTo(bb.Min);
        List<Curve> inner = new List<Curve>();
        for (int i = 1; i < crv.Length; i++)
        {
            Curve tempCrvInner = face.Pullback(crv[i], tol);
            bb = crv[i].GetBoundingBox(false);
            double bbLength = bb.Max.DistanceTo(bb.Min);
            if (bbLength > tempLength)
            {
                tempLength = bbLength;
                inner.Add(tempOuter);//swap outer + inner
                tempOuter = tempCrvInner;
            }
            else
            {
                inner.Add(tempCrvInner);
            }
        }

        List<IfcCompositeCurveTypeB> edges = new List<IfcCompositeCurveTypeB>(crv.Length);
        return null;
    }
    #endregion

    #region fields
    internal static string FaceSurfaceKeyword = "IFCRECTANGULARTRIMMEDSURFACE";
    private int mSurfaceIndex;
    private bool mSameSense;
    #endregion

    #region User properties

    public override string KeyWord
    {
      get { return FaceSurfaceKeyword; }
    }

    //attributes

    internal DALSALIO.IFC.IfcSurface Surface
    {
      get { return ModelContext.Entities[this.mSurfaceIndex] as DALSALIO.IFC.IfcSurface; }
    }

    /// <summary>
    /// list of boundary curves that define the finite extents of the surface in the parametric domain of the original surface.
    /// </summary>
    private List<int> mBoundIndices = new List<int>();
    
    internal List<IfcCompositeCurveTypeB> Bounds
    {
      get
      {
        return this.mBoundIndices.ConvertAll<IfcCompositeCurveTypeB>(delegate(int a) { return ModelContext.Entities[a] as IfcCompositeCurveTypeB; });
      }
    }

    /// <summary>
    /// Logical flag that indicates the sense of agreement between the bounds and curves. True: the curves point in the same direction as the
    /// boundary; False: traversing the boundary in the normal sense is opposite to the bounding curve
    /// </summary>
    internal bool SameSense
    {
      get { return this.mSameSense; }
    }

    

    #endregion
}
