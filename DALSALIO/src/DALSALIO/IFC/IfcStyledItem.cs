/*
 * Ties a representation item to the styles that present it, storing both as StepId indices into
 * mModel.Entities rather than as object references. Entities come either from the constructors,
 * which set the name and run AssignStyles against a model, or from Parse and ReadAttributes. After
 * parsing, LinkStyles must run once the referenced entities exist, so that the item and styles
 * point back at this object. STPData writes item, styles and name in the order ReadAttributes
 * reads them, Destruct clears the back-link on the item, and the AddRhino overloads and SetAtts
 * pass their work on to the referenced item and styles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.FileIO;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Collections;
using DALSALIO.IFC;
using DALSALIO.Forms;
using Rhino;

namespace DALSALIO.IFC
{
  /// <summary>
  /// Links one representation item to its presentation styles. Both are kept as integer indices and
  /// looked up through mModel.Entities each time they are read.
  /// </summary>
  public class IfcStyledItem : IfcRepresentationItem
  {
    /// <summary>
    /// StepId of the styled representation item. The Item setter stores 0 for null, and AddRhino
    /// and RequestNodes treat 0 as no item.
    /// </summary>
    private int item;
    /// <summary>
    /// StepIds of style assignments or presentation styles, in output order.
    /// </summary>
    private List<int> styles = new List<int>();
    /// <summary>
    /// Raw, encoded name. LookupString(6139) marks an unset name, which Name reports as empty and
    /// STPData writes as a separate token.
    /// </summary>
    private string name = ResourceStrings.LookupString(6139);

    public override string KeyWord
    {
      get
      {
        return StyledItemKeyword;
      }
    }

    internal IfcRepresentationItem Item
    {
      get
      {
        // Looked up on every read, so it reflects the current contents of mModel.Entities; the as
        // cast yields null for an entity of another type.
        return mModel.Entities[item] as IfcRepresentationItem;
      }
      set
      {
        item = (value == null ? 0 : value.StepId);
      }
    }

    internal List<IfcStyleAssignmentSelect> Styles
    {
      get
      {
        // Builds a new list on each call, so adding to the result does not change the stored
        // indices.
        return styles.ConvertAll(x => mModel.Entities[x] as IfcStyleAssignmentSelect);
      }
    }

    /// <summary>
    /// The setter removes every LookupString(6137) before applying Encode, because STPData writes that
    /// string straight after the name. The getter undoes the encoding with Decode.
    /// </summary>
    public override string Name { get { return name == ResourceStrings.LookupString(6139) ? "" : UtilityIFC.Options.Decode(name); } set { name = string.IsNullOrEmpty(value) ? ResourceStrings.LookupString(6139) : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }

    internal IfcStyledItem()
    {
    }

    internal IfcStyledItem(IfcStyledItem styledItem) : base(styledItem)
    {
      item = styledItem.item;
      styles.AddRange(styledItem.styles);
    }

    internal IfcStyledItem(STPModelData model, List<IfcStyleAssignmentSelect> styleList, string styleName, List<int> ids) : base(model, ids)
    {
      // Goes through the Name setter, so an empty or null styleName becomes the unset marker.
      Name = styleName;
      AssignStyles(styleList, ids);
    }

    private IfcStyledItem(STPModelData model, IfcRepresentationItem representationItem, string styleName, List<int> ids) : base(model, ids)
    {
      if (representationItem != null)
      {
        item = representationItem.StepId;
        // Sets the back-link on the item at once; parsed objects get it later from LinkStyles.
        representationItem.Style = this;
      }
      // The setter removes LookupString(6137) again before encoding, so that string cannot end up
      // inside the stored name.
      Name = styleName.Replace(ResourceStrings.LookupString(6137), "");
    }

    public IfcStyledItem(IfcRepresentationItem ri, IfcStyleAssignmentSelect style, string name) : this(ri, style, name, new List<int>())
    {
    }

    public IfcStyledItem(IfcRepresentationItem ri, List<IfcStyleAssignmentSelect> styles, string name) : this(ri, styles, name, new List<int>())
    {
    }

    /// <summary>
    /// The model comes from style.Model, so style must not be null.
    /// </summary>
    internal IfcStyledItem(IfcRepresentationItem representationItem, IfcStyleAssignmentSelect style, string styleName, List<int> ids) : this(style.Model, representationItem, styleName, ids)
    {
      AssignStyles(new List<IfcStyleAssignmentSelect>() { style }, ids);
    }

    /// <summary>
    /// The model comes from the representation item when there is one, otherwise from the first
    /// style, so with a null item styleList needs at least one entry.
    /// </summary>
    internal IfcStyledItem(IfcRepresentationItem representationItem, List<IfcStyleAssignmentSelect> styleList, string styleName, List<int> ids) : this(representationItem != null ? representationItem.mModel : styleList[0].Model, representationItem, styleName, ids)
    {
      AssignStyles(styleList, ids);
    }

    /// <summary>
    /// When mModel.ExportFlag is 0, assignments are kept as they are, and bare presentation styles are
    /// bundled into one new PresentationStyleAssignment added last. Example: [styleA, assignmentB,
    /// styleC] gives [B, new(A, C)].
    /// </summary>
    internal void AssignStyles(List<IfcStyleAssignmentSelect> styleList, List<int> ids)
    {
      // Any other ExportFlag stores every entry's Index unchanged, with no bundling, and replaces
      // any styles already held.
      if (mModel.ExportFlag == 0)
      {
        List<IfcPresentationStyle> presentationStyles = new List<IfcPresentationStyle>();
        for (int i = 0; i < styleList.Count; i++)
        {
          PresentationStyleAssignment assignment = styleList[i] as PresentationStyleAssignment;
          if (assignment != null)
          {
            styles.Add(assignment.Index);
          }
          else
          {
            // Entries that are neither an assignment nor a presentation style are dropped in this
            // branch.
            IfcPresentationStyle presentationStyle = styleList[i] as IfcPresentationStyle;
            if (presentationStyle != null)
              presentationStyles.Add(presentationStyle);
          }
        }
        // With no bare styles, no new assignment entity is created.
        if (presentationStyles.Count > 0)
          styles.Add(new PresentationStyleAssignment(mModel, presentationStyles, ids).StepId);
      }
      else
      {
        styles = styleList.ConvertAll(x => x.Index);
      }
    }

    internal static IfcStyledItem Parse(string strDef)
    {
      IfcStyledItem ia = new IfcStyledItem();
      int index = 0;
      ReadAttributes(ia, UtilityIFC.Options.Split(strDef), ref index);
      return ia;
    }

    internal static void ReadAttributes(IfcStyledItem styledItem, List<string> fields, ref int index)
    {
      // Base fields come first, so index points past them before item, styles and name are read.
      IfcRepresentationItem.parseFields(styledItem, fields, ref index);

      styledItem.item = UtilityIFC.Options.ParseRefValue(fields[index++]);

      styledItem.styles = UtilityIFC.Options.ParseRefs(fields[index++]);

      // The name stays encoded, as the Name getter expects, and LookupString(6137), which STPData
      // appends after the name, is removed.
      styledItem.name = fields[index++].Replace(ResourceStrings.LookupString(6137), "");
    }

    /// <summary>
    /// Call this after parsing, once every referenced entity is in mModel.Entities. A second call
    /// adds this item to the same style lists again.
    /// </summary>
    internal void LinkStyles()
    {
      IfcRepresentationItem representationItem = Item;
      if (representationItem != null)
        representationItem.Style = this;

      List<IfcStyleAssignmentSelect> styleList = Styles;
      for (int i = 0; i < styleList.Count; i++)
      {
        IfcPresentationStyle presentationStyle = styleList[i] as IfcPresentationStyle;
        if (presentationStyle != null)
        {
          // Registers this item on the style, so the style can reach the items that use it.
          presentationStyle.styledItemList.Add(this);
        }
        else
        {
          PresentationStyleAssignment assignment = styleList[i] as PresentationStyleAssignment;
          if (assignment != null)
            assignment.StyledItemList.Add(this);
        }
      }
    }

    /// <summary>
    /// Writes nothing while mModel.SuppressOutput is set. Field order matches ReadAttributes.
    /// </summary>
    internal override string STPData()
    {
      if (mModel.SuppressOutput)
        return "";

      string result = base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(item);
      // Example: styles [12, 15] writes LookupString(2240), FormatRefValue(12), LookupString(5752)
      // and FormatRefValue(15). An empty list writes only LookupString(2240).
      if (styles.Count > 0)
      {
        result = result + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(styles[0]);
        for (int i = 1; i < styles.Count; i++)
        {
          result = result + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(styles[i]);
        }
      }
      else
      {
        result += ResourceStrings.LookupString(2240);
      }

      // An unset name writes LookupString(3504). Any other name writes LookupString(3468), the
      // stored encoded name and LookupString(6137).
      return result + (name == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(3504) : ResourceStrings.LookupString(3468) + name + ResourceStrings.LookupString(6137));
    }

    public override bool Destruct(bool children)
    {
      IfcRepresentationItem representationItem = mModel.Entities[item] as IfcRepresentationItem;
      if (representationItem != null)
        representationItem.Style = null;
      return base.Destruct(children);
    }

    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
    {
      // An index of 0 or below means no item and yields an empty list, not null.
      if (item > 0)
      {
        IfcRepresentationItem representationItem = mModel.Entities[item] as IfcRepresentationItem;
        if (representationItem != null)
          return representationItem.AddRhino(product, scale, tr, atts, forcedLayer, ref errorCount);
      }
      return new List<Guid>();
    }

    internal override List<Guid> AddRhino(IfcProduct product, double scale, Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
    {
      if (item > 0)
      {
        IfcRepresentationItem representationItem = mModel.Entities[item] as IfcRepresentationItem;
        if (representationItem != null)
          return representationItem.AddRhino(product, scale, tr, atts, voids, forcedLayer, ref errorCount);
      }
      return new List<Guid>();
    }

    public override void SetAtts(ObjectAttributes atts)
    {
      foreach (IfcStyleAssignmentSelect style in Styles)
      {
        // Every style writes into the same atts, in list order.
        style.setAtts(atts);
      }
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // Always passes true for expand, whatever the caller asks.
      base.RequestRootNode(node, true);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      // The item and each style are added beneath node as root nodes with expand set to false.
      if (item > 0)
        mModel.Entities[item].RequestRootNode(node, false);
      foreach (int style in styles)
      {
        mModel.Entities[style].RequestRootNode(node, false);
      }
    }

    internal static string StyledItemKeyword = ResourceStrings.LookupString(3508);
  }
}
