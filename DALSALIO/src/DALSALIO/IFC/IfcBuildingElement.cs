using System;
using System.Collections.Generic;
using System.Linq;

using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

using DALSALIO.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcBuildingElement is an abstract class from which many of the entity definitions
  /// decends.
  /// </summary>
  /// <remarks>
  ///	<list type="bullet">
  /// <header><term>IfcBuildingElement Remarks</term></header>
  /// <item><description>
  /// This entity belongs to the building elements domain, but has no corresponding
  /// data schema. This entity shall not be used for instantiation; it exists to group
  /// its subtypes.
  /// </description></item><item><description>
  /// Building elements are composed three dimensional physical elements of a building.
  /// As building elements they are considered to be permanent, which means that they
  /// typically are not considered as part of the furniture.
  /// </description></item></list>
  /// </remarks>
  public abstract class IfcBuildingElement : IfcElement
  {
    internal enum SubTypes
    {
      IfcBeam, IfcBuildingElementProxy, IfcColumn, IfcCovering, IfcCurtainWall, IfcDoor,
      IfcFooting, IfcMember, IfcPile, IfcPlate, IfcRailing, IfcRamp, IfcRampFlight,
      IfcRoof, IfcShadingDevice, IfcSlab, IfcStair, IfcStairFlight, IfcWall, IfcWindow
    }

    /// <summary>
    /// Constructor for an empty building element instance
    /// </summary>
    /// <remarks>
    /// Only IfcBuildingElements* make possible instances.  This empty constructor is used
    /// only to support polymorfic inheritance.
    /// </remarks>
    protected IfcBuildingElement() { }
    protected IfcBuildingElement(IfcBuildingElement be) : base(be) { }

    /// <summary>
    /// Minimal constructor requiring only reference to container.
    /// </summary><remarks>
    /// This constructor is used where workflow can delay identifying geometry
    /// of a building element.
    /// </remarks>
    protected IfcBuildingElement(IfcProduct container, List<int> genData)
      : base(container, genData) { }

    /// <summary>
    /// Constructor making use of a Element Type
    /// </summary>
    protected IfcBuildingElement(IfcProduct container, IfcElementType type,
      IfcRepresentationItem rep, List<int> genData)
      : base(container, type, null, rep, genData)
    { }

    /// <summary>
    /// Constructor making use of a IfcRepresentationItem definition
    /// </summary>
    /// <remarks>
    /// A constructor for subclasses that generated geometry without reference to
    /// a type instance.
    /// </remarks>
    protected IfcBuildingElement(IfcProduct container, IfcRepresentationItem optRep,
      List<int> genData)
      : base(container, null, null, optRep, genData)
    { }

    /// <summary>
    /// Constructor making use of a IfcProductRepresentation definition
    /// </summary>
    /// <remarks>
    /// A constructor for subclasses that generated geometry without reference to
    /// a type instance.
    /// </remarks>
    protected IfcBuildingElement(IfcProduct container, IfcProductRepresentation optRep,
      List<int> genData)
      : base(container, null, null, optRep, genData)
    { }

    /// <summary>
    /// Constructor making use of a Type and a Placement of geometry.
    /// </summary>
    protected IfcBuildingElement(IfcProduct container, IfcElementType t,
      IfcObjectPlacement pl, IfcRepresentationItem optRep, List<int> genData)
      : base(container, t, pl, optRep, genData)
    { }

    /// <summary>
    /// Creates a IfcBuildingElement along a Line from a type description.
    /// </summary>
    protected IfcBuildingElement(IfcProduct container,
      IfcTypeProduct type, Line l,
      Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings,
      List<int> genData)
      : base(container, type, l, orient, ip, clippings, genData)
    { }

    /// <summary>
    /// Creates a IfcBuildingElement along an Arc from a type description.
    /// </summary>
    protected IfcBuildingElement(IfcProduct container,
      IfcTypeProduct type, Arc a,
      Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings,
      List<int> genData)
      : base(container, type, a, orient, ip, clippings, genData)
    { }

    /// <summary>
    /// Creates a IfcBuildingElement along a Curve from a type description.
    /// </summary>
    protected IfcBuildingElement(IfcProduct container,
      IfcTypeProduct type, Curve c,
      Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, double tol,
      List<int> genData)
      : base(container, type, c, orient, ip, clippings, tol, genData)
    { }

    /// <summary>
    /// Building elements add no fields of their own, so parsing delegates straight to IfcElement.
    /// </summary>
    protected static void parseFields( IfcBuildingElement e, List<string> arrFields,
      ref int ipos)
    {
      IfcElement.parseFields(e, arrFields, ref ipos);
    }

    /// <summary>
    /// Create an area profile from a planar polyline and a target plane.
    /// </summary>
    protected IfcProfileDef getAreaProfile(STPModelData m, string name, Polyline p,
      double offset, bool forceUp, Vector3d guidance, List<int> genData, ref Plane pln)
    {
      pln = CurveUtilities.FitPlaneToPolyline(p, ModelContext.Tolerance);
      bool requiresUp = forceUp;
      if (requiresUp)
      {
        Vector3d v = pln.ZAxis;
        // Only a plane whose normal is mostly vertical (|Z| > 0.5) and points down is flipped.
        // Negating the Y axis reverses the normal (X × -Y = -Z), so (0,0,-1) becomes (0,0,1). A
        // steep normal such as (0.9,0,-0.3) is kept as fitted.
        if (Math.Abs(v.Z) > 0.5 && pln.ZAxis.Z < 0)
          pln = new Plane(pln.Origin, pln.XAxis, -pln.YAxis);
      }
      else
        if (guidance.IsValid)
      {
        // With forceUp false, a valid guidance vector decides the side instead. An angle above 90
        // degrees means the fitted normal points away from the guidance, so the plane is flipped.
        // Guidance is never consulted when forceUp is true.
        double angle = BasicOpenNurbs.calcAngleBetweenVectors(pln.ZAxis, guidance);

        if (angle > Math.PI / 2)
          pln = new Plane(pln.Origin, pln.XAxis, -pln.YAxis);
      }
      // The copy is mapped into the plane's local frame before any offset moves the plane. The
      // profile therefore lies at z ≈ 0, and the offset only shifts the placement. Swapping the
      // two steps would leave the profile at z = -offset.
      Polyline test = new Polyline(p);
      test.Transform(Transform.ChangeBasis(Plane.WorldXY, pln));
      // Offsets within tolerance are ignored. Otherwise the origin moves along the final, possibly
      // flipped normal: origin (1,2,3), normal (0,0,1) and offset 0.2 give (1,2,3.2).
      if (Math.Abs(offset) > ModelContext.Tolerance)
      {
        Vector3d dir = pln.ZAxis;
        dir.Unitize();
        pln = new Plane(pln.Origin + offset * dir, pln.XAxis, pln.YAxis);
      }
      IfcAxis2Placement3D placement = new IfcAxis2Placement3D(m, pln, genData);
      // A local placement is registered for this element, and the fitted, offset plane is then set
      // as its axis placement.
      new IfcLocalPlacement(m, null, this, genData).AxisPlacement = placement;
      // The returned profile is built from the local-frame copy, not the caller's polyline.
      return
        new IfcArbitraryClosedProfileDef(m, name, test, genData);
    }

    /// <summary>
    /// Creates a profile from a brep with a single face.
    /// </summary>
    protected IfcProfileDef getAreaProfile(STPModelData m, string name, Brep face,
      double offset, string nature, double tol, Vector3d guidance, List<int> genData,
      ref Plane pln)
    {
      // Only single-face breps are accepted. The exception message is prefixed with the caller's
      // nature text.
      if (face.Faces.Count != 1)
      {
        throw new Exception(nature + CStringModels.facede_filtered_from_multi);
      }
      // CreateFromBrep also returns the plane. The offset is applied to it only after the profile
      // is built, so the profile keeps its own plane coordinates.
      IfcProfileDef profile =
        IfcArbitraryClosedProfileDef.CreateFromBrep(m, name, face, tol, guidance, genData, out pln);
      if (Math.Abs(offset) > tol)
      {
        Vector3d dir = pln.ZAxis;
        dir.Unitize();
        pln = new Plane(pln.Origin + offset * dir, pln.XAxis, pln.YAxis);
      }
      new IfcLocalPlacement(m, GetContainer(), this, pln, genData);
      return profile;
    }

    /// <summary>
    /// Draws the representation as extrusions where its geometry allows it.
    /// </summary>
    protected List<System.Guid> DrawRepAsExtrusion(IfcProductRepresentation pr,
      double scale, Transform trn, ObjectAttributes atts,
      bool genLayers, bool faceBased, ref int errorCount)
    {
      // If any item is an IfcExtrudedAreaSolid, the whole representation is baked through the base
      // path. The conversion below runs only when no item is one.
      List<IfcRepresentationItem> arrRI = GetRepresentationItems();
      foreach (IfcRepresentationItem ri in arrRI)
      {
        IfcExtrudedAreaSolid eas = ri as IfcExtrudedAreaSolid;
        if (eas == null)
          continue;
        return base.BakeRepresentation(pr, trn, scale, atts,
          genLayers, ref errorCount);
      }

      List<GeometryBase> preview = pr.GetGeometries();
      if (preview.Count == 0)
        return base.
          BakeRepresentation(pr, trn, scale, atts,
          genLayers, ref errorCount);

      // In RhinoCommon, trn * PlacementTransform applies the placement first and then trn.
      Transform TRN = (trn * PlacementTransform);
      List<Extrusion> arrE = new List<Extrusion>(preview.Count);
      // This step is all or nothing. A non-brep geometry or a failed conversion stops the loop,
      // the counts then differ, and the base bake is used. Nothing is added to the document unless
      // every geometry converted.
      foreach (GeometryBase gb in preview)
      {
        Brep brep = gb as Brep;
        if (brep == null)
          break;
        Extrusion extrusion = SurfaceIntersectionCommands.makeNTextrusions(brep,
          ModelContext.Tolerance, faceBased);
        if (extrusion == null)
          break;
        // Scaling happens about the world origin in local coordinates, before placement: scale
        // 1000 moves (1,0,0) to (1000,0,0).
        extrusion.Scale(scale);
        extrusion.Transform(TRN);
        arrE.Add(extrusion);
      }
      if (arrE.Count == preview.Count)
      {
        List<System.Guid> arrG = new List<System.Guid>();
        foreach (Extrusion e in arrE)
        {
          // Objects go into the active document, not a document passed in.
          arrG.Add(RhinoDoc.ActiveDoc.Objects.AddExtrusion(e, atts));
        }
        return arrG;
      }
      return base.BakeRepresentation(pr, trn, scale, atts,
        genLayers, ref errorCount);
    }

    /// <summary>
    /// Create a profile from any closed area curve.
    /// </summary>
    /// <remarks>The method finds the plane of the incoming curve and transforms
    /// the curve to the XY plane.
    /// </remarks>
    protected IfcProfileDef getAreaProfile(STPModelData m, string name,
      Curve c, double offset,
      string nature, double tol, List<int> genData, ref Plane pln)
    {
      c.TryGetPlane(out pln, tol);
      Vector3d v = pln.ZAxis;
      // Any downward normal is flipped here, with no 0.5 threshold as in the polyline overload. A
      // vertical plane (Z = 0) is left as it is.
      if (v.Z < 0)
        pln = new Plane(pln.Origin, pln.XAxis, -pln.YAxis);
      // The caller's curve is duplicated so the basis change does not modify it.
      Curve test = c.DuplicateCurve();
      test.Transform(Transform.ChangeBasis(Plane.WorldXY, pln));
      if (Math.Abs(offset) > tol)
      {
        Vector3d dir = pln.ZAxis;
        dir.Unitize();
        pln = new Plane(pln.Origin + offset * dir, pln.XAxis, pln.YAxis);
      }
      new IfcLocalPlacement(m, GetContainer(), this, pln, genData);
      return
        IfcProfileDef.FromCurve(m, name, test, tol, genData);
    }

    /// <summary>
    /// This takes the first IfcMaterialLayerSet among the type's material associations. Other
    /// associations, and material associations selecting something else, are skipped. It throws
    /// when no layer set exists.
    /// </summary>
    /// <summary>
    /// The body cut by each clipping plane in turn, as nested differences with half spaces; with
    /// no planes the body itself.
    /// </summary>
    protected IfcRepresentationItem setClippings(IfcSweptAreaSolid body, List<Plane> clippings, List<int> genData)
    {
      if (clippings == null || clippings.Count == 0) return body;
      IfcBooleanClippingResult clSolid = new IfcBooleanClippingResult(body, new IfcHalfSpaceSolid(nTmodel, clippings[0], false, genData), genData);
      for (int i = 1; i < clippings.Count; i++)
        clSolid = new IfcBooleanClippingResult(clSolid, new IfcHalfSpaceSolid(nTmodel, clippings[i], false, genData), genData);
      return clSolid;
    }

    protected void setStandardCaseAreaExtrusion(IfcProfileDef pd, IfcBuildingElementType type,
      double offset, bool positive, Plane pln, List<Plane> clippings, List<int> genData)
    {
      IfcMaterialLayerSet ls = null;
      for (int i = 0; i < type.HasAssociations.Count; i++)
      {
        IfcRelAssociatesMaterial ram = type.HasAssociations[i] as IfcRelAssociatesMaterial;
        if (ram == null)
          continue;
        ls = ram.SelectedMaterial as IfcMaterialLayerSet;
        if (ls != null)
          break;
      }
      if (ls == null)
        throw new Exception(CStringModels.expectedStandardCaseElement + type.ToString());
      setStandardCase(pd, ls, offset, positive, pln, clippings, genData);
    }

    // the current implementation will not make another set of Axis and Body representations.
    // It will transform the entity into the StandardCase implementation.
    protected void setStandardCase(IfcProfileDef pd, IfcMaterialLayerSet ls, double offset,
      bool positive, Plane pln, List<Plane> clippings, List<int> genData)
    {
      // The layer set is laid along AXIS3, the extrusion direction. Its sense follows positive,
      // and it is offset from the reference plane by offset.
      MaterialLayerSetUsage rm = new
        MaterialLayerSetUsage(this.nTmodel, ls, IfcLayerSetDirectionEnum.AXIS3,
        (positive ? IfcDirectionSenseEnum.POSITIVE : IfcDirectionSenseEnum.NEGATIVE),
        offset, genData);
      IfcRelAssociatesMaterial outer = rm.Associates;
      IfcBuildingElement here = this;
      outer.adhereTo(here);
      // The profile sits on WorldXY because the placement set at the end carries pln. The depth is
      // the layer set thickness returned by RecalculateThickness.
      IfcExtrudedAreaSolid solid = new IfcExtrudedAreaSolid(pd, Plane.WorldXY,
        ls.RecalculateThickness(), genData);
      if (clippings != null && clippings.Count > 0)
      {
        List<Plane> clips = new List<Plane>(clippings.Count);
        if (clippings != null)
        {
          // Clipping planes come in world coordinates, but the solid lives in pln's local frame,
          // so each plane is mapped into it. With pln at (0,0,5) and axes parallel to world, a
          // clip origin at (0,0,8) becomes (0,0,3). Each plane is rebuilt from three transformed
          // points, which keeps its axis orientation and normal side.
          Transform trn = Transform.ChangeBasis(Plane.WorldXY, pln);
          for (int i = 0; i < clippings.Count; i++)
          {
            Plane cl = clippings[i];
            Point3d p1 = cl.Origin;
            Point3d p2 = p1 + cl.XAxis;
            Point3d p3 = p1 + cl.YAxis;
            p1.Transform(trn);
            p2.Transform(trn);
            p3.Transform(trn);
            cl = new Plane(p1, p2, p3);
            clips.Add(cl);
          }
        }
        // Differences are nested in list order. The first clip cuts the solid, and each later clip
        // wraps the previous result, so n clippings give n nested IfcBooleanClippingResult levels.
        IfcBooleanClippingResult clSolid =
          new IfcBooleanClippingResult(solid, new IfcHalfSpaceSolid(nTmodel, clips[0],
          false, genData), genData);
        for (int i = 1; i < clips.Count; i++)
        {
          clSolid = new IfcBooleanClippingResult(clSolid,
            new IfcHalfSpaceSolid(nTmodel, clips[i], false, genData), genData);
        }
        IfcShapeRepresentation sr = new IfcShapeRepresentation(clSolid, genData);
        new IfcProductDefinitionShape(Name, Description, sr, this, genData);
      }
      else
      {
        IfcShapeRepresentation sr = new IfcShapeRepresentation(solid, genData);
        new IfcProductDefinitionShape(Name, Description, sr, this, genData);
      }
      // The old placement is detached from this product and destructed before the new one is set.
      // The element ends with a single placement at pln.
      IfcObjectPlacement op = this.Placement;
      if (op != null)
      {
        op.Products.Remove(this);
        op.Destruct(true);
      }
      this.Placement = new IfcLocalPlacement(nTmodel, pln, this, genData);
    }

    /// <summary>
    /// This performs the same layer set lookup as setStandardCaseAreaExtrusion. It throws when none
    /// is found.
    /// </summary>
    protected void setStandardCase(IfcProfileDef pd, IfcBuildingElementType type,
      double offset, bool positive, Plane pln, List<Plane> clippings, List<int> genData)
    {
      IfcMaterialLayerSet ls = null;
      for (int i = 0; i < type.HasAssociations.Count; i++)
      {
        IfcRelAssociatesMaterial ram = type.HasAssociations[i] as IfcRelAssociatesMaterial;
        if (ram != null)
        {
          ls = ram.SelectedMaterial as IfcMaterialLayerSet;
          if (ls != null)
            break;
        }
      }
      if (ls == null)
        throw new Exception(CStringModels.expectedStandardCaseElement + type.ToString());
      setStandardCase(pd, ls, offset, positive, pln, clippings, genData);
    }
  } // IfcBuildingElement

  /// <summary>
  /// Entity definition of IfcBeam.
  /// </summary>
  /// <remarks>
  /// Definition from IAI:
  /// The IfcBeam defines a beam as represented in the building. A beam shall be used for
  /// a single beams or an element assembly that is part of a building. As a physical
  /// thing, a beam may have a material or layer set assigned.
  ///	An IfcBeam may be of planar or non-planar geometry that is representative for the
  /// building element. It is common that an element assembly (IfcElementAssembly) is
  /// decomposed of individual elements (e.g. HEA300 beam and four end plates).
  ///	</remarks>
  public class IfcBeam : IfcBuildingElement
  {
    internal static string BeamKeyWord = "IFCBEAM";

    public override string KeyWord
    {
      get { return BeamKeyWord; }
    }
    /// <summary>
    /// NOTDEFINED unless a type is set.
    /// </summary>
    internal IfcBeamTypeEnum
      predefinedTypeValue = IfcBeamTypeEnum.NOTDEFINED;
      // exists in IfcBeam and in IfcBeamType

    /// <summary>
    /// Gets or sets the predefined type of the beam.
    /// </summary>
    internal IfcBeamTypeEnum PredefinedType
    {
      get { return predefinedTypeValue; }
      set { predefinedTypeValue = value; }
    }

    internal IfcBeam() { }

    internal IfcBeam(IfcBeam other) : base(other)
    {
      predefinedTypeValue = other.predefinedTypeValue;
    }

    public IfcBeam(IfcProduct container, IfcRepresentationItem optRep)
      : base(container, optRep, new List<int>()) { }

    internal IfcBeam(IfcProduct container, IfcBeamType type,
      IfcRepresentationItem rep, List<int> genData)
      : base(container, type, rep, genData) { }

    internal IfcBeam(IfcProduct container, IfcBeamType type,
      Curve curve, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings,
      double tol, List<int> genData)
      : base(container, type, curve, orient, ip, clippings, tol, genData) { }

    internal IfcBeam(IfcProduct container, IfcBeamType type,
      Line line, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings,
      List<int> genData)
      : base(container, type, line, orient, ip, clippings, genData) { }

    internal IfcBeam(IfcProduct container, IfcBeamType type,
      Arc arc, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings,
      List<int> genData)
      : base(container, type, arc, orient, ip, clippings, genData) { }

    internal static void ParseBeamFields(IfcBeam beam,
      List<string> arrFields, ref int ipos)
    {
      IfcBuildingElement.parseFields(beam, arrFields, ref ipos);
      string s;
      // IFC2x3 has no predefined type field, so ipos is left unchanged. Otherwise one field is
      // always consumed. Only an enumeration literal such as ".X." sets the value: its first and
      // last characters are stripped to give "X". Any other field leaves NOTDEFINED.
      if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        return;
      s = arrFields[ipos++];
      if (s[0] == '.')
        beam.predefinedTypeValue = (IfcBeamTypeEnum)Enum.Parse(typeof(IfcBeamTypeEnum),
          s.Substring(1, s.Length - 2));
    }

    internal static IfcBeam Parse( string strDef )
    {
      IfcBeam ret = new IfcBeam();
      int ipos = 0;
      ParseBeamFields(ret, UtilityIFC.Options.argumentArray(strDef), ref ipos);
      return ret;
    }

    /// <summary>
    /// IFC2x3 output gets no extra attribute; otherwise the predefined type is written as
    /// IfcBeamType writes it.
    /// </summary>
    internal override string STPData()
    {
      return base.STPData()
       +
        (ModelContext.ExportFlag == Schema.IFC2x3 ? ("")
        : (","
        + CChar.point + predefinedTypeValue.ToString() + CChar.point));
    }
  } // IfcBeam

  /// <summary>
  /// Derived class from IfcBeam with standard types enabled for automatic in-line representations.
  /// </summary>
  /// <remarks>
  /// The KeyWord is declared dependant upon the IFC schema.
  /// </remarks>
  public class IfcBeamStandardCase : IfcBeam
  {
    internal static string StandardCaseKeyWord = "IFCBEAMSTANDARDCASE";

    public override string KeyWord
    {
      get
      {
        // The standard-case keyword is written only when the schema is not IFC2x3 and a model view
        // is selected. Otherwise the entity is written as IFCBEAM.
        if (ModelContext.ExportFlag != Schema.IFC2x3 && ModelContext.CurrentModelView != 0)
        {
          return StandardCaseKeyWord;
        }
        return base.KeyWord;
      }
    }

    internal IfcBeamStandardCase() { }

    internal IfcBeamStandardCase(IfcBeamStandardCase other) : base(other) { }

    /// <summary>
    /// Creates a IfcBeamStandardCase along a Line from an IfcBeamType description.
    /// </summary>
    public IfcBeamStandardCase(IfcProduct container, IfcBeamType type,
      Line l, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings)
      : base(container, type, l, orient, ip, clippings, new List<int>()) { }

    /// <summary>
    /// Creates a IfcBeamStandardCase along an Arc from an IfcBeamType description.
    /// </summary>
    public IfcBeamStandardCase(IfcProduct container, IfcBeamType type,
      Arc a, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings)
      : base(container, type, a, orient, ip, clippings, new List<int>()) { }

    internal IfcBeamStandardCase(IfcProduct container, IfcBeamType type,
      Line line, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings,
      List<int> genData)
      : base(container, type, line, orient, ip, clippings, genData) { }

    internal IfcBeamStandardCase(IfcProduct container, IfcBeamType type,
      Arc arc, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings,
      List<int> genData)
      : base(container, type, arc, orient, ip, clippings, genData) { }

    internal static IfcBeamStandardCase Parse( string strDef )
    {
      IfcBeamStandardCase ret = new IfcBeamStandardCase();
      int ipos = 0;
      ParseStandardCaseFields(ret, UtilityIFC.Options.argumentArray(strDef), ref ipos);
      return ret;
    }

    internal static void ParseStandardCaseFields(IfcBeamStandardCase beam,
      List<string> arrFields, ref int ipos)
    {
      // The standard case adds no fields of its own, so parsing is identical to IfcBeam.
      IfcBeam.ParseBeamFields(beam, arrFields, ref ipos);
    }
  }


  /// <summary>
  /// Wrapper class IfcBuildingElementType generalizing over all the building element type entity definitions)
  /// </summary>
  /// <remarks>
  /// Has no associated schema, so it can not be instantiated.
  /// </remarks>
  public abstract partial class IfcBuildingElementType : IfcElementType
  {
    protected IfcBuildingElementType() { }

    protected IfcBuildingElementType(IfcBuildingElementType be)
      : base(be) { }

    protected IfcBuildingElementType(STPModelData m,
      string name, List<int> genData)
      : base(m, name, genData) { }

    /// <summary>
    /// Building element types add no fields, so parsing delegates to IfcElementType.
    /// </summary>
    protected static void parseFields(IfcBuildingElementType t,
      List<string> arrFields, ref int ipos)
    {
      IfcElementType.parseFields(t, arrFields, ref ipos);
    }
  }

  /// <summary>
  /// Defines a type of Beam.
  /// </summary>
  /// <remarks>Should only spawn types of IfcBeam, but it isn't an explicit requirement.
  /// </remarks>
  public class IfcBeamType : IfcBuildingElementType
  {
    internal static string BeamTypeKeyWord = "IFCBEAMTYPE";
    public override string KeyWord
    {
      get { return BeamTypeKeyWord; }
    }

    internal IfcBeamTypeEnum predefinedTypeValue;

    /// <summary>
    /// Returns the IfcBeamTypeEnum that describes the instance of type IfcBeam to be spawned.
    /// </summary>
    public IfcBeamTypeEnum PredefinedType
    {
      get { return predefinedTypeValue; }
      set { predefinedTypeValue = value; }
    }

    internal IfcBeamType() { }

    internal IfcBeamType(IfcBeamType other) : base(other)
    {
      predefinedTypeValue = other.predefinedTypeValue;
    }

    public IfcBeamType(STPModelData m, string name, IfcBeamTypeEnum type)
      : this(m, name, type, new List<int>()) { }

    internal IfcBeamType(STPModelData m, string name,
      IfcBeamTypeEnum type, List<int> genData)
      : base(m, name, genData)
    {
      this.predefinedTypeValue = type;
    }

    /// <summary>
    /// The public overload names the profile set after the type name. The internal overload below
    /// uses the material profile's name.
    /// </summary>
    public IfcBeamType( string name, IfcMaterialProfile mp, IfcBeamTypeEnum type )
      : this( name, new IfcMaterialProfileSet( name, mp, new List<int>() ), type, new List<int>() )
    { }

    public IfcBeamType( string name, IfcMaterialProfileSet ps, IfcBeamTypeEnum type )
      : this( name, ps, type, new List<int>() )
    { }

    // secondary Contructors

    internal IfcBeamType( string name, IfcMaterialProfile mp, IfcBeamTypeEnum type, List<int> genData )
      : this( name, new IfcMaterialProfileSet( mp.Name, mp, genData ), type, genData )
    { }

    /// <summary>
    /// The model comes from the profile set, so the type joins the same model as ps.
    /// </summary>
    internal IfcBeamType(string name, IfcMaterialProfileSet ps,
      IfcBeamTypeEnum type, List<int> genData)
      : base(ps.nTmodel, name, genData)
    {
      this.predefinedTypeValue = type;
      this.MaterialSelect = ps;
    }

    internal static void ParseTypeFields(IfcBeamType beamType,
      List<string> arrFields, ref int ipos)
    {
      IfcBuildingElementType.parseFields(beamType, arrFields, ref ipos);
      // Unlike IfcBeam, the predefined type is always read, whatever the schema. Every CChar.point
      // is removed before the enumeration parse.
      beamType.predefinedTypeValue =
         (IfcBeamTypeEnum)Enum.Parse( typeof( IfcBeamTypeEnum ),
         arrFields[ipos++].Replace(CChar.point, ""));
    }

    internal static IfcBeamType Parse( string strDef )
    {
      IfcBeamType ret = new IfcBeamType();
      int ipos = 0;
      ParseTypeFields(ret, UtilityIFC.Options.argumentArray(strDef), ref ipos);
      return ret;
    }

    internal override string STPData()
    {
      return base.STPData()
       + ","
       + CChar.point + predefinedTypeValue.ToString() + CChar.point;
    }

    /// <summary>
    /// Only the first representation map is used, so the type must hold at least one map. The new
    /// beam is placed by a transformation operator built from pln.
    /// </summary>
    internal override IfcElement
      genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
    {
      IfcMappedItem mi =
        new IfcMappedItem(RepresentationMaps[0],
        new IfcCartesianTransformationOperator3D(nTmodel, pln, genData),
        genData);
      return
        new IfcBeam(container, this, mi, genData);
    }

    /// <summary>
    /// NOTDEFINED and USERDEFINED fall back to the base description. Every other value uses its
    /// enumeration name.
    /// </summary>
    internal override string ElementTypeDescription
    {
      get
      {
        return
        (predefinedTypeValue == IfcBeamTypeEnum.NOTDEFINED) ?
        base.ElementTypeDescription
        : (predefinedTypeValue == IfcBeamTypeEnum.USERDEFINED) ?
        base.ElementTypeDescription : predefinedTypeValue.ToString();
      }
    }
  } // IfcBeamType

  /// <summary>
  /// Wrapper class for all the entities inheriting from IfcPresentationItem.
  /// </summary>
  public abstract class IfcPresentationItem : STPEntity
  {
    protected IfcPresentationItem() { }

    protected IfcPresentationItem(IfcPresentationItem i) : base(i) { }

    protected IfcPresentationItem(STPModelData m, List<int> genData)
      : base(m, genData) { }

    protected static void parseFields(IfcPresentationItem i,
      List<string> arrFields, ref int ipos)
    { }
  }
}

