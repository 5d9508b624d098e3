using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// Standard-case slab, whose body is a single extrusion of a profile, with optional clipping
  /// planes.
  /// </summary>
  public class IfcSlabStandardCase : IfcSlab
  {
    static internal string KeyWordStandardCase = "IFCSLABSTANDARDCASE";
    // A hidden string (the element parameters' description): its placeholder.
    static internal string cdm = "\u00abcdm\u00bb";
    public override string KeyWord
    {
      get 
      {
        // IFC2x3 has no standard-case entity, so the plain slab keyword is written instead.
        if (ModelData.ExportFlag == Schema.IFC2x3) return base.KeyWord;
        // Only when a model view is assigned is the standard-case keyword written.
        if (ModelData.CurrentModelView != ModelView.NotAssigned) return KeyWordStandardCase;
        return base.KeyWord; 
      }
    }
    internal IfcSlabStandardCase() : base()
    {
    }

    internal IfcSlabStandardCase(IfcSlabStandardCase a)
      : base(a)
    {
    }

    /// <summary>
    /// Builds the profile from a polyline in the XY plane. getAreaProfile also sets plane, which
    /// then positions the extrusion.
    /// </summary>
    internal IfcSlabStandardCase(IfcProduct a, IfcSlabType b, Rhino.Geometry.Polyline polyline, double offset, bool positive, List<Rhino.Geometry.Plane> clippings, List<int> attributeContributor)
      : base(a, b, attributeContributor)
    {
      Rhino.Geometry.Plane plane = Rhino.Geometry.Plane.WorldXY;
      IfcProfileDef prof = getAreaProfile(ModelData, "Slab", polyline, offset, true, Rhino.Geometry.Vector3d.ZAxis, attributeContributor, ref plane);
      setStandardCase(prof, b, offset, positive, plane, clippings, attributeContributor);
    }

    /// <summary>
    /// Derives the profile from a Brep within the given tolerance, extruded along Z by offset.
    /// </summary>
    internal IfcSlabStandardCase(IfcProduct a, IfcSlabType b, Rhino.Geometry.Brep brep, double offset, bool positive, List<Rhino.Geometry.Plane> clippings, double tolerance, List<int> attributeContributor)
      : base(a, b, null, attributeContributor)
    {
      Rhino.Geometry.Plane plane = Rhino.Geometry.Plane.WorldXY;
      IfcProfileDef prof = getAreaProfile(ModelData, "Slab", brep, offset, "Slab", tolerance, Rhino.Geometry.Vector3d.ZAxis, attributeContributor, ref plane);
      setStandardCase(prof, b, offset, positive, plane, clippings, attributeContributor);
    }
    
    /// <summary>
    /// IfcSlabStandardCase constructor
    /// </summary>
    /// <param name="container">container object to hold this new item</param>
    /// <param name="type">IfcSlabType object that defines the type (SlabType) of this Element</param>
    /// <param name="c">Curve object that can be converted to an IfcProfileDef object</param>
    /// <param name="offset">extrusion of Area Solid</param>
    /// <param name="positive">direction of extrusion of Area Solid</param>
    /// <param name="clippings">collection of clipping planes that adds IfcBooleanClippingResult to Body</param>
    public IfcSlabStandardCase(IfcProduct container, IfcSlabType type, Rhino.Geometry.Curve c, double offset, bool positive, List<Rhino.Geometry.Plane> clippings) // new ID, instance of this API class
      : this(container, type, c, offset, positive, clippings, new List<int>()) { }

    /// <summary>
    /// Builds the profile from a curve using the container model's tolerance; d is the extrusion
    /// length and e its direction.
    /// </summary>
    internal IfcSlabStandardCase(IfcProduct a, IfcSlabType b, Rhino.Geometry.Curve c, double d, bool e, List<Rhino.Geometry.Plane> clippings, List<int> attributeContributor)
      : base(a, b, attributeContributor)
    {
      Rhino.Geometry.Plane rPlane = Rhino.Geometry.Plane.WorldXY;
      IfcProfileDef iPlane = getAreaProfile(ModelData, "Slab", c, d, "Slab", a.ModelData.Tolerance, attributeContributor, ref rPlane);
      setStandardCase(iPlane, b, d, e, rPlane, clippings, attributeContributor);
    }

    #region Parsing
    internal static IfcSlabStandardCase Parse(string strDef)
    {
      IfcSlabStandardCase slb = new IfcSlabStandardCase();
      int ipos = 0;
      ReadStandardCaseFields(slb, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return slb;
    }

    /// <summary>
    /// This entity has no fields beyond those of the slab, so the slab reader is reused.
    /// </summary>
    internal static void ReadStandardCaseFields(IfcSlabStandardCase a, List<string> strProductDef, ref int nAt)
    {
      IfcSlab.ReadSlabFields(a, strProductDef, ref nAt);
    }
    #endregion
  }
}
