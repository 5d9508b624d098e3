/*
 * Wraps IFC geometric and topological items as Grasshopper goo so they can be previewed in the
 * viewport and converted to native Rhino and Grasshopper geometry. Each wrapper hands its IFC
 * object to a base class, which holds it as Value, and duplicating means building a new wrapper
 * around that same Value. Conversions in CastTo first load geometry on demand through setGeom when
 * geometryLoaded is false, and only then read the shared location or curve state. The half-space
 * solid instead pulls its base plane from the IFC object once, in its constructor, and uses only
 * that plane.
 */
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using GH_IO.Serialization;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
/// <summary>
/// Presents a half-space solid to Grasshopper only through the plane of its base surface: bounds,
/// casts and preview all come from basePlane.
/// </summary>
public class GH_IFCHalfSpacedSolid : GH_IFCGeometricRepresentationItem
{
    /// <summary>
    /// Starts as Unset, so a wrapper made with the parameterless constructor has an invalid plane
    /// and reports an empty bounding box.
    /// </summary>
    private Rhino.Geometry.Plane basePlane = Rhino.Geometry.Plane.Unset;

    public GH_IFCHalfSpacedSolid()
    {
    }

    /// <summary>
    /// The copy does not take the other wrapper's field; it casts the shared Value back to
    /// IfcHalfSpaceSolid and extracts the plane again.
    /// </summary>
    internal GH_IFCHalfSpacedSolid(GH_IFCHalfSpacedSolid a) : this((IfcHalfSpaceSolid)a.Value)
    {
    }

    internal GH_IFCHalfSpacedSolid(IfcHalfSpaceSolid a) : base(a)
    {
        basePlane = a.BaseSurfacePlane();
    }

    public override Rhino.Geometry.BoundingBox GetBoundingBox(Rhino.Geometry.Transform xform)
    {
        // An invalid plane gives BoundingBox.Empty rather than a box at an undefined origin.
        if (!basePlane.IsValid)
        {
            return Rhino.Geometry.BoundingBox.Empty;
        }
        // The box has zero size and sits at the plane origin, since a half-space is unbounded and
        // has no finite extent to measure.
        return new Rhino.Geometry.BoundingBox(basePlane.Origin, basePlane.Origin);
    }

    public override IGH_GeometricGoo DuplicateGeometry()
    {
        return new GH_IFCHalfSpacedSolid(this);
    }

    public override Rhino.Geometry.BoundingBox Boundingbox
    {
        get
        {
            return GetBoundingBox(Rhino.Geometry.Transform.Identity);
        }
    }

    /// <summary>
    /// IsAssignableFrom matches when T is the target type or one of its base types, so a request
    /// for IGH_GeometricGoo or object hits the first branch and gets a GH_Plane, while a request
    /// for Rhino.Geometry.Plane gets the raw struct from the second.
    /// </summary>
    public override bool CastTo<T>(out T target)
    {
        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_plane))
        {
            target = (T)(object)new GH_Plane(basePlane);
            return true;
        }

        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_rc_plane))
        {
            target = (T)(object)basePlane;
            return true;
        }

        // Any other requested type fails, leaving target at its default value.
        target = default(T);
        return false;
    }

    public override IGH_Goo Duplicate()
    {
        return new GH_IFCHalfSpacedSolid(this);
    }

    internal override void DrawVPWires(GH_PreviewWireArgs args)
    {
        var radius = Grasshopper.CentralSettings.PreviewPlaneRadius;

        // Only when the preview colour is exactly R=150, G=0, B=0 is the plane grid drawn grey;
        // any other colour is passed through unchanged, and the two axis colours stay fixed in
        // both cases.
        if (args.Color.R == 150 && args.Color.G == 0 && args.Color.B == 0)
        {
            GH_Plane.DrawPlane(args.Pipeline, basePlane, radius, 4, Color.Gray, Color.DarkRed, Color.DarkGreen);
        }
        else
        {
            GH_Plane.DrawPlane(args.Pipeline, basePlane, radius, 4, args.Color, Color.DarkRed, Color.DarkGreen);
        }
    }
}

public class GH_IFCPoint : GH_IFCGeometricRepresentationItem
{
    public GH_IFCPoint()
    {
    }

    internal GH_IFCPoint(GH_IFCPoint a) : base((IfcGeometricRepresentationItem)a.Value)
    {
        // Location is read from the IfcPoint inside the shared Value, so a copy starts with the
        // same point as its source.
        location = ((IfcPoint)a.Value).Location;
    }

    internal GH_IFCPoint(IfcPoint a) : base(a)
    {
        location = a.Location;
    }

    public override IGH_GeometricGoo DuplicateGeometry()
    {
        return new GH_IFCPoint(this);
    }

    /// <summary>
    /// No conversion into this type is offered, so Grasshopper cannot build it from other data.
    /// </summary>
    public override bool CastFrom(object source)
    {
        return false;
    }

