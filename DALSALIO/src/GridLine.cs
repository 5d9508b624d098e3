/*
 * Holds one grid axis as a tag, an index to its curve entity and a sense flag, and converts it
 * between STEP text and Rhino geometry. ReadFields and STPData handle those three fields in the
 * same order: tag, curve, sense. An owning IfcGrid sets one of the three owner fields when it adds
 * the axis, and Destruct uses them to remove the axis from that grid. BuildCurve resolves the
 * curve and applies Transformation once it has been set. BakeCurve then scales it, orients it and
 * adds it to the active document with a text dot label.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class IfcGridAxis : STPEntity
{

  /// <summary>
  /// The Curve property resolves this with 'as' and yields null for a non-curve entity. BuildCurve
  /// casts directly instead, so it throws for one.
  /// </summary>
  private int CurveID;
  internal bool SameSense;
  internal IfcGrid UAxisOwner;
  internal IfcGrid VAxisOwner;
  internal IfcGrid WAxisOwner;
  internal static string GridLineKeyWord = ResourceStrings.LookupString(8381);
  public override string KeyWord
  {
    get
    {
      return GridLineKeyWord;
    }
  }

  /// <summary>
  /// Starts as LookupString(6139), which both DisplayName and STPData treat as having no tag.
  /// </summary>
  private string AxisTag = ResourceStrings.LookupString(6139);
  internal string DisplayName
  {
    get
    {
      if (!(this.AxisTag == ResourceStrings.LookupString(6139)))
        return this.AxisTag;
      return "";
    }
  }

  internal IfcCurve Curve
  {
    get
    {
      return ModelContext.Entities[this.CurveID] as IfcCurve;
    }
  }
  internal IfcCurve AxisCurve { get { return Curve; } }

  internal List<CurvePlane> Annotations = new List<CurvePlane>();
  /// <summary>
  /// Unset is not a valid transform, so BuildCurve leaves the curve untransformed until
  /// IfcGrid.ApplyTransform assigns one.
  /// </summary>
  internal Rhino.Geometry.Transform Transformation = Rhino.Geometry.Transform.Unset;

  internal IfcGridAxis() { }

  /// <summary>
  /// Copies only the tag, curve index and sense. Owner fields, annotations and Transformation keep
  /// their defaults.
  /// </summary>
  internal IfcGridAxis(IfcGridAxis e)
  {
    this.AxisTag = e.AxisTag;
    this.CurveID = e.CurveID;
    this.SameSense = e.SameSense;
  }

  /// <summary>
  /// A null or empty tag keeps the default; any other tag has every LookupString(6137) removed. b
  /// must be non-null, since its Index is stored.
  /// </summary>
  internal IfcGridAxis(STPModelData c, string a, IfcCurve b, bool d, List<int> e) : base(c, e)
  {
    if (!string.IsNullOrEmpty(a))
      this.AxisTag = a.Replace(ResourceStrings.LookupString(6137), "");
    this.CurveID = b.Index;
    this.SameSense = d;
  }

  internal static IfcGridAxis Parse(string strDef)
  {
    IfcGridAxis gridLine = new IfcGridAxis();
    int ipos = 0;
    IfcGridAxis.ReadFields(gridLine, UtilityIFC.Options.ParseAttributes(strDef), ref ipos);
    return gridLine;
  }

  internal static void ReadFields(IfcGridAxis a, List<string> b, ref int c)
  {
    // The tag is cleaned as in the constructor but assigned only after the curve index and sense
    // have been parsed.
    string aaxistag = b[c++].Replace(ResourceStrings.LookupString(6137), "");
    a.CurveID = UtilityIFC.Options.ParseID(b[c++]);
    a.SameSense = UtilityIFC.Options.ParseBool(b[c++]);
    a.AxisTag = aaxistag;
  }

  internal override string STPData()
  {
    string[] strArray = new string[5];
    int index1 = 0;
    string str = base.STPData();
    strArray[index1] = str;
    int index2 = 1;
    // The default tag is written as LookupString(6073); any other tag is wrapped between lookups
    // 6027 and 6068.
    string aaxistag = AxisTag == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + this.AxisTag + ResourceStrings.LookupString(6068);
    strArray[index2] = aaxistag;
    strArray[2] = UtilityIFC.Options.WriteEntityREF(this.CurveID);
    strArray[3] = ResourceStrings.LookupString(5752);
    strArray[4] = UtilityIFC.Options.WriteLogical(this.SameSense);
    return string.Concat(strArray);
  }
  public override bool Destruct(bool children)
  {
    if (this.UAxisOwner != null)
      this.UAxisOwner.RemoveUAxis(this);
    if (this.VAxisOwner != null)
      this.VAxisOwner.RemoveVAxis(this);
    if (this.WAxisOwner != null)
      this.WAxisOwner.RemoveWAxis(this);
    return base.Destruct(children);
  }

  internal Rhino.Geometry.Curve BuildCurve()
  {
    IfcCurve ifcCurve = (IfcCurve)ModelContext.Entities[this.CurveID];
    Rhino.Geometry.Curve curve = ifcCurve.getCurve();
    if (curve == null)
      return null;
    if (this.Transformation.IsValid)
      curve.Transform(this.Transformation);
    return curve;
  }

  internal List<System.Guid> BakeCurve(double e, Rhino.DocObjects.Layer f)
  {
    Rhino.DocObjects.ObjectAttributes attributes = Rhino.RhinoDoc.ActiveDoc.CreateDefaultAttributes();
    attributes.LayerIndex = f.LayerIndex;
    string name = this.AxisTag.Replace(ResourceStrings.LookupString(6137), "");
    attributes.Name = ResourceStrings.LookupString(8375) + name;
    Rhino.Geometry.Curve curve = this.BuildCurve();
    // A curve entity that yields no geometry bakes nothing, and the method returns an empty list.
    if (curve == null)
      return new List<System.Guid>();
    // Scales about the origin by e, so e = 2 doubles every coordinate. Reversing when SameSense is
    // false also moves PointAtStart, which is where the text dot is placed.
    curve.Transform(Rhino.Geometry.Transform.Scale(Rhino.Geometry.Point3d.Origin, e));
    if (!this.SameSense)
      curve.Reverse();
    List<System.Guid> guidList = new List<System.Guid>();
    guidList.Add(Rhino.RhinoDoc.ActiveDoc.Objects.AddCurve(curve, attributes));
    Rhino.Geometry.TextDot entity = new Rhino.Geometry.TextDot(name, curve.PointAtStart);
    guidList.Add(Rhino.RhinoDoc.ActiveDoc.Objects.AddTextDot(entity, attributes));
    return guidList;
  }

  public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
  {
    // Ignores expand and always passes true.
    base.RequestRootNode(node, true);
  }

  public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
  {
    base.RequestNodes(treeView, node);
    ModelContext.Entities[this.CurveID].RequestRootNode(node, false);
  }
}
