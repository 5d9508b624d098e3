/*
 * Defines the abstract surface base that turns IFC surface entities into Rhino geometry, plus a
 * bounded-surface layer that only passes parsing through. Subclasses supply geometry by overriding
 * GetSurface or getBrep. Every consumer here tries the surface first and uses the brep only when
 * no surface is returned. FromSurface maps a Rhino surface back to a plane entity when it is
 * planar within tolerance, and otherwise to a B-spline surface entity.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  public abstract class IfcSurface : IfcGeometricRepresentationItem, IfcGeometricSetSelect, IfcInterface
  {
    protected IfcSurface() : base() { }
    protected IfcSurface(IfcSurface p) : base((IfcGeometricRepresentationItem)p) { }

    protected IfcSurface(STPModelData m, List<int> genData) : base(m, genData) { }


    protected static void parseFields(IfcSurface s, List<string> arrFields, ref int ipos)
    {
      IfcGeometricRepresentationItem.parseFields(s, arrFields, ref ipos);
    }
    /// <summary>
    /// Plane.Unset is the default for surfaces without a plane; a real plane comes only from an
    /// override.
    /// </summary>
    internal virtual Plane GetPlane()
    {
      return Plane.Unset;
    }

    /// <summary>
    /// The geometry is transformed in place and handed as a brep to the void-aware overload. Scale
    /// is passed along here rather than applied, unlike in the overload below.
    /// </summary>
    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr,
      ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids,
      bool forcedLayer, ref int errorCount)
    {
      Surface s = GetSurface(); // get srf
      var guids = new List<Guid>();
      if (s != null)
      {
        s.Transform(tr);
        guids.AddRange(AddRhino(s.ToBrep(), scale, atts, voids, forcedLayer, ref errorCount));
        return guids;
      }

      Brep b = getBrep();
      if (b != null)
      {
        b.Transform(tr);
        guids.AddRange(AddRhino(b, scale, atts, voids, forcedLayer, ref errorCount));
        return guids;
      }
      return guids;
    }

    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr,
      ObjectAttributes atts, bool forcedLayer, ref int errorCount)
    {
      var guids = new List<Guid>();
      Surface s = GetSurface(); // get srf
      if (s != null)
      {
        s.Transform(tr);
        // Scale is applied after the transform, directly to the geometry, before it is added to
        // the active document.
        s.Scale(scale);
        guids.Add(RhinoDoc.ActiveDoc.Objects.AddSurface(s, atts));
        return guids;
      }

      Brep b = getBrep();
      if (b != null)
      {
        b.Transform(tr);
        b.Scale(scale);
        guids.Add(RhinoDoc.ActiveDoc.Objects.AddBrep(b, atts));
        return guids;
      }
      return guids;
    }

    internal static IfcSurface FromSurface(STPModelData m, Surface srf, double tol, System.Collections.Generic.List<int> genData)
    {
      Plane plane = default;
      // A surface that is planar within tol becomes an IfcPlane; only non-planar surfaces are
      // converted to NURBS.
      if (srf.TryGetPlane(out plane, tol)) return new IfcPlane(m, plane, genData);
      NurbsSurface nurbs = null;
      if (srf is NurbsSurface ns) nurbs = ns;
      else nurbs = srf.ToNurbsSurface();
      if (nurbs != null)
      {
        // Rational NURBS map to the weighted subtype. Both results use the UNSPECIFIED form.
        if (nurbs.IsRational) return new IfcRationalBSplineSurfaceWithKnots(m, nurbs, IfcBSplineSurfaceForm.UNSPECIFIED, genData);
        return new IfcBSplineSurfaceWithKnots(m, nurbs, IfcBSplineSurfaceForm.UNSPECIFIED, genData);
      }
      // Returns null when the surface cannot be converted to NURBS.
      return null;
    }

    internal virtual Surface GetSurface()
    {
      return null;
    }

    /// <summary>
    /// The default brep is derived from GetSurface, so a subclass that overrides only GetSurface
    /// supports both paths.
    /// </summary>
    internal virtual Brep getBrep()
    {
      Surface s = GetSurface();
      if (s != null) return s.ToBrep();
      return null;
    }

    public override GeometryBase getGeom(bool precise)
    {
      Surface s = GetSurface(); // get srf
      if (s != null) return s;
      return getBrep();
    }
  }

  public abstract class IfcBoundedSurface : IfcSurface
  {
    protected IfcBoundedSurface() : base() { }
    protected IfcBoundedSurface(IfcBoundedSurface p) : base((IfcSurface)p) { }
    
    protected IfcBoundedSurface(STPModelData m, List<int> genData) : base(m, genData) { }

    protected static new void parseFields(IfcBoundedSurface s, List<string> arrFields, ref int ipos)
    {
      IfcSurface.parseFields(s, arrFields, ref ipos);
    }
  }
}
