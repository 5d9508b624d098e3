/*
 * Entity classes for IFC relationships, a spatial zone type and structural load groups and cases,
 * each read from and written back to STEP field text. Relations hold integer positions in the
 * model's Entities list and resolve them with an as cast, which gives null when the entity there
 * has another type. Parse splits the record and calls parseFields, which fills the base fields
 * first and then the class's own fields, all advancing one shared ipos. STPData appends each
 * class's own fields after the base text in the same order. The link methods add each relation to
 * the lists kept by the entities it names, and a Contains check stops it being added twice. Two
 * methods also check ExportFlag: the load case's KeyWord and its STPData, which write IFC2x3
 * output in the plain load group form.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcRelAssignsToProduct: RelatingProduct. The product lists it in ReferencedBy.
  /// </summary>
  public partial class IfcRelAssignsToProduct : IfcRelAssigns
  {
    internal static string AssignsToProductKeyWord = "IFCRELASSIGNSTOPRODUCT";
    public override string KeyWord { get { return AssignsToProductKeyWord; } }

    /// <summary>
    /// Position of the product in the model's Entities list; RelatingProduct resolves it on every
    /// call and gives null when the entity there is not an IfcProductSelect.
    /// </summary>
    internal int RelatingProductIndex;
    internal IfcProductSelect RelatingProduct { get { return mModel.Entities[RelatingProductIndex] as IfcProductSelect; } }

    internal IfcRelAssignsToProduct() { }
    internal IfcRelAssignsToProduct(IfcRelAssignsToProduct r) : base(r) { RelatingProductIndex = r.RelatingProductIndex; }
    /// <summary>
    /// Besides storing the index, the relation adds itself to the product's ReferencedBy at once,
    /// so a new relation can be reached from the product before any RegisterReferences pass.
    /// </summary>
    internal IfcRelAssignsToProduct(List<IfcObjectDefinition> related, IfcProductSelect product, List<int> genData) : base(related, genData)
    {
      RelatingProductIndex = product.Index;
      product.ReferencedBy.Add(this);
    }

    internal static IfcRelAssignsToProduct Parse(string strDef)
    {
      IfcRelAssignsToProduct r = new IfcRelAssignsToProduct();
      int ipos = 0;
      // The chained parseFields calls read fields left to right through the shared ipos, so each
      // level takes its own attributes in schema order.
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelAssignsToProduct r, List<string> arrFields, ref int ipos)
    {
      IfcRelAssigns.parseFields(r, arrFields, ref ipos);
      // The product reference is the first field after those the base parseFields has read.
      r.RelatingProductIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      // With no related objects the relation writes an empty string in place of its field text.
      if (RelatedObjectIds.Count == 0)
        return "";
      // After the base text come an unset field and then the formatted product index, which is
      // last.
      return base.STPData() + ",$," + UtilityIFC.Options.FormatId(RelatingProductIndex);
    }
    internal override void RegisterReferences()
    {
      IfcProductSelect p = RelatingProduct;
      // The Contains check stops a second entry when the constructor has already added the
      // relation or when this method runs more than once.
      if (p != null && !p.ReferencedBy.Contains(this))
        p.ReferencedBy.Add(this);
      base.RegisterReferences();
    }
  }

  /// <summary>
  /// ENTITY IfcRelAssociatesDocument: RelatingDocument. The document lists it in Associates.
  /// </summary>
  public partial class IfcRelAssociatesDocument : IfcRelAssociates
  {
    internal static string DocumentKeyWord = "IFCRELASSOCIATESDOCUMENT";
    public override string KeyWord { get { return DocumentKeyWord; } }

    internal int RelatingDocumentIndex;
    internal IfcDocumentSelect RelatingDocument { get { return mModel.Entities[RelatingDocumentIndex] as IfcDocumentSelect; } }

    internal IfcRelAssociatesDocument() { }
    internal IfcRelAssociatesDocument(IfcRelAssociatesDocument r) : base(r) { RelatingDocumentIndex = r.RelatingDocumentIndex; }
    /// <summary>
    /// The model comes from the document, and the relation adds itself to the document's Associates
    /// at once.
    /// </summary>
    internal IfcRelAssociatesDocument(IfcDocumentSelect document, List<int> genData) : base(document.Model, genData)
    {
      RelatingDocumentIndex = document.Index;
      document.Associates.Add(this);
    }

    internal static IfcRelAssociatesDocument Parse(string strDef)
    {
      IfcRelAssociatesDocument r = new IfcRelAssociatesDocument();
      int ipos = 0;
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelAssociatesDocument r, List<string> arrFields, ref int ipos)
    {
      IfcRelAssociates.parseFields(r, arrFields, ref ipos);
      r.RelatingDocumentIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      string s = base.STPData();
      // An empty base result is passed through as empty, so the document reference is written only
      // when the base wrote something, and then as the last field.
      return s == "" ? "" : s + "," + UtilityIFC.Options.FormatId(RelatingDocumentIndex);
    }
    internal override void LinkToAssociates()
    {
      // Base links run first. The document back-reference is then added once, and it is skipped
      // when the index does not resolve to an IfcDocumentSelect.
      base.LinkToAssociates();
      IfcDocumentSelect d = RelatingDocument;
      if (d != null && !d.Associates.Contains(this))
        d.Associates.Add(this);
    }
  }

  /// <summary>
  /// ENTITY IfcRelProjectsElement: RelatingElement, RelatedFeatureElement.
  /// </summary>
  public partial class IfcRelProjectsElement : IfcRelDecomposes
  {
    internal static string ProjectsKeyWord = "IFCRELPROJECTSELEMENT";
    public override string KeyWord { get { return ProjectsKeyWord; } }

    internal int RelatingElementIndex;
    internal int RelatedFeatureIndex;

    internal IfcRelProjectsElement() { }
    internal IfcRelProjectsElement(IfcRelProjectsElement r) : base(r)
    {
      RelatingElementIndex = r.RelatingElementIndex;
      RelatedFeatureIndex = r.RelatedFeatureIndex;
    }

    internal static IfcRelProjectsElement Parse(string strDef)
    {
      IfcRelProjectsElement r = new IfcRelProjectsElement();
      int ipos = 0;
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelProjectsElement r, List<string> arrFields, ref int ipos)
    {
      IfcRelDecomposes.parseFields(r, arrFields, ref ipos);
      // Two references follow the base fields: the host element, then the feature.
      r.RelatingElementIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      r.RelatedFeatureIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingElementIndex) + "," + UtilityIFC.Options.FormatId(RelatedFeatureIndex);
    }
    internal override void LinkRelations()
    {
      // Only the feature side is linked. An IfcFeatureElementAddition at the feature index gets
      // this relation once in projectedBy, and any other entity type there is passed over.
      IfcFeatureElementAddition f = mModel.Entities[RelatedFeatureIndex] as IfcFeatureElementAddition;
      if (f != null && !f.projectedBy.Contains(this))
        f.projectedBy.Add(this);
    }
  }

  /// <summary>
  /// ENTITY IfcRelServicesBuildings: RelatingSystem, RelatedBuildings. Each building lists it.
  /// </summary>
  public partial class IfcRelServicesBuildings : IfcRelConnects
  {
    internal static string ServicesKeyWord = "IFCRELSERVICESBUILDINGS";
    public override string KeyWord { get { return ServicesKeyWord; } }

    internal int RelatingSystemIndex;
    /// <summary>
    /// Positions of the served buildings in the model's Entities list; the building constructor
    /// starts the list with one entry.
    /// </summary>
    internal List<int> RelatedBuildingIndices = new List<int>();

    internal IfcRelServicesBuildings() { }
    internal IfcRelServicesBuildings(IfcRelServicesBuildings r) : base(r)
    {
      RelatingSystemIndex = r.RelatingSystemIndex;
      RelatedBuildingIndices = new List<int>(r.RelatedBuildingIndices);
    }
    internal IfcRelServicesBuildings(IfcSystem system, IfcSpatialElement building, List<int> genData) : base(system.Model, genData)
    {
      RelatingSystemIndex = system.Index;
      RelatedBuildingIndices.Add(building.Index);
      building.servicesRelations.Add(this);
    }

    /// <summary>
    /// The serving system (an analysis model serves the buildings it loads).
    /// </summary>
    internal IfcSystem getLoadingModel()
    {
      // Null when the entity at the system index is not an IfcSystem.
      return mModel.Entities[RelatingSystemIndex] as IfcSystem;
    }

    /// <summary>
    /// The first building served, or null.
    /// </summary>
    internal IfcSpatialElement getRelatingElement()
    {
      // Only the first index is looked at, and an empty list gives null without reading Entities.
      return RelatedBuildingIndices.Count == 0 ? null : mModel.Entities[RelatedBuildingIndices[0]] as IfcSpatialElement;
    }

    internal static IfcRelServicesBuildings Parse(string strDef)
    {
      IfcRelServicesBuildings r = new IfcRelServicesBuildings();
      int ipos = 0;
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelServicesBuildings r, List<string> arrFields, ref int ipos)
    {
      IfcRelConnects.parseFields(r, arrFields, ref ipos);
      r.RelatingSystemIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      // The whole bracketed list is a single field, which is turned into indices.
      r.RelatedBuildingIndices = UtilityIFC.Options.ParseIdList(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      string s = "";
      // Joins the formatted indices with commas, so two buildings give (a,b), where a and b are
      // the formatted indices, and an empty list gives ().
      for (int i = 0; i < RelatedBuildingIndices.Count; i++)
        s += (i == 0 ? "" : ",") + UtilityIFC.Options.FormatId(RelatedBuildingIndices[i]);
      return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingSystemIndex) + ",(" + s + ")";
    }
    internal override void LinkToElements()
    {
      IfcSystem sys = mModel.Entities[RelatingSystemIndex] as IfcSystem;
      // The system holds a single ServicesRelation, so when several relations name the same
      // system, the one linked last is kept.
      if (sys != null)
        sys.ServicesRelation = this;
      foreach (int i in RelatedBuildingIndices)
      {
        IfcSpatialElement b = mModel.Entities[i] as IfcSpatialElement;
        // Each index that resolves to an IfcSpatialElement gets this relation once in
        // servicesRelations; other entity types are passed over.
        if (b != null && !b.servicesRelations.Contains(this))
          b.servicesRelations.Add(this);
      }
    }
    public override bool Destruct(bool children)
    {
      // The buildings' back-references are removed before control passes to the base Destruct.
      foreach (int i in RelatedBuildingIndices)
      {
        IfcSpatialElement b = mModel.Entities[i] as IfcSpatialElement;
        if (b != null)
          b.servicesRelations.Remove(this);
      }
      return base.Destruct(children);
    }
  }

  /// <summary>
  /// ENTITY IfcSpatialZoneType: PredefinedType, LongName.
  /// </summary>
  public partial class IfcSpatialZoneType : IfcSpatialElementType
  {
    internal static string SpatialZoneTypeKeyWord = "IFCSPATIALZONETYPE";
    public override string KeyWord { get { return SpatialZoneTypeKeyWord; } }
    internal IfcSpatialZoneTypeEnum PredefinedType = IfcSpatialZoneTypeEnum.NOTDEFINED;
    internal string LongName = "$";

    internal IfcSpatialZoneType() { }
    internal IfcSpatialZoneType(IfcSpatialZoneType t) : base(t)
    {
      PredefinedType = t.PredefinedType;
      LongName = t.LongName;
    }
    internal IfcSpatialZoneType(STPModelData m, string name, IfcSpatialZoneTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcSpatialZoneType Parse(string strDef)
    {
      IfcSpatialZoneType t = new IfcSpatialZoneType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcSpatialZoneType t, List<string> arrFields, ref int ipos)
    {
      IfcSpatialElementType.parseFields(t, arrFields, ref ipos);
      // The enumeration text loses its dots before Enum.Parse, for example .NOTDEFINED. becomes
      // NOTDEFINED, and Enum.Parse throws on a name the enum lacks.
      t.PredefinedType = (IfcSpatialZoneTypeEnum)Enum.Parse(typeof(IfcSpatialZoneTypeEnum), arrFields[ipos++].Replace(".", ""));
      // Quotes are stripped, so 'Zone A' is held as Zone A and an unset $ stays $, the value
      // STPData tests for.
      t.LongName = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData()
    {
      // Writes the predefined type between dots, then either ,$ or the long name in quotes, so
      // Zone A goes out as ,'Zone A'.
      return base.STPData() + ",." + PredefinedType.ToString() + "." + (LongName == "$" ? ",$" : ",'" + LongName + "'");
    }
  }

  /// <summary>
  /// ENTITY IfcStructuralLoadGroup: PredefinedType, ActionType, ActionSource, Coefficient,
  /// Purpose.
  /// </summary>
  public partial class IfcStructuralLoadGroup : IfcGroup
  {
    internal static string LoadGroupKeyWord = "IFCSTRUCTURALLOADGROUP";
    public override string KeyWord { get { return LoadGroupKeyWord; } }
    internal IfcLoadGroupTypeEnum PredefinedType = IfcLoadGroupTypeEnum.NOTDEFINED;
    internal IfcActionTypeEnum ActionType = IfcActionTypeEnum.NOTDEFINED;
    internal IfcActionSourceTypeEnum ActionSource = IfcActionSourceTypeEnum.NOTDEFINED;
    internal double Coefficient = 1.0;
    internal string Purpose = "$";

    internal IfcStructuralLoadGroup() { }
    internal IfcStructuralLoadGroup(IfcStructuralLoadGroup g) : base(g)
    {
      PredefinedType = g.PredefinedType;
      ActionType = g.ActionType;
      ActionSource = g.ActionSource;
      Coefficient = g.Coefficient;
      Purpose = g.Purpose;
    }
    internal IfcStructuralLoadGroup(STPModelData m, string name, IfcLoadGroupTypeEnum type, IfcActionTypeEnum action, IfcActionSourceTypeEnum source, double coefficient, List<int> genData)
      : base(m, name, genData)
    {
      PredefinedType = type;
      ActionType = action;
      ActionSource = source;
      Coefficient = coefficient;
    }

    internal new static IfcStructuralLoadGroup Parse(string strDef)
    {
      IfcStructuralLoadGroup g = new IfcStructuralLoadGroup();
      int ipos = 0;
      parseFields(g, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return g;
    }
    protected static void parseFields(IfcStructuralLoadGroup g, List<string> arrFields, ref int ipos)
    {
      IfcGroup.parseFields(g, arrFields, ref ipos);
      // Three enumeration fields follow in a row, each with its dots removed, for example
      // .LOAD_CASE. becomes LOAD_CASE.
      g.PredefinedType = (IfcLoadGroupTypeEnum)Enum.Parse(typeof(IfcLoadGroupTypeEnum), arrFields[ipos++].Replace(".", ""));
      g.ActionType = (IfcActionTypeEnum)Enum.Parse(typeof(IfcActionTypeEnum), arrFields[ipos++].Replace(".", ""));
      g.ActionSource = (IfcActionSourceTypeEnum)Enum.Parse(typeof(IfcActionSourceTypeEnum), arrFields[ipos++].Replace(".", ""));
      string s = arrFields[ipos++];
      // An unset coefficient is read as 1.0, so STPData writes it back as that number rather than
      // as $.
      g.Coefficient = s == "$" ? 1.0 : UtilityIFC.Options.ParseDouble(s);
      // Quotes are stripped here too, leaving an unset $ as $ for STPData to test.
      g.Purpose = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData()
    {
      return base.STPData() + ",." + PredefinedType.ToString() + ".,." + ActionType.ToString() + ".,." + ActionSource.ToString() + ".,"
        + UtilityIFC.Options.FormatDouble(Coefficient) + (Purpose == "$" ? ",$" : ",'" + Purpose + "'");
    }
  }

  /// <summary>
  /// ENTITY IfcStructuralLoadCase: SelfWeightCoefficients (IFC4, kept as written).
  /// </summary>
  public partial class IfcStructuralLoadCase : IfcStructuralLoadGroup
  {
    internal static string LoadCaseKeyWord = "IFCSTRUCTURALLOADCASE";
    /// <summary>
    /// Under an IFC2x3 export the load case uses the load group keyword, and STPData leaves out
    /// SelfWeightCoefficients to match.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag == Schema.IFC2x3 ? LoadGroupKeyWord : LoadCaseKeyWord; } }
    internal string SelfWeightCoefficients = "$";

    internal IfcStructuralLoadCase() { }
    internal IfcStructuralLoadCase(IfcStructuralLoadCase c) : base(c) { SelfWeightCoefficients = c.SelfWeightCoefficients; }
    internal IfcStructuralLoadCase(STPModelData m, string name, IfcActionTypeEnum action, IfcActionSourceTypeEnum source, double coefficient, List<int> genData)
      : base(m, name, IfcLoadGroupTypeEnum.LOAD_CASE, action, source, coefficient, genData) { }

    internal new static IfcStructuralLoadCase Parse(string strDef)
    {
      IfcStructuralLoadCase c = new IfcStructuralLoadCase();
      int ipos = 0;
      List<string> f = UtilityIFC.Options.SplitFields(strDef);
      parseFields(c, f, ref ipos);
      // SelfWeightCoefficients is read only when a field remains, so a record with only the load
      // group fields still parses and keeps $.
      if (ipos < f.Count)
        c.SelfWeightCoefficients = f[ipos++];
      return c;
    }
    internal override string STPData()
    {
      // For other schemas the stored text is appended exactly as it was read or set.
      return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : "," + SelfWeightCoefficients);
    }
  }
}
