/*
 * Keeps a design grid as ordered lists of entity indices for its U, V and optional W axes, and
 * moves it between the model, STEP text and the Rhino document. Parse hands the tokens to
 * ReadFields, which reads the base product fields and then the axis lists from one shared cursor.
 * STPData writes the same fields back in the same order. Axes are looked up through
 * ModelContext.Entities each time they are used, so adding or removing an axis only edits an index
 * list and the axis's owner field. ApplyTransform copies the placement transform into every axis,
 * and BakeIntoDocument relies on that when it draws each axis curve.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// A design grid whose axes are held as entity indices into the model context, not as object
  /// references, so they resolve to IfcGridAxis entities only when read.
  /// </summary>
  public class IfcGrid : IfcProduct
  {

    /// <summary>
    /// Order is kept as added or parsed, and it is the order STPData writes and BakeIntoDocument
    /// draws. Removing an axis deletes only the first matching index.
    /// </summary>
    private List<int> UAxisIds = new List<int>();
    private List<int> VAxisIds = new List<int>();
    /// <summary>
    /// Stays empty when no W axes were given or when the parsed token equals LookupString(6139).
    /// STPData then writes that same lookup string in place of a list.
    /// </summary>
    private List<int> WAxisIds = new List<int>();
    internal static string GridKeyWord = ResourceStrings.LookupString(8335);
    public override string KeyWord
    {
      get
      {
        return GridKeyWord;
      }
    }

    /// <summary>
    /// Destruct removes this grid's index from its RelatedIndices. When the field is null, that
    /// step is skipped.
    /// </summary>
    internal IfcRelContainedInSpatialStructure SpatialContainer;
    /// <summary>
    /// Stays NOTDEFINED unless set or parsed. It is read and written only when the schema is not
    /// IFC2X3.
    /// </summary>
    internal IfcGridTypeEnum PredefinedTypeValue = IfcGridTypeEnum.NOTDEFINED;

    internal IfcGridTypeEnum PredefinedType
    {
      get
      {
        return PredefinedTypeValue;
      }
      set
      {
        PredefinedTypeValue = value;
      }
    }

    internal List<IfcGridAxis> UAxes
    {
      get
      {
        // Resolves each stored index on every read; an index whose entity is not a IfcGridAxis comes
        // back as null in the list rather than throwing.
        return UAxisIds.ConvertAll(k => ModelContext.Entities[k] as IfcGridAxis);
      }
    }

    internal List<IfcGridAxis> VAxes
    {
      get
      {
        return VAxisIds.ConvertAll(k => ModelContext.Entities[k] as IfcGridAxis);
      }
    }

    internal List<IfcGridAxis> WAxes
    {
      get
      {
        return WAxisIds.ConvertAll(k => ModelContext.Entities[k] as IfcGridAxis);
      }
    }

    internal IfcGrid() { }

    /// <summary>
    /// Copies the three index lists so the copy and the source can gain or lose axes independently;
    /// the IfcGridAxis entities themselves are still shared by index.
    /// </summary>
    internal IfcGrid(IfcGrid e) : base(e)
    {
      UAxisIds = new List<int>(e.UAxisIds.ToArray());
      VAxisIds = new List<int>(e.VAxisIds.ToArray());
      WAxisIds = new List<int>(e.WAxisIds.ToArray());
      PredefinedTypeValue = e.PredefinedTypeValue;
    }

    /// <summary>
    /// Builds a new IfcLocalPlacement at world XY relative to a, from a's model context. It then
    /// chains to the placement-taking constructor with the same axis lists.
    /// </summary>
    internal IfcGrid(IfcSpatialElement a, List<IfcGridAxis> b, List<IfcGridAxis> c, List<IfcGridAxis> d, List<int> e) : this(a, new IfcLocalPlacement(a.ModelContext, a, null, Rhino.Geometry.Plane.WorldXY, e), b, c, d, e)
    {

    }

    /// <summary>
    /// The lists c and d are required, since each element's Index is read. e may be null, which
    /// leaves the grid with no W axes.
    /// </summary>
    internal IfcGrid(IfcSpatialElement a, IfcObjectPlacement b, List<IfcGridAxis> c, List<IfcGridAxis> d, List<IfcGridAxis> e, List<int> f) : base(b, f)
    {

      // A null placement is allowed. The Contains check means the grid is listed in the
      // placement's Products at most once.
      if (b != null)
      {
        if (!b.Products.Contains(this))
        {
          b.Products.Add(this);
        }
      }

      // Registers the grid with the spatial element a, so a must be non-null.
      a.AddGrid(this);

      UAxisIds = c.ConvertAll(k => k.Index);
      VAxisIds = d.ConvertAll(k => k.Index);
      if (e != null)
        WAxisIds = e.ConvertAll(k => k.Index);
    }

    internal static IfcGrid Parse(string strDef)
    {
      IfcGrid ifcG = new IfcGrid();
      int ipos = 0;
      IfcGrid.ReadFields(ifcG, UtilityIFC.Options.ParseAttributes(strDef), ref ipos);
      return ifcG;
    }

    /// <summary>
    /// Consumes tokens strictly in order from ipos: base product fields, the U list, the V list,
    /// the W token, then the predefined type unless the schema is IFC2X3. ipos is left just past
    /// the last token read.
    /// </summary>
    internal static void ReadFields(IfcGrid ifcG, List<string> tokens, ref int ipos)
    {
      IfcGrid.parseFields(ifcG, tokens, ref ipos);
      ifcG.UAxisIds = UtilityIFC.Options.ParseIDList(tokens[ipos++]);
      ifcG.VAxisIds = UtilityIFC.Options.ParseIDList(tokens[ipos++]);

      string valueStr = tokens[ipos++];
      // A W token equal to LookupString(6139) is consumed but leaves the W list empty.
      if (valueStr != ResourceStrings.LookupString(6139))
        ifcG.WAxisIds = UtilityIFC.Options.ParseIDList(valueStr);

      // Under IFC2X3 no predefined-type token is consumed, so ipos stops right after the W token.
      if (UtilityIFC.ModelData.ExportFlag == SchemaVersion.IFC2X3)
        return;
      valueStr = tokens[ipos++];
      // A token that does not start with '.' is consumed but ignored, so the type stays
      // NOTDEFINED.
      if (valueStr[0] != '.')
        return;
      // Every LookupString(8080) is removed from the token, and the remainder goes to Enum.Parse.
      // Enum.Parse throws if that remainder names no IfcGridTypeEnum member.
      ifcG.PredefinedTypeValue = (IfcGridTypeEnum)Enum.Parse(typeof(IfcGridTypeEnum), valueStr.Replace(ResourceStrings.LookupString(8080), ""));
    }
    /// <summary>
    /// Appends to the base output; each axis list is written as entity refs joined by
    /// LookupString(5752). For example, U ids [12, 15] give lookup 2240, ref 12, separator, ref 15,
    /// then lookup 1290. An empty list writes only the surrounding lookup strings.
    /// </summary>
    internal override string STPData()
    {
      string str = base.STPData() + ResourceStrings.LookupString(2240);
      if (UAxisIds.Count > 0)
      {
        str += UtilityIFC.Options.WriteEntityREF(UAxisIds[0]);
        for (int i = 1; i < UAxisIds.Count; i++)
          str = str + ResourceStrings.LookupString(5752) + UtilityIFC.Options.WriteEntityREF(UAxisIds[i]);
      }
      str += ResourceStrings.LookupString(1290);

      if (VAxisIds.Count > 0)
      {
        str += UtilityIFC.Options.WriteEntityREF(VAxisIds[0]);
        for (int i = 1; i < VAxisIds.Count; i++)
          str = str + ResourceStrings.LookupString(5752) + UtilityIFC.Options.WriteEntityREF(VAxisIds[i]);
      }
      str += ResourceStrings.LookupString(3962);

      // When W axes exist the W list is written, otherwise the empty-value marker; the predefined
      // type follows in both cases for schemas that have it.
      if (WAxisIds.Count > 0)
      {
        str += ResourceStrings.LookupString(5949) + UtilityIFC.Options.WriteEntityREF(WAxisIds[0]);

        for (int i = 1; i < WAxisIds.Count; i++)
          str = str + ResourceStrings.LookupString(5752) + UtilityIFC.Options.WriteEntityREF(WAxisIds[i]);

        str += ResourceStrings.LookupString(5920);
      }
      else
      {
        str += ResourceStrings.LookupString(6139);
      }
      // Wraps the enum name between lookups 5656 and 8080; ReadFields strips the trailing one when
      // reading it back.
      if (ModelContext.ExportFlag != SchemaVersion.IFC2X3)
        str += ResourceStrings.LookupString(5656) + PredefinedTypeValue.ToString() + ResourceStrings.LookupString(8080);
      return str;
    }

    /// <summary>
    /// Each Add and Remove also sets or clears the back-reference on the line, which
    /// IfcGridAxis.Destruct relies on to detach itself from the grid.
    /// </summary>
    internal void AddUAxis(IfcGridAxis e)
    {
      UAxisIds.Add(e.Index);
      e.UAxisOwner = this;
    }

    internal void AddVAxis(IfcGridAxis e)
    {
      VAxisIds.Add(e.Index);
      e.VAxisOwner = this;
    }

    internal void AddWAxis(IfcGridAxis e)
    {
      WAxisIds.Add(e.Index);
      e.WAxisOwner = this;
    }

    internal void RemoveUAxis(IfcGridAxis e)
    {
      UAxisIds.Remove(e.Index);
      e.UAxisOwner = null;
    }

    internal void RemoveVAxis(IfcGridAxis e)
    {
      VAxisIds.Remove(e.Index);
      e.VAxisOwner = null;
    }

    internal void RemoveWAxis(IfcGridAxis e)
    {
      WAxisIds.Remove(e.Index);
      e.WAxisOwner = null;
    }

    /// <summary>
    /// Draws every axis on one layer named from the grid's Name plus LookupString(8329), looked up
    /// under parent layer b; a is the scale passed to each axis. Only when no axis yields any
    /// object does the grid fall back to the base product bake on that same layer.
    /// </summary>
    internal override List<System.Guid> BakeIntoDocument(double a, Rhino.DocObjects.Layer b, bool c, ref int d)
    {
      string ifcClass = this.Name + ResourceStrings.LookupString(8329);
      Rhino.DocObjects.Layer layer = DALSALIO.DALSALIORhino.GGRhino.findLayer(ifcClass, b, true, System.Drawing.Color.White);
      List<System.Guid> guidList = new List<System.Guid>();
      foreach (IfcGridAxis gridLine in UAxes)
        guidList.AddRange(gridLine.BakeCurve(a, layer));
      foreach (IfcGridAxis gridLine in VAxes)
        guidList.AddRange(gridLine.BakeCurve(a, layer));
      foreach (IfcGridAxis gridLine in WAxes)
        guidList.AddRange(gridLine.BakeCurve(a, layer));
      if (guidList.Count == 0)
        guidList.AddRange(base.BakeIntoDocument(a, layer, c, ref d));
      return guidList;
    }

    /// <summary>
    /// Sets every U, V and W axis's Transformation to the placement transform, so later BuildCurve
    /// calls apply it. With no placement or an invalid transform, the axes are left unchanged, and
    /// the method returns true on every path. Each index is cast directly, so one that points to a
    /// non-axis entity throws InvalidCastException here rather than yielding null as in UAxes.
    /// </summary>
    internal bool ApplyTransform()
    {
      IfcObjectPlacement ifcObjectPlacement = this.Placement;
      if (ifcObjectPlacement == null)
        return true;
      Rhino.Geometry.Transform b = ifcObjectPlacement.Transform;
      if (!b.IsValid)
        return true;
      for (int index1 = 0; index1 < this.UAxisIds.Count; ++index1)
      {
        IfcGridAxis gridLine = (IfcGridAxis)ModelContext.Entities[this.UAxisIds[index1]];
        gridLine.Transformation = b;
      }
      for (int index2 = 0; index2 < this.VAxisIds.Count; ++index2)
      {
        IfcGridAxis gridLine = (IfcGridAxis)ModelContext.Entities[this.VAxisIds[index2]];
        gridLine.Transformation = b;
      }
      for (int index3 = 0; index3 < this.WAxisIds.Count; ++index3)
      {
        IfcGridAxis gridLine = (IfcGridAxis)ModelContext.Entities[this.WAxisIds[index3]];
        gridLine.Transformation = b;
      }
      return true;
    }

    public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
    {
      // The node is made expandable when the caller asks for it or when the grid has at least one
      // axis to list beneath it.
      base.RequestRootNode(node, expand || this.UAxisIds.Count > 0 || (this.VAxisIds.Count > 0 || this.WAxisIds.Count > 0));
    }

    public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
    {
      // Adds each axis as a child in U, then V, then W order after the base nodes. The false flag
      // has no effect because IfcGridAxis.RequestRootNode always passes true.
      base.RequestNodes(treeView, node);
      for (int index = 0; index < this.UAxisIds.Count; ++index)
        ModelContext.Entities[this.UAxisIds[index]].RequestRootNode(node, false);
      for (int index = 0; index < this.VAxisIds.Count; ++index)
        ModelContext.Entities[this.VAxisIds[index]].RequestRootNode(node, false);
      for (int index = 0; index < this.WAxisIds.Count; ++index)
        ModelContext.Entities[this.WAxisIds[index]].RequestRootNode(node, false);
    }
    public override bool Destruct(bool children)
    {
      // Unlinks the grid from its container by index before the base teardown runs.
      if (this.SpatialContainer != null)
        this.SpatialContainer.RelatedIndices.Remove(this.Index);
      return base.Destruct(children);
    }
  }
}