    public override bool CastTo<T>(out T target)
    {
        // Geometry is loaded before location is read, so a wrapper that has not yet been previewed
        // still returns its point.
        if (!geometryLoaded)
        {
            setGeom(MeshGenerator.MeshQuality.Full);
        }
        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_point))
        {
            // GH_Point is checked first, so a request for object or IGH_Goo receives the wrapped
            // goo rather than a bare Point3d.
            target = (T)(object)new GH_Point(location);
            return true;
        }

        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_rc_point3d))
        {
            target = (T)(object)location;
            return true;
        }

        target = default(T);
        return false;
    }

    public override IGH_Goo Duplicate()
    {
        return new GH_IFCPoint(this);
    }

    internal override void DrawVPWires(GH_PreviewWireArgs args)
    {
        if (location.IsValid)
        {
            // Nothing is drawn for an invalid location; a valid one is drawn as a 5-pixel active
            // point in the preview colour.
            args.Pipeline.DrawPoint(location, PointStyle.ActivePoint, 5, args.Color);
        }
    }
}

public class GH_IFCVertex : GH_IFCTopologicalRepresentationItem
{
    public GH_IFCVertex()
    {
    }

    internal GH_IFCVertex(GH_IFCVertex a) : base((IfcTopologicalRepresentationItem)a.Value)
    {
    }

    internal GH_IFCVertex(IfcVertexPoint a) : base(a)
    {
    }

    public override IGH_GeometricGoo DuplicateGeometry()
    {
        return new GH_IFCVertex(this);
    }

    public override bool CastFrom(object source)
    {
        return false;
    }

    public override bool CastTo<T>(out T target)
    {
        // The vertex constructors set no location, so this call at full mesh quality must come
        // before location is read.
        if (!geometryLoaded)
        {
            setGeom(MeshGenerator.MeshQuality.Full);
        }
        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_point))
        {
            target = (T)(object)new GH_Point(location);
            return true;
        }

        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_rc_point3d))
        {
            target = (T)(object)location;
            return true;
        }

        target = default(T);
        return false;
    }

    public override IGH_Goo Duplicate()
    {
        return new GH_IFCVertex(this);
    }
}

public class GH_IFCEdgeCurve : GH_IFCTopologicalRepresentationItem
{
    public GH_IFCEdgeCurve()
    {
    }

    internal GH_IFCEdgeCurve(GH_IFCEdgeCurve a) : base((IfcTopologicalRepresentationItem)a.Value)
    {
    }

    internal GH_IFCEdgeCurve(IfcEdgeCurve a) : base(a)
    {
    }

    public override IGH_GeometricGoo DuplicateGeometry()
    {
        return new GH_IFCEdgeCurve(this);
    }

    public override bool CastFrom(object source)
    {
        return false;
    }

    public override bool CastTo<T>(out T target)
    {
        // Geometry is still loaded here, but no target type is matched, so this cast returns false
        // for every T.
        if (!geometryLoaded)
        {
            setGeom(MeshGenerator.MeshQuality.Full);
        }
        target = default(T);
        return false;
    }

    public override IGH_Goo Duplicate()
    {
        return new GH_IFCEdgeCurve(this);
    }
}

public class GH_IFCFace : GH_IFCTopologicalRepresentationItem
{
    public GH_IFCFace()
    {
    }

    internal GH_IFCFace(GH_IFCFace a) : base((IfcTopologicalRepresentationItem)a.Value)
    {
    }

    internal GH_IFCFace(IfcFace a) : base(a)
    {
    }

    public override IGH_GeometricGoo DuplicateGeometry()
    {
        return new GH_IFCFace(this);
    }

    public override bool CastFrom(object source)
    {
        return false;
    }

    public override bool CastTo<T>(out T target)
    {
        // As with the edge curve, loading happens and then the cast returns false for every
        // requested type.
        if (!geometryLoaded)
        {
            setGeom(MeshGenerator.MeshQuality.Full);
        }
        target = default(T);
        return false;
    }

    public override IGH_Goo Duplicate()
    {
        return new GH_IFCFace(this);
    }
}

public class GH_IFCBoundedCurve : GH_IFCGeometricRepresentationItem
{
    public GH_IFCBoundedCurve()
    {
    }

    internal GH_IFCBoundedCurve(GH_IFCBoundedCurve a) : base((IfcGeometricRepresentationItem)a.Value)
    {
    }

    internal GH_IFCBoundedCurve(IfcBoundedCurve a) : base(a)
    {
    }

    public override IGH_GeometricGoo DuplicateGeometry()
    {
        return new GH_IFCBoundedCurve(this);
    }

    public override bool CastFrom(object source)
    {
        return false;
    }

    public override bool CastTo<T>(out T target)
    {
        if (!geometryLoaded)
        {
            setGeom(MeshGenerator.MeshQuality.Full);
        }
        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_curve))
        {
            // DuplicateCurve hands out an independent copy, so downstream edits cannot change the
            // curve cached in this wrapper.
            target = (T)(object)new GH_Curve(curve.DuplicateCurve());
            return true;
        }

        if (typeof(T).IsAssignableFrom(GH_TypeLib.t_rc_curve))
        {
            // The raw RhinoCommon curve is likewise a copy, never the cached instance.
            target = (T)(object)curve.DuplicateCurve();
            return true;
        }

        target = default(T);
        return false;
    }

    public override IGH_Goo Duplicate()
    {
        return new GH_IFCBoundedCurve(this);
    }
}
}
