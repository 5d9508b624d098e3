using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  /// <summary>
  /// Defines the placement for a product (IfcElement, IfcSpatialElement).
  /// </summary>
  /// <remarks>
  /// This is an abstract supertype of any object placement definition used for spatial structure elements or elements.
  /// </remarks>
  /// Keyword: IFCOBJECTPLACEMENT
  public abstract class IfcObjectPlacement : STPEntity
  {
    /// <summary>
    /// A placement counts as in use while any product or dependent placement refers to it; Destruct
    /// checks these lists.
    /// </summary>
    internal List<IfcProduct> Products = new List<IfcProduct>();
    internal List<IfcLocalPlacement> Dependents = new List<IfcLocalPlacement>();
    internal IfcProduct Product;

    /// <summary>
    /// Transformation of the representation item from the local coordinate system into the other.
    /// </summary>
    public abstract Transform Transform { get; }

    protected IfcObjectPlacement() { }
    protected IfcObjectPlacement(IfcObjectPlacement o) { }
    /// <summary>
    /// Passing a product links both directions: the product's Placement is set to this and the
    /// product is added once to Products.
    /// </summary>
    protected IfcObjectPlacement(STPModelData m, IfcProduct p,
      List<int> genData) : base(m, genData)
    {
      // let the product know also
      if (p != null)
      {
        p.Placement = this;
        if (!Products.Contains(p))
          Products.Add(p);
      }
    }
    protected static void parseFields(IfcObjectPlacement p,
      List<string> arrFields, ref int ipos)
    { }
    /// <summary>
    /// Get the plane from the placement.
    /// </summary>
    /// <returns>Plane</returns>
    internal Plane GetPlane()
    {
      // The plane is built by transforming the origin and the unit X and Y points, so any
      // translation, rotation or scale in Transform carries into the plane's origin and axes.
      Point3d p = new Point3d();
      Point3d x = new Point3d(1, 0, 0);
      Point3d y = new Point3d(0, 1, 0);
      Transform m = Transform;
      p.Transform(m);
      x.Transform(m);
      y.Transform(m);
      return new Plane(p, x, y);
    }
    /// <summary>
    /// Destruct. Isn't destructed when still required.
    /// </summary>
    /// <param name="children">Destruct linked entity.</param>
    /// <returns>Result (true if destructed).</returns>
    public override bool Destruct(bool children)
    {
      // Any remaining product, dependent or single Product keeps the placement alive and false is
      // returned without touching children.
      if (Products.Count > 0 || Dependents.Count > 0 || Product != null)
        // still in use, can't destruct
        return false;
      return base.Destruct(children);
    }
    /// <summary>
    /// Unlike the constructor, this adds without checking for duplicates, so attaching the same
    /// product twice lists it twice.
    /// </summary>
    internal void AttachProduct(IfcProduct product)
    {
      Products.Add(product);
      product.Placement = this;
    }
  }
}// eons