/// <summary>
/// Abstract presentation record holding two side flags, a component name and a shading mode.
/// </summary>
internal abstract class EntityRecord : IfcPresentationItem
{
  // attributes
  internal string
    ComponentName = CStringModels.noname;
  internal bool
    IsFrontSide = false;
  internal bool
    IsBackSide = false;
  internal int
    ShadingMode;
  internal int
    DefaultIndex = -1;

  protected EntityRecord() { }

  protected EntityRecord(EntityRecord other)
  {
    IsFrontSide = other.IsFrontSide;
    IsBackSide = other.IsBackSide;
    ComponentName = other.ComponentName;
    ShadingMode = other.ShadingMode;
  }

  protected static void ParseStyleFields(EntityRecord record,
    List<string> arrFields, ref int ipos)
  {
    // Four fields are read in fixed order: front side, back side, component name and shading mode.
    // STPData writes them in the same order.
    record.IsFrontSide = UtilityIFC.Options.argumentBool(arrFields[ipos++]);
    record.IsBackSide = UtilityIFC.Options.argumentBool(arrFields[ipos++]);
    record.ComponentName = (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3) ?
    arrFields[ipos++].Replace(CChar.point, "") :
    arrFields[ipos++].Replace(CChar.point, "");
    record.ShadingMode = UtilityIFC.Options.argumentInt(arrFields[ipos++]);
  }

  internal override string STPData()
  {
    // Outside IFC2x3, a component name still equal to CStringModels.noname is written as
    // CChar.dollar. Any other name is written between CChar.point characters.
    string[] arrData = new string[]
    {
      base.STPData(),  ",",
      UtilityIFC.Options.FormatBool(IsFrontSide),
      ",",
      UtilityIFC.Options.FormatBool(IsBackSide),
      ",",
      (ModelContext.ExportFlag == Schema.IFC2x3) ?
        (CChar.point +
        ComponentName.ToString() + CChar.point)
      :
      (ComponentName == CStringModels.noname) ?
      CChar.dollar :
      CChar.point + ComponentName + CChar.point,
      ",",
      UtilityIFC.Options.FormatInteger(ShadingMode)
    };
    return string.Concat(arrData);
  }
  /// <summary>
  /// The base record accepts no name. Subclasses that can take a name override this.
  /// </summary>
  internal virtual bool adhereName(string name, Material material)
  {
    return false;
  }
}
