using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcProfileDef: ProfileType, ProfileName. The profile curves are built on first use
  /// by fillProfileCurves and kept, precise and simplified apart.
  /// </summary>
  public partial class IfcProfileDef : STPEntity, IfcResourceObjectSelect, IfcInterface {
    internal static string ProfileKeyWord = "IFCPROFILEDEF";
    public override string KeyWord { get { return ProfileKeyWord; } }

    internal IfcProfileTypeEnum ProfileType = IfcProfileTypeEnum.AREA;
    internal IfcProfileTypeEnum profileKind { get { return ProfileType; } set { ProfileType = value; } }
    internal string ProfileNameValue = "$";
    internal List<IfcProfileProperties> profileProperties = new List<IfcProfileProperties>();
    protected List<Curve> mCurves = new List<Curve>();
    protected List<Curve> mCurvesSimp = new List<Curve>();

    internal List<IfcExternalReferenceRelationship> ExternalReferences = new List<IfcExternalReferenceRelationship>();
    internal List<IfcResourceConstraintRelationship> ConstraintRelationships = new List<IfcResourceConstraintRelationship>();
    public List<IfcExternalReferenceRelationship> HasExternalReferences { get { return ExternalReferences; } }
    public List<IfcResourceConstraintRelationship> HasConstraintRelationships { get { return ConstraintRelationships; } }

    public string ProfileName {
      get { return ProfileNameValue == "$" ? "" : UtilityIFC.Options.DecodeString(ProfileNameValue); }
      set { ProfileNameValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }
    public override string Name { get { return ProfileName; } set { ProfileName = value; } }

    internal IfcProfileDef() : base() { }
    protected IfcProfileDef(IfcProfileDef p) : base(p) {
      ProfileType = p.ProfileType;
      ProfileNameValue = p.ProfileNameValue;
    }
    protected IfcProfileDef(STPModelData m, string name, List<int> genData) : base(m, genData) {
      ProfileName = name;
    }

    internal static IfcProfileDef Parse(string strDef) {
      IfcProfileDef p = new IfcProfileDef();
      int ipos = 0;
      parseFields(p, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return p;
    }
    protected static void parseFields(IfcProfileDef p, List<string> arrFields, ref int ipos) {
      string s = arrFields[ipos++].Replace(".", "");
      p.ProfileType = s == "CURVE" ? IfcProfileTypeEnum.CURVE : IfcProfileTypeEnum.AREA;
      p.ProfileNameValue = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData() {
      return "." + ProfileType.ToString() + "." + (ProfileNameValue == "$" ? ",$" : ",'" + ProfileNameValue + "'");
    }

    /// <summary>
    /// Makes a profile from a planar curve in the XY plane: a closed polyline or curve gives an
    /// area profile, an open curve a curve profile.
    /// </summary>
    internal static IfcProfileDef FromCurve(STPModelData m, string name, Curve c, double tol, List<int> genData) {
      Polyline pl;
      if (c.IsClosed && c.TryGetPolyline(out pl))
        return new IfcArbitraryClosedProfileDef(m, name, pl, genData);
      IfcBoundedCurve bc = IfcBoundedCurve.CreateWithTolerance(m, c, tol, genData);
      if (c.IsClosed)
        return new IfcArbitraryClosedProfileDef(name, bc, genData);
      return new CurveProfileDef(name, bc, genData);
    }
    internal static IfcProfileDef createFromCurve(STPModelData m, string name, Curve c, double tol, List<int> genData) { return FromCurve(m, name, c, tol, genData); }
    internal static IfcProfileDef CreateFromPlanarCurve(STPModelData m, string name, Curve c, double tol, List<int> genData) { return FromCurve(m, name, c, tol, genData); }
    internal static IfcProfileDef ByCurve(STPModelData m, string name, Curve c, double tol, List<int> genData) { return FromCurve(m, name, c, tol, genData); }

    /// <summary>
    /// The profile of a catalogue section; a scale other than 1 wraps it in a derived profile
    /// whose operator scales it.
    /// </summary>
    internal static IfcProfileDef Create(STPModelData m, string name, Structure.Props.StructBaseProperties sp, List<int> genData, double scale) {
      IfcProfileDef p = sp == null ? null : sp.getIFC(m, name, genData);
      if (p == null || Math.Abs(scale - 1.0) < 1e-12)
        return p;
      return new IfcDerivedProfileDef(m, name, p, new CartesianTransform2D(m, null, null, Point2d.Origin, scale, genData), "", genData);
    }
    internal static IfcProfileDef CreateFromSProperties(STPModelData m, string name, Structure.Props.StructBaseProperties sp, List<int> genData, double scale) { return Create(m, name, sp, genData, scale); }

    internal virtual bool isParameterized() { return false; }
    internal virtual Transform Transform { get { return Transform.Identity; } }

    /// <summary>
    /// Subtypes fill mCurves (precise) or mCurvesSimp; one that only gives its outer curve, or
    /// only its outline polyline, has that as its one curve.
    /// </summary>
    protected virtual void fillProfileCurves(bool precise) {
      Func<bool, Curve> outer = getOuterProfileCurve;
      Func<bool, Polyline> outline = getPolyline;
      if (outer.Method.DeclaringType != typeof(IfcProfileDef))
        (precise ? mCurves : mCurvesSimp).Add(outer(precise));
      else if (outline.Method.DeclaringType != typeof(IfcProfileDef))
        (precise ? mCurves : mCurvesSimp).Add(new PolylineCurve(outline(precise)));
    }
    /// <summary>
    /// Returns copies, so callers may transform them without changing the kept curves.
    /// </summary>
    internal virtual List<Curve> getProfileCurves(bool precise) {
      List<Curve> l = precise ? mCurves : mCurvesSimp;
      if (l.Count == 0) {
        fillProfileCurves(precise);
        l = precise ? mCurves : mCurvesSimp;
      }
      return l.ConvertAll(c => c == null ? null : c.DuplicateCurve());
    }
    internal virtual Curve getOuterProfileCurve(bool precise) {
      List<Curve> l = getProfileCurves(precise);
      return l.Count == 0 ? null : l[0];
    }
    internal virtual Polyline getPolyline(bool accurate) {
      Curve c = getOuterProfileCurve(accurate);
      Polyline pl;
      return c != null && c.TryGetPolyline(out pl) ? pl : null;
    }
    internal virtual BoundingBox GetBoundingBox(bool accurate, Transform tr) {
      Curve c = getOuterProfileCurve(accurate);
      if (c == null)
        return BoundingBox.Empty;
      c.Transform(tr);
      return c.GetBoundingBox(true);
    }
    /// <summary>
    /// The box of the four corners (±halfX, ±halfY) moved by tr combined with the profile's own
    /// Transform, so it also holds under a rotating tr.
    /// </summary>
    internal BoundingBox GetCornerBox(double halfX, double halfY, Transform tr) {
      Transform t = tr * Transform;
      BoundingBox bb = BoundingBox.Empty;
      foreach (Point3d corner in new[] { new Point3d(halfX, halfY, 0), new Point3d(-halfX, -halfY, 0), new Point3d(halfX, -halfY, 0), new Point3d(-halfX, halfY, 0) }) {
        Point3d p = corner;
        p.Transform(t);
        bb.Union(p);
      }
      return bb;
    }
    /// <summary>
    /// The outer curve extruded along Z by depth, then placed by the transform.
    /// </summary>
    internal Brep GetExtrusion(Transform tr, double depth, bool precise) {
      Curve c = getOuterProfileCurve(precise);
      if (c == null)
        return null;
      Surface s = Surface.CreateExtrusion(c, new Vector3d(0, 0, depth));
      Brep b = s == null ? null : s.ToBrep();
      if (b == null)
        return null;
      if (ProfileType == IfcProfileTypeEnum.AREA)
        b = b.CapPlanarHoles(mModel.Tolerance) ?? b;
      b.Transform(tr);
      return b;
    }
    /// <summary>
    /// Profiles with no section properties of their own give null.
    /// </summary>
    internal virtual Structure.Props.StructBaseProperties ToStructProperties() { return null; }

    public override bool Destruct(bool children) {
      for (int i = 0; i < profileProperties.Count; i++)
        profileProperties[i].Destruct(children);
      return base.Destruct(children);
    }
    internal override bool isDuplicate(STPEntity e) {
      IfcProfileDef p = e as IfcProfileDef;
      return p != null && p.ProfileType == ProfileType && base.isDuplicate(e);
    }
  }
}
