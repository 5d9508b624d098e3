using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcElement: adds Tag to IfcProduct, and holds the inverse relations of an element.
  /// A new element with a container is added to it.
  /// </summary>
  public abstract partial class IfcElement : IfcProduct {
    internal enum SubTypes {
      IfcBuildingElement, IfcCivilElement, IfcDistributionElement, IfcElementAssembly, IfcElementComponent,
      IfcFeatureElement, IfcFurnishingElement, IfcGeographicElement, IfcTransportElement, IfcVirtualElement
    }

    internal string TagValue = "$";
    public string Tag {
      get { return TagValue == "$" ? "" : UtilityIFC.Options.DecodeString(TagValue); }
      set { TagValue = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.EncodeString(value); }
    }

    // Inverse relations; the other names are aliases.
    internal IfcRelContainedInSpatialStructure containedIn;
    public IfcRelContainedInSpatialStructure ContainedInStructure { get { return containedIn; } }
    internal List<IfcRelVoidsElement> voids = new List<IfcRelVoidsElement>();
    public List<IfcRelVoidsElement> HasOpenings { get { return voids; } }
    internal List<IfcRelVoidsElement> IfcOpenings { get { return voids; } }
    internal List<IfcRelCoversBldgElements> mHasCoverings = new List<IfcRelCoversBldgElements>();
    public List<IfcRelCoversBldgElements> HasCoverings { get { return mHasCoverings; } }
    internal List<ElementMemberLink> memberLinks = new List<ElementMemberLink>();
    internal List<ElementMemberLink> StructuralMemberLinks { get { return memberLinks; } }
    internal List<PortLinkRecord> hasPorts = new List<PortLinkRecord>();
    internal List<IfcRelConnectsElements> connectedTo = new List<IfcRelConnectsElements>();
    internal List<IfcRelConnectsElements> connectedFrom = new List<IfcRelConnectsElements>();
    internal List<ElementContainment> containments = new List<ElementContainment>();

    public IfcMaterialSelect MaterialSelect {
      get { return MaterialSelect2; }
      set { AssignMaterial(value); }
    }
    internal string Runtimelabel { get { return KeyWord + " #" + StepId + (string.IsNullOrEmpty(Name) ? "" : " " + Name); } }

    protected IfcElement() : base() { }
    protected IfcElement(IfcElement e) : base(e) { TagValue = e.TagValue; }
    protected IfcElement(IfcProduct container, List<int> genData) : base(container, genData) { addTo(container); }
    protected IfcElement(IfcProduct container, IfcRepresentationItem rep, List<int> genData)
      : this(container, null, null, rep, genData) { }
    protected IfcElement(IfcProduct container, IfcTypeProduct type, IfcRepresentationItem rep, List<int> genData)
      : this(container, type, null, rep, genData) { }
    protected IfcElement(IfcProduct container, IfcTypeProduct type, IfcObjectPlacement pl, IfcRepresentationItem rep, List<int> genData)
      : base(container, type, pl, rep, genData) { addTo(container); }
    protected IfcElement(IfcProduct container, IfcTypeProduct type, IfcObjectPlacement pl, IfcProductRepresentation rep, List<int> genData)
      : base(container, type, pl, rep, genData) { addTo(container); }
    protected IfcElement(IfcProduct container, IfcTypeProduct type, IfcObjectPlacement pl, List<IfcRepresentationItem> reps, List<int> genData)
      : base(container, type, pl, reps, genData) { addTo(container); }
    protected IfcElement(STPModelData m, IfcTypeProduct type, IfcObjectPlacement pl, IfcRepresentationItem rep, List<int> genData)
      : base(m, type, pl, rep, genData) { }
    /// <summary>
    /// Elements along a line, arc or curve: the type's material profile swept along it, the
    /// profile's y axis along orient and shifted to the cardinal point.
    /// </summary>
    protected IfcElement(IfcProduct container, IfcTypeProduct type, Line l, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, List<int> genData)
      : this(container, type, new LineCurve(l), orient, ip, clippings, container.Model.Tolerance, genData) { }
    protected IfcElement(IfcProduct container, IfcTypeProduct type, Arc a, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, List<int> genData)
      : this(container, type, new ArcCurve(a), orient, ip, clippings, container.Model.Tolerance, genData) { }
    protected IfcElement(IfcProduct container, IfcTypeProduct type, Curve c, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, double tol, List<int> genData)
      : this(container, type, (IfcObjectPlacement)null, (IfcRepresentationItem)null, genData) {
      IfcMaterialProfile mp = type == null ? null : type.GetMaterialProfile();
      if (mp == null || c == null)
        return;
      // An unset or zero direction gives the profile's y axis up, or along world Y for a vertical member.
      if (!orient.IsValid || orient.IsTiny())
        orient = c.TangentAtStart.IsParallelTo(Vector3d.ZAxis) != 0 ? Vector3d.YAxis : Vector3d.ZAxis;
      IfcProfileDef prof = ip == IfcCardinalPointReference.DEFAULT ? mp.Profile : mp.GetDerivedProfile(ip);
      // As for the standard cases: a line is extruded on WorldXY and placed at its start plane;
      // another curve is swept in world coordinates.
      Plane pln = Plane.WorldXY;
      IfcSweptAreaSolid solid;
      if (c.IsLinear(tol)) {
        // The plane's normal runs along the line, its y axis as near orient as the line allows.
        Vector3d dir = c.PointAtEnd - c.PointAtStart, x = Vector3d.CrossProduct(orient, dir);
        pln = new Plane(c.PointAtStart, x, Vector3d.CrossProduct(dir, x));
        solid = new IfcExtrudedAreaSolid(prof, Plane.WorldXY, dir.Length, genData);
      }
      else
        solid = new IfcFixedReferenceSweptAreaSolid(prof, IfcBoundedCurve.CreateWithTolerance(mModel, c, tol, genData), orient, genData);
      new IfcProductDefinitionShape(Name, Description, body(solid, pln, clippings, genData), this, genData);
      IfcObjectPlacement op = Placement;
      if (op != null) {
        op.Products.Remove(this);
        op.Destruct(true);
      }
      Placement = new IfcLocalPlacement(mModel, container, this, pln, genData);
    }

    private void addTo(IfcProduct container) {
      if (container != null)
        container.AddElement(this);
    }
    /// <summary>
    /// The body: the solid cut by each clipping plane in turn, the world planes taken into pln's
    /// frame.
    /// </summary>
    private IfcShapeRepresentation body(IfcSweptAreaSolid solid, Plane pln, List<Plane> clippings, List<int> genData) {
      if (clippings == null || clippings.Count == 0)
        return new IfcShapeRepresentation(solid, genData);
      Transform trn = Transform.ChangeBasis(Plane.WorldXY, pln);
      IfcBooleanClippingResult d = null;
      foreach (Plane cl in clippings) {
        Point3d p1 = cl.Origin, p2 = cl.Origin + cl.XAxis, p3 = cl.Origin + cl.YAxis;
        p1.Transform(trn);
        p2.Transform(trn);
        p3.Transform(trn);
        IfcHalfSpaceSolid h = new IfcHalfSpaceSolid(mModel, new Plane(p1, p2, p3), false, genData);
        d = d == null ? new IfcBooleanClippingResult(solid, h, genData) : new IfcBooleanClippingResult(d, h, genData);
      }
      return new IfcShapeRepresentation(d, genData);
    }

    /// <summary>
    /// The plane moved so that the given cardinal point of the profile's bounding box lies on
    /// its origin; the centroid is taken as the box centre.
    /// </summary>
    internal static Plane PlaneAtCardinalPoint(Plane pln, IfcProfileDef p, IfcCardinalPointReference cp, double tol) {
      BoundingBox bb = p.GetBoundingBox(true, Transform.Identity);
      if (cp == IfcCardinalPointReference.DEFAULT || !bb.IsValid)
        return pln;
      Point3d c = bb.Center;
      double x = c.X, y = c.Y;
      switch (cp) {
        case IfcCardinalPointReference.BOTLEFT: x = bb.Min.X; y = bb.Min.Y; break;
        case IfcCardinalPointReference.BOTMID: y = bb.Min.Y; break;
        case IfcCardinalPointReference.BOTRIGHT: x = bb.Max.X; y = bb.Min.Y; break;
        case IfcCardinalPointReference.MIDLEFT: x = bb.Min.X; break;
        case IfcCardinalPointReference.MIDRIGHT: x = bb.Max.X; break;
        case IfcCardinalPointReference.TOPLEFT: x = bb.Min.X; y = bb.Max.Y; break;
        case IfcCardinalPointReference.TOPMID: y = bb.Max.Y; break;
        case IfcCardinalPointReference.TOPRIGHT: x = bb.Max.X; y = bb.Max.Y; break;
        case IfcCardinalPointReference.BOTCENT: y = bb.Min.Y; break;
        case IfcCardinalPointReference.LEFTCENT: x = bb.Min.X; break;
        case IfcCardinalPointReference.RIGHTCENT: x = bb.Max.X; break;
        case IfcCardinalPointReference.TOPCENT: y = bb.Max.Y; break;
      }
      if (Math.Abs(x) < tol) x = 0;
      if (Math.Abs(y) < tol) y = 0;
      return new Plane(pln.PointAt(-x, -y), pln.XAxis, pln.YAxis);
    }

    protected static void parseFields(IfcElement e, List<string> arrFields, ref int ipos) {
      IfcProduct.parseFields(e, arrFields, ref ipos);
      e.TagValue = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData() {
      return base.STPData() + (TagValue == "$" ? ",$" : ",'" + TagValue + "'");
    }

    /// <summary>
    /// The spatial structure that contains this element, or null.
    /// </summary>
    internal IfcSpatialElement getStory() {
      return containedIn == null ? null : containedIn.RelatingStructure;
    }
    internal IfcProduct GetContainer() { return getStory(); }

    /// <summary>
    /// Links a structural member made from this element.
    /// </summary>
    internal void LinkStructuralMember(IfcStructuralMember member, List<int> genData) {
      memberLinks.Add(new ElementMemberLink(this, member, genData));
    }

    /// <summary>
    /// Leaves its container; openings go with the element when children is set.
    /// </summary>
    public override bool Destruct(bool children) {
      if (containedIn != null)
        containedIn.RemoveElement(this);
      if (children) {
        for (int i = voids.Count - 1; i >= 0; i--)
          voids[i].Destruct(true);
      }
      return base.Destruct(children);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node) {
      base.RequestNodes(treeView, node);
      for (int i = 0; i < voids.Count; i++)
        voids[i].RequestRootNode(node, false);
    }
  }
}
