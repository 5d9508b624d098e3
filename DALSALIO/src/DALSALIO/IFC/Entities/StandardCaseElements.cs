using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  /// <summary>
  /// Railing along a curve: the type's material profile swept along it, as columns and beams are.
  /// </summary>
  public partial class IfcRailing
  {
    internal IfcRailing(STPEntity container, STPEntity type, Curve c, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, double tol, List<int> genData)
      : base((IfcProduct)container, (IfcRailingType)type, c, orient, ip, clippings, tol, genData) { }
  }

  /// <summary>
  /// Curtain wall from a closed planar profile: the profile (or, unless its shape is kept, the
  /// rectangle around it) moved by offset along its normal and extruded by the panel thickness.
  /// </summary>
  public partial class IfcCurtainWall
  {
    internal IfcCurtainWall(STPEntity container, STPEntity type, Curve c, double panel, double offset, bool keep, double tol, List<int> genData)
      : this((IfcProduct)container, (IfcCurtainWallType)type, (IfcRepresentationItem)null, genData)
    {
      Plane p;
      if (!c.IsClosed || !c.TryGetPlane(out p, tol)) throw new Exception(ResourceStrings.LookupString(31612));
      Curve c1 = c.DuplicateCurve();
      c1.Transform(Transform.ChangeBasis(Plane.WorldXY, p));
      if (!keep)
      {
        BoundingBox bb = c1.GetBoundingBox(true);
        c1 = new PolylineCurve(new Point3d[] { new Point3d(bb.Min.X, bb.Min.Y, 0), new Point3d(bb.Max.X, bb.Min.Y, 0), new Point3d(bb.Max.X, bb.Max.Y, 0), new Point3d(bb.Min.X, bb.Max.Y, 0), new Point3d(bb.Min.X, bb.Min.Y, 0) });
      }
      if (Math.Abs(offset) > tol)
      {
        Vector3d v = p.ZAxis;
        v.Unitize();
        p = new Plane(p.Origin + offset * v, p.XAxis, p.YAxis);
      }
      IfcProfileDef profile = IfcProfileDef.FromCurve(mModel, "CurtainWall", c1, tol, genData);
      if (profile == null) throw new Exception(ResourceStrings.LookupString(31529));
      IfcExtrudedAreaSolid body = new IfcExtrudedAreaSolid(profile, Plane.WorldXY, panel, genData);
      Placement = new IfcLocalPlacement(mModel, (IfcProduct)container, this, p, genData);
      new IfcProductDefinitionShape("", "", body, this, genData);
    }
  }

  /// <summary>
  /// Standard-case roof, as the standard-case slab: the boundary extruded upward by the type's
  /// layer set. With a slope (run over rise) the sides lean: inward, cut off above each straight
  /// edge of the boundary; outward, cut off below it.
  /// </summary>
  public partial class IfcRoof
  {
    internal IfcRoof(STPEntity container, IfcRoofType type, Brep brep, double slope, bool outward, List<Plane> clippings, double tol, List<int> genData)
      : this((IfcProduct)container, type, (IfcRepresentationItem)null, genData)
    {
      Plane pln = Plane.WorldXY;
      IfcProfileDef prof = getAreaProfile(ModelData, "Roof", brep, 0, "Roof", tol, Vector3d.ZAxis, genData, ref pln);
      Curve[] loops = Curve.JoinCurves(brep.DuplicateEdgeCurves(true), tol);
      setStandardCase(prof, type, 0, true, pln, slopeClippings(loops.Length == 1 ? loops[0] : null, pln, type.RequireMaterialLayerSet().RecalculateThickness(), slope, outward, clippings, tol), genData);
    }

    internal IfcRoof(STPEntity container, IfcRoofType type, Curve c, double slope, bool outward, List<Plane> clippings, double tol, List<int> genData)
      : this((IfcProduct)container, type, (IfcRepresentationItem)null, genData)
    {
      Plane pln = Plane.WorldXY;
      IfcProfileDef prof = getAreaProfile(ModelData, "Roof", c, 0, "Roof", tol, genData, ref pln);
      setStandardCase(prof, type, 0, true, pln, slopeClippings(c, pln, type.RequireMaterialLayerSet().RecalculateThickness(), slope, outward, clippings, tol), genData);
    }

    /// <summary>
    /// The given clipping planes and one a straight boundary edge, each normal toward the part cut
    /// off.
    /// </summary>
    static List<Plane> slopeClippings(Curve boundary, Plane pln, double thickness, double slope, bool outward, List<Plane> clippings, double tol)
    {
      Polyline pl;
      if (Math.Abs(slope) < tol || boundary == null || !boundary.TryGetPolyline(out pl)) return clippings;
      List<Plane> all = clippings == null ? new List<Plane>() : new List<Plane>(clippings);
      Vector3d n = pln.ZAxis;
      n.Unitize();
      double sense = boundary.ClosedCurveOrientation(n) == CurveOrientation.Clockwise ? -1 : 1;
      for (int i = 0; i + 1 < pl.Count; i++)
      {
        Vector3d o = sense * Vector3d.CrossProduct(pl[i + 1] - pl[i], n);
        if (!o.Unitize()) continue;
        all.Add(outward ? new Plane(pl[i] + thickness * n, o - slope * n) : new Plane(pl[i], o + slope * n));
      }
      return all;
    }
  }

  public partial class IfcRoofType
  {
    /// <summary>
    /// The type's own layer set, which a standard-case roof is built from; throws when it has none.
    /// </summary>
    internal IfcMaterialLayerSet RequireMaterialLayerSet()
    {
      IfcMaterialLayerSet ls = ((IfcTypeObject)this).GetMaterialLayerSet();
      if (ls == null) throw new Exception(CStringModels.expectedStandardCaseElement + ToString());
      return ls;
    }
  }
}
