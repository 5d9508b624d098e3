/*
 * Defines entity classes that read and write STEP-style text records for a model held in
 * STPModelData. Each class pairs a static Parse with an STPData override. Parse splits a
 * definition string with UtilityIFC.Options.Split and passes one shared position counter through
 * field readers that run from base class to subclass; STPData appends the class's own fields after
 * base.STPData(). The model's ExportFlag changes the record shape: when it is 0, some types drop a
 * trailing field, write nothing or refuse construction. The furniture type and geometric context
 * readers consult UtilityIFC.ModelData, while writers and constructors consult the entity's own
 * mModel. Type classes build placed elements from their first representation map, and sub-contexts
 * join a parent context only through RegisterWithParent.
 */
using Rhino.Geometry;
using Rhino.Geometry.Collections;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;

/// <summary>
/// A furnishing element that adds one furniture kind field to the furnishing element record. That
/// field is written only when mModel.ExportFlag is not 0.
/// </summary>
class FurnitureElement : IfcFurnishingElement
{
  internal FurnitureElement() : base() { }
  /// <summary>
  /// The copy constructor lets the base copy its fields, then copies only the furniture kind.
  /// </summary>
  internal FurnitureElement(FurnitureElement p) : base((IfcFurnishingElement)p) { FurnitureTypeValue = p.FurnitureTypeValue; }
  /// <summary>
  /// The furniture type is passed on as a furnishing element type, so the base constructor links
  /// the element to it; IfcFurnitureType.genMappedItemElement uses this overload.
  /// </summary>
  internal FurnitureElement(IfcProduct host, IfcFurnitureType mType, IfcRepresentationItem geometryOverride, List<int> genData) : base(host, (IfcFurnishingElementType)mType, geometryOverride, genData) { }
  internal FurnitureElement(IfcProduct host, IfcRepresentationItem geometryOverride, List<int> genData) : base(host, geometryOverride, genData) { }

  internal IfcFurnitureTypeEnum FurnitureTypeValue = IfcFurnitureTypeEnum.NOTDEFINED;
  /// <summary>
  /// Keyword strings are looked up once, when the class is first used, and are shared by every
  /// instance.
  /// </summary>
  internal static string FurnitureKeyWord = ResourceStrings.LookupString(8627);
  /// <summary>
  /// When mModel.ExportFlag is 0, this element is written under the generic element keyword and the furniture
  /// type field is left off (see STPData).
  /// </summary>
  public override string KeyWord { get { return mModel.ExportFlag == 0 ? IfcFurnishingElement.ElementKeyWord : FurnitureKeyWord; } }
  /// <summary>
  /// Reads the base element fields first, which advances pos, then consumes exactly one more field.
  /// That field is consumed even when it lacks the 8080 prefix, so pos stays aligned; the kind then
  /// stays NOTDEFINED. If the stripped text is not an IfcFurnitureTypeEnum name, Enum.Parse throws.
  /// </summary>
  internal static void ParseFurnitureFields(FurnitureElement c, List<string> strUsage, ref int pos)
  {
    IfcFurnishingElement.ReadElementFields(c, strUsage, ref pos);
    string str = strUsage[pos++];
    if (str.StartsWith(ResourceStrings.LookupString(8080)))
      c.FurnitureTypeValue = (IfcFurnitureTypeEnum)Enum.Parse(typeof(IfcFurnitureTypeEnum), str.Replace(ResourceStrings.LookupString(8080), ""));
    return;
  }
  /// <summary>
  /// Each call builds a new element and starts reading at field 0 of the split definition.
  /// </summary>
  internal static FurnitureElement Parse(string strDef) { FurnitureElement modelRep = new FurnitureElement(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseFurnitureFields(modelRep, fieldData, ref pos); return modelRep; }
  /// <summary>
  /// The enum is concatenated by its member name, so FurnitureTypeValue NOTDEFINED is written as
  /// that name between the 5656 and 8080 strings.
  /// </summary>
  internal override string STPData() { return base.STPData() + (mModel.ExportFlag == 0 ? "" : ResourceStrings.LookupString(5656) + FurnitureTypeValue + ResourceStrings.LookupString(8080)); }
}

/// <summary>
/// A control entity with no fields of its own. Reading goes through IfcControl.ParseTagFields, and
/// writing is fully inherited.
/// </summary>
class GenericEntity : IfcControl
{
  internal GenericEntity() : base() { }
  internal GenericEntity(GenericEntity p) : base((IfcControl)p) { }
  internal static string GenericKeyWord = ResourceStrings.LookupString(8638);
  public override string KeyWord { get { return GenericKeyWord; } }
  internal static GenericEntity Parse(string strDef) { GenericEntity modelRep = new GenericEntity(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseGenericFields(modelRep, fieldData, ref pos); return modelRep; }
  /// <summary>
  /// The position counter is advanced only by the IfcControl tag reader.
  /// </summary>
  internal static void ParseGenericFields(GenericEntity e, List<string> strUsage, ref int pos) { IfcControl.ParseTagFields(e, strUsage, ref pos); }
}

/// <summary>
/// A furniture type record that carries an assembly place and, when ExportFlag is not 0, a
/// furniture kind.
/// </summary>
class IfcFurnitureType : IfcFurnishingElementType
{
  internal IfcFurnitureType() : base() { }
  /// <summary>
  /// The copy constructor copies both enum fields on top of what the furnishing element type base
  /// copies.
  /// </summary>
  internal IfcFurnitureType(IfcFurnitureType p) : base((IfcFurnishingElementType)p) { AssemblyPlace = p.AssemblyPlace; FurnitureKind = p.FurnitureKind; }
  internal IfcFurnitureType(STPModelData model, string name, IfcAssemblyPlaceEnum aPlace, IfcFurnitureTypeEnum fType, List<int> contextIds) : base(model, name, contextIds)
  {
    AssemblyPlace = aPlace; FurnitureKind = fType;
    // When mModel.ExportFlag is not 0 and no name was given, the type takes its name from the furniture
    // kind, unless that kind is NOTDEFINED.
    if (mModel.ExportFlag != 0 && string.IsNullOrEmpty(ElementTypeName) && fType != IfcFurnitureTypeEnum.NOTDEFINED)
      ElementTypeName = fType.ToString();
  }
  internal static string FurnitureTypeKeyWord = ResourceStrings.LookupString(8277);
  public override string KeyWord { get { return FurnitureTypeKeyWord; } }
  /// <summary>
  /// Both enum fields default to NOTDEFINED, and the parser leaves them there when a field is
  /// skipped or lacks the 8080 prefix.
  /// </summary>
  internal IfcAssemblyPlaceEnum AssemblyPlace = IfcAssemblyPlaceEnum.NOTDEFINED;
  internal IfcFurnitureTypeEnum FurnitureKind = IfcFurnitureTypeEnum.NOTDEFINED;
  internal static void ParseFurnitureTypeFields(IfcFurnitureType t, List<string> strUsage, ref int pos)
  {
    // The base type fields must be consumed first, because the assembly place is read from the
    // position they leave behind.
    IfcFurnishingElementType.ReadElementTypeFields(t, strUsage, ref pos);
    // The assembly place is always present. The furniture kind field exists only when
    // UtilityIFC.ModelData.ExportFlag is not 0; otherwise parsing stops here and FurnitureKind stays
    // NOTDEFINED.
    t.AssemblyPlace = (IfcAssemblyPlaceEnum)Enum.Parse(typeof(IfcAssemblyPlaceEnum), strUsage[pos++].Replace(ResourceStrings.LookupString(8080), ""));
    if (UtilityIFC.ModelData.ExportFlag == 0)
      return;
    // This field is consumed even when it lacks the 8080 prefix, and in that case FurnitureKind
    // stays NOTDEFINED.
    string str = strUsage[pos++];
    if (str.StartsWith(ResourceStrings.LookupString(8080)))
      t.FurnitureKind = (IfcFurnitureTypeEnum)Enum.Parse(typeof(IfcFurnitureTypeEnum), str.Replace(ResourceStrings.LookupString(8080), ""));
    return;
  }
  /// <summary>
  /// Parses a single definition string from field 0 onward. The result depends on the ExportFlag
  /// held in UtilityIFC.ModelData at the time of the call.
  /// </summary>
  internal static IfcFurnitureType Parse(string strDef) { IfcFurnitureType modelRep = new IfcFurnitureType(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseFurnitureTypeFields(modelRep, fieldData, ref pos); return modelRep; }
  /// <summary>
  /// When mModel.ExportFlag is 0, the assembly place closes the record; otherwise the furniture kind follows
  /// it.
  /// </summary>
  internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5656) + (AssemblyPlace) + (mModel.ExportFlag == 0 ? ResourceStrings.LookupString(8080) : ResourceStrings.LookupString(10662) + FurnitureKind + ResourceStrings.LookupString(8080)); }
  /// <summary>
  /// Wraps the first representation map in a mapped item whose transform comes from pln, then
  /// builds a FurnitureElement typed by this object. At least one representation map must exist.
  /// </summary>
  internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData) { return new FurnitureElement(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(mModel, pln, genData), genData), genData); }
}

/// <summary>
/// A gas terminal type whose kind field is mandatory. Unlike the furniture reader, it applies no
/// prefix check and no ExportFlag check.
/// </summary>
class IfcGasTerminalType : IfcFlowTerminalType
{
  internal IfcGasTerminalType() : base() { }
  internal IfcGasTerminalType(IfcGasTerminalType p) : base((IfcFlowTerminalType)p) { GasTerminalValue = p.GasTerminalValue; }
  internal IfcGasTerminalType(STPModelData model, string name, IfcGasTerminalTypeEnum gtType, List<int> contextIds) : base(model, name, contextIds) { GasTerminalValue = gtType; }

  internal IfcGasTerminalTypeEnum GasTerminalValue = IfcGasTerminalTypeEnum.NOTDEFINED;
  internal static string GasTerminalKeyWord = ResourceStrings.LookupString(8260);
  public override string KeyWord { get { return GasTerminalKeyWord; } }
  /// <summary>
  /// PredefinedType reads and writes the same storage as GasTerminalValue.
  /// </summary>
  internal IfcGasTerminalTypeEnum PredefinedType { get { return GasTerminalValue; } set { GasTerminalValue = value; } }
  /// <summary>
  /// After the distribution flow element type fields, the next field has the 8080 string removed
  /// and is parsed as an enum name. Any other text makes Enum.Parse throw.
  /// </summary>
  internal static void ParseGasTerminalFields(IfcGasTerminalType t, List<string> strUsage, ref int pos) { IfcDistributionFlowElementType.parseFields(t, strUsage, ref pos); t.GasTerminalValue = (IfcGasTerminalTypeEnum)Enum.Parse(typeof(IfcGasTerminalTypeEnum), strUsage[pos++].Replace(ResourceStrings.LookupString(8080), "")); }
  internal static IfcGasTerminalType Parse(string strDef) { IfcGasTerminalType modelRep = new IfcGasTerminalType(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseGasTerminalFields(modelRep, fieldData, ref pos); return modelRep; }
  internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5656) + (GasTerminalValue) + ResourceStrings.LookupString(8080); }
  /// <summary>
  /// Creates an IfcFlowTerminal from the first representation map placed by pln, passing null as
  /// its fourth argument.
  /// </summary>
  internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData) { return new IfcFlowTerminal(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(mModel, pln, genData), genData), null, genData); }
}

/// <summary>
/// A material reference that appends three real values to its base record.
/// </summary>
class MaterialColour : MaterialReferenceBase
{
  internal MaterialColour() : base() { }
  /// <summary>
  /// The copy constructor copies the three components, and the base copies the material reference
  /// part.
  /// </summary>
  internal MaterialColour(MaterialColour p) : base((MaterialReferenceBase)p) { Red = p.Red; Green = p.Green; Blue = p.Blue; }
  internal MaterialColour(IfcMaterial material, double fraction, double thickness, double widthVol, List<int> contexts) : base(material, contexts) { Red = fraction; Green = thickness; Blue = widthVol; }
  internal static string ColourKeyWord = ResourceStrings.LookupString(8313);
  public override string KeyWord { get { return ColourKeyWord; } }
  internal double Red, Green, Blue;
  internal static MaterialColour Parse(string strDef) { MaterialColour modelRep = new MaterialColour(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseColourFields(modelRep, fieldData, ref pos); return modelRep; }
  /// <summary>
  /// Reads the base fields and then exactly three reals in the order Red, Green, Blue. STPData
  /// writes them in the same order, each after the 5752 separator, so a written record can be read
  /// back field for field.
  /// </summary>
  internal static void ParseColourFields(MaterialColour mlc, List<string> strUsage, ref int pos) { MaterialReferenceBase.ParseFields(mlc, strUsage, ref pos); mlc.Red = UtilityIFC.Options.ParseReal(strUsage[pos++]); mlc.Green = UtilityIFC.Options.ParseReal(strUsage[pos++]); mlc.Blue = UtilityIFC.Options.ParseReal(strUsage[pos++]); }
  internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Red) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Green) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Blue); }
}

namespace DALSALIO.IFC
{
  /// <summary>
  /// A geographic element with one optional kind field. Its record exists only when
  /// mModel.ExportFlag is not 0.
  /// </summary>
  public class IfcGeographicElement : IfcElement
  {
    internal IfcGeographicElement() : base() { }
    internal IfcGeographicElement(IfcGeographicElement p) : base((IfcElement)p) { GeographicKind = p.GeographicKind; }
    /// <summary>
    /// The untyped constructor passes a null element type, so the element has no type link.
    /// </summary>
    internal IfcGeographicElement(IfcProduct host, IfcRepresentationItem geometryOverride, List<int> genData) : base(host, (IfcElementType)null, geometryOverride, genData) { }
    /// <summary>
    /// This typed constructor refuses to build when mModel.ExportFlag is 0. The untyped one above does not
    /// check.
    /// </summary>
    internal IfcGeographicElement(IfcProduct host, IfcGeographicElementType mType, IfcRepresentationItem geometryOverride, List<int> genData) : base(host, (IfcElementType)mType, (IfcObjectPlacement)null, geometryOverride, genData) { if (mModel.ExportFlag == 0) throw new Exception(GeographicElementKeyWord + ResourceStrings.LookupString(12901)); }

    internal static string GeographicElementKeyWord = ResourceStrings.LookupString(8212);
    public override string KeyWord { get { return GeographicElementKeyWord; } }
    /// <summary>
    /// Stays NOTDEFINED unless a parsed field carries the 8080 prefix.
    /// </summary>
    internal IfcGeographicElementTypeEnum GeographicKind = IfcGeographicElementTypeEnum.NOTDEFINED;
    internal static IfcGeographicElement Parse(string strDef) { IfcGeographicElement modelRep = new IfcGeographicElement(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseGeographicFields(modelRep, fieldData, ref pos); return modelRep; }
    internal static void ParseGeographicFields(IfcGeographicElement mlc, List<string> strUsage, ref int pos)
    {
      // Base element fields are read first. The next field is consumed even when it is not a kind,
      // which keeps later positions aligned.
      IfcElement.parseFields(mlc, strUsage, ref pos);
      string str = strUsage[pos++];
      if (str.StartsWith(ResourceStrings.LookupString(8080)))
        mlc.GeographicKind = (IfcGeographicElementTypeEnum)Enum.Parse(typeof(IfcGeographicElementTypeEnum), str.Replace(ResourceStrings.LookupString(8080), ""));
      return;
    }
    /// <summary>
    /// When mModel.ExportFlag is 0, nothing is written for this entity.
    /// </summary>
    internal override string STPData() { return mModel.ExportFlag == 0 ? "" : base.STPData() + ResourceStrings.LookupString(5656) + GeographicKind + ResourceStrings.LookupString(8080); }
  }
}

/// <summary>
/// A geographic element type whose construction and output both depend on mModel.ExportFlag being
/// non-zero.
/// </summary>
class IfcGeographicElementType : IfcElementType
{
  internal IfcGeographicElementType() : base() { }
  /// <summary>
  /// The copy constructor performs no ExportFlag check, unlike the model constructor.
  /// </summary>
  internal IfcGeographicElementType(IfcGeographicElementType p) : base((IfcElementType)p) { GeographicElementKind = p.GeographicElementKind; }
  /// <summary>
  /// Construction throws when model.ExportFlag is 0, after the kind has been assigned.
  /// </summary>
  internal IfcGeographicElementType(STPModelData model, string name, IfcGeographicElementTypeEnum gType, List<int> contextIds) : base(model, name, contextIds) { GeographicElementKind = gType; if (model.ExportFlag == 0) throw new Exception(GeographicElementTypeKeyWord + ResourceStrings.LookupString(12901)); }

  internal static string GeographicElementTypeKeyWord = ResourceStrings.LookupString(8203);
  public override string KeyWord { get { return GeographicElementTypeKeyWord; } }
  internal IfcGeographicElementTypeEnum GeographicElementKind = IfcGeographicElementTypeEnum.NOTDEFINED;
  internal static IfcGeographicElementType Parse(string strDef) { IfcGeographicElementType modelRep = new IfcGeographicElementType(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseGeographicTypeFields(modelRep, fieldData, ref pos); return modelRep; }
  /// <summary>
  /// Reads the element type fields, then consumes one field and sets the kind only if that field
  /// starts with the 8080 string. Parsing itself does not check ExportFlag.
  /// </summary>
  internal static void ParseGeographicTypeFields(IfcGeographicElementType t, List<string> strUsage, ref int pos) { IfcElementType.parseFields(t, strUsage, ref pos); string str = strUsage[pos++]; if (str.StartsWith(ResourceStrings.LookupString(8080))) t.GeographicElementKind = (IfcGeographicElementTypeEnum)Enum.Parse(typeof(IfcGeographicElementTypeEnum), str.Replace(ResourceStrings.LookupString(8080), "")); return; }
  /// <summary>
  /// Writes nothing when mModel.ExportFlag is 0, mirroring the constructor check.
  /// </summary>
  internal override string STPData() { return mModel.ExportFlag == 0 ? "" : base.STPData() + ResourceStrings.LookupString(5656) + GeographicElementKind + ResourceStrings.LookupString(8080); }
  /// <summary>
  /// This uses the first representation map; the element constructor throws if mModel.ExportFlag is 0.
  /// </summary>
  internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData) { return new IfcGeographicElement(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(mModel, pln, genData), genData), genData); }
}

namespace DALSALIO.IFC
{
  /// <summary>
  /// Base for representation contexts, holding an identifier, a context type, the representations
  /// that use the context and an active flag.
  /// </summary>
  public abstract class IfcRepresentationContext : STPEntity
  {
    /// <summary>
    /// Both strings default to the 6139 value. STPData compares against that value to decide
    /// whether to write a fixed token or the wrapped text.
    /// </summary>
    internal string Identifier = ResourceStrings.LookupString(6139), ContextType = ResourceStrings.LookupString(6139);
    private List<IfcRepresentation> mRepresentations = new List<IfcRepresentation>();
    protected bool mActive = true;
    protected IfcRepresentationContext() : base() { }
    /// <summary>
    /// The copy constructor copies only the two strings, so the representation list is empty and
    /// the active flag is true again.
    /// </summary>
    protected IfcRepresentationContext(IfcRepresentationContext p) : base() { Identifier = p.Identifier; ContextType = p.ContextType; }
    /// <summary>
    /// Null or empty arguments keep the defaults. Otherwise every occurrence of the 6137 string is
    /// removed before storing.
    /// </summary>
    protected IfcRepresentationContext(STPModelData m, string id, string type, List<int> genData) : base(m, genData) { if (!string.IsNullOrEmpty(id)) Identifier = id.Replace(ResourceStrings.LookupString(6137), ""); if (!string.IsNullOrEmpty(type)) ContextType = type.Replace(ResourceStrings.LookupString(6137), ""); }
    internal List<IfcRepresentation> Representations { get { return mRepresentations; } }
    internal bool Active { get { return mActive; } set { mActive = value; } }
    /// <summary>
    /// Returns false whenever the identifier matches one of three lookup strings or the context
    /// type matches a fourth, all compared ignoring case. Only in other cases does the Active flag
    /// decide, so setting Active to true cannot re-enable those contexts.
    /// </summary>
    internal bool IsActiveContext()
    {
      if (string.Compare(Identifier, ResourceStrings.LookupString(7388), true) == 0 || string.Compare(Identifier, ResourceStrings.LookupString(8226), true) == 0 || string.Compare(Identifier, ResourceStrings.LookupString(8230), true) == 0 || string.Compare(ContextType, ResourceStrings.LookupString(4912), true) == 0)
        return false;
      return mActive;
    }
    /// <summary>
    /// Consumes exactly two fields and removes the 6137 string from both. An empty field becomes an
    /// empty string, not the default.
    /// </summary>
    internal static void ParseContextFields(IfcRepresentationContext rc, List<string> strUsage, ref int pos)
    {
      rc.Identifier = strUsage[pos++].Replace(ResourceStrings.LookupString(6137), ""); rc.ContextType = strUsage[pos++].Replace(ResourceStrings.LookupString(6137), "");
    }
    /// <summary>
    /// A default identifier is written as the 6073 token; any other is wrapped in 6027 and 6068. A
    /// default context type is written as itself; any other is wrapped in 6137 on both sides. The
    /// constructor and parser remove 6137, so a value read back does not carry that wrapping twice.
    /// </summary>
    internal override string STPData() { return base.STPData() + (Identifier == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + Identifier + ResourceStrings.LookupString(6068)) + (ContextType == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(6139) : ResourceStrings.LookupString(6137) + ContextType + ResourceStrings.LookupString(6137)); }
    /// <summary>
    /// When children is true, each listed representation is destructed with its own children before
    /// the base destruct runs.
    /// </summary>
    public override bool Destruct(bool children) { if (children) { List<IfcRepresentation> trs = Representations; for (int i = 0; i < trs.Count; i++) trs[i].Destruct(true); } return base.Destruct(children); }
  }
}

namespace DALSALIO.IFC
{
/// <summary>
/// A geometric context that adds coordinate dimension, precision, the model's shared world
/// coordinate system and a true north direction. Sub-contexts may be attached to it.
/// </summary>
class IfcGeometricRepresentationContext : DALSALIO.IFC.IfcRepresentationContext, IReferenceHolder, DALSALIO.IFC.IfcInterface
{
  internal IfcGeometricRepresentationContext() : base() { }
  public DualReferenceEntity Reference { get; set; }
  internal IfcGeometricRepresentationContext(IfcGeometricRepresentationContext p) : base((DALSALIO.IFC.IfcRepresentationContext)p) { CoordinateDimension = p.CoordinateDimension; Precision = p.Precision; ReferenceDirectionId = p.ReferenceDirectionId; }
  /// <summary>
  /// Used by sub-contexts. It passes an empty context type and leaves CoordinateDimension at 0 and
  /// Precision at its field default.
  /// </summary>
  protected IfcGeometricRepresentationContext(DALSALIO.IFC.STPModelData model, string name, List<int> genData) : base(model, name, "", genData) { }
  internal IfcGeometricRepresentationContext(DALSALIO.IFC.STPModelData model, string name, string type, int cDim, double precision, List<int> genData) : base(model, name, type, genData)
  {
    CoordinateDimension = cDim;
    // Precision is raised to at least 1e-8, so 0 or a negative value becomes 1e-8. A context built
    // this way therefore never writes the zero-precision token.
    Precision = Math.Max(1e-8, precision);
  }
  internal IfcGeometricRepresentationContext(DALSALIO.IFC.STPModelData model, string name, string type, int cDim, Plane worldCoordSystem, Vector2d trueNorth, double precision, List<int> genData) : this(model, name, type, cDim, precision, genData)
  {
    // The world coordinate system is written into the shared placement mModel.WorldCoordinateSystem only when the plane
    // is valid and differs from the world axes. That means the origin lies beyond the model
    // tolerance, or an axis is not parallel in the same direction. RhinoCommon's IsParallelTo
    // returns 1 only for same-direction parallels, so a flipped axis also counts as different.
    if (worldCoordSystem.IsValid && (worldCoordSystem.Origin.DistanceTo(Point3d.Origin) > mModel.Tolerance || worldCoordSystem.XAxis.IsParallelTo(Vector3d.XAxis) != 1 || worldCoordSystem.YAxis.IsParallelTo(Vector3d.YAxis) != 1))
    {
      // The model's shared placement object is changed in place, so every record that writes
      // mModel.WorldCoordinateSystem shows the new location and axes.
      DALSALIO.IFC.IfcAxis2Placement3D ifcCoordSys = mModel.WorldCoordinateSystem;
      ifcCoordSys.Location = new DALSALIO.IFC.IfcCartesianPoint(model, worldCoordSystem.Origin, genData);
      ifcCoordSys.Axis = new DALSALIO.IFC.IfcDirection(model, worldCoordSystem.ZAxis, genData);
      ifcCoordSys.RefDirection = new DALSALIO.IFC.IfcDirection(model, worldCoordSystem.XAxis, genData);
    }
    DALSALIO.IFC.IfcAxis2Placement3D worldPlacement = mModel.WorldCoordinateSystem;
    // A zero-length true north is replaced by (0, 1). For example, trueNorth (0, 0) becomes a
    // direction entity for (0, 1). Only the new entity's StepId is kept.
    ReferenceDirectionId = new DALSALIO.IFC.IfcDirection(model, (trueNorth.Length > 0 ? trueNorth : new Vector2d(0, 1)), genData).StepId;
  }

  internal static string GeometricContextKeyWord = ResourceStrings.LookupString(8384);
  public override string KeyWord { get { return GeometricContextKeyWord; } }
  /// <summary>
  /// Zero means not set, and STPData writes the 8410 token for it.
  /// </summary>
  internal int CoordinateDimension;
  internal double Precision = 0.00000001;
  internal int ReferenceDirectionId; // TrueNorth
  internal static void ParseGeometricContextFields(IfcGeometricRepresentationContext t, List<string> strUsage, ref int pos)
  {
    DALSALIO.IFC.IfcRepresentationContext.ParseContextFields(t, strUsage, ref pos);
    // The dimension is read with the reference-value parser, which yields an integer.
    t.CoordinateDimension = UtilityIFC.Options.ParseRefValue(strUsage[pos++]);
    t.Precision = UtilityIFC.Options.ParseReal(strUsage[pos++]);
    // The third field is the world coordinate system id. It is pushed into
    // UtilityIFC.ModelData.WorldCoordinateSystemId only when positive, so a missing or zero reference leaves the
    // model's value unchanged.
    int id = UtilityIFC.Options.ParseRefValue(strUsage[pos++]);
    if (id > 0) UtilityIFC.ModelData.WorldCoordinateSystemId = id;
    t.ReferenceDirectionId = UtilityIFC.Options.ParseRefValue(strUsage[pos++]);
  }
  internal override string STPData()
  {
    // A sub-context writes only the base context strings followed by 8403, and its own STPData
    // appends the sub-context fields after that.
    if (this is IfcGeometricRepresentationSubContext)
      return base.STPData() + ResourceStrings.LookupString(8403);
    // The world coordinate system is written from mModel.WorldCoordinateSystem.StepId, not from a stored field. A zero
    // dimension, zero precision or zero ReferenceDirectionId is written as the omitted-value
    // token.
    return base.STPData() + ResourceStrings.LookupString(5752) + (CoordinateDimension == 0 ? ResourceStrings.LookupString(8410) : CoordinateDimension.ToString()) + ResourceStrings.LookupString(5752) + (Precision == 0 ? ResourceStrings.LookupString(8410) : UtilityIFC.Options.FormatReal(Precision)) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(mModel.WorldCoordinateSystem.StepId) + ResourceStrings.LookupString(5752) +
      (ReferenceDirectionId == 0 ? ResourceStrings.LookupString(8410) : UtilityIFC.Options.FormatRefValue(ReferenceDirectionId));
  }
  /// <summary>
  /// As with the other types, parsing starts at field 0. It may change
  /// UtilityIFC.ModelData.WorldCoordinateSystemId as a side effect.
  /// </summary>
  internal static IfcGeometricRepresentationContext Parse(string strDef) { IfcGeometricRepresentationContext modelRep = new IfcGeometricRepresentationContext(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseGeometricContextFields(modelRep, fieldData, ref pos); return modelRep; }
  internal List<IfcGeometricRepresentationSubContext> SubContexts { get { return mSubContexts; } }
  public DualReferenceEntity ParentContext { get { return mParent; } set { mParent = value; } }
  private DualReferenceEntity mParent = null;
  /// <summary>
  /// Joins identifier and context type with the 8412 string, so even default values give a
  /// non-empty key.
  /// </summary>
  public string ContextIdentifier { get { return Identifier + ResourceStrings.LookupString(8412) + ContextType; } }
  internal void NotifyChanged(bool value)
  {
  }
  /// <summary>
  /// The expand argument is ignored, and the base node is always requested expanded.
  /// </summary>
  public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand) { base.RequestRootNode(node, true); }
  /// <summary>
  /// Base nodes are added first, then a node for each referenced entity that exists.
  /// </summary>
  public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
  {
    base.RequestNodes(treeView, node);
    // Node lookups index mModel.Entities by entity number, so the world placement, true north and parent
    // entries must exist there. Zero or null references are skipped.
    mModel.Entities[mModel.WorldCoordinateSystem.StepId].RequestRootNode(node, false);
    if (ReferenceDirectionId > 0)
      mModel.Entities[ReferenceDirectionId].RequestRootNode(node, false);
    if (mParent != null)
      mModel.Entities[mParent.Index].RequestRootNode(node, false);
  }
  /// <summary>
  /// A linear search, ignoring case, that returns the first matching sub-context or null. Only
  /// sub-contexts added through RegisterWithParent are in the list.
  /// </summary>
  public IfcGeometricRepresentationSubContext FindSubContext(string identifier) { foreach (IfcGeometricRepresentationSubContext elem in mSubContexts) if (string.Compare(identifier, elem.Identifier, true) == 0) return elem; return null; }
  private List<IfcGeometricRepresentationSubContext> mSubContexts = new List<IfcGeometricRepresentationSubContext>();
  internal override void repair() { }
}
}

partial class IfcGeometricRepresentationSubContext : IfcGeometricRepresentationContext
{
  /// <summary>
  /// A sub-context that inherits the geometric context record shape and adds parent, scale,
  /// projection and label fields.
  /// </summary>
  internal IfcGeometricRepresentationSubContext() : base() { }
  /// <summary>
  /// The copy constructor copies the sub-context fields on top of the geometric context copy,
  /// including the parent id, but does not register the copy with the parent.
  /// </summary>
  internal IfcGeometricRepresentationSubContext(IfcGeometricRepresentationSubContext p) : base((IfcGeometricRepresentationContext)p) { ParentId = p.ParentId; ScaleFactor = p.ScaleFactor; mProjection = p.mProjection; ProjectionLabel = p.ProjectionLabel; }
  /// <summary>
  /// The protected base constructor sets the name with an empty type. The type is then replaced by
  /// the parent's context type, and ParentId records the parent's StepId. The new object is not
  /// added to the parent's list until RegisterWithParent is called.
  /// </summary>
  internal IfcGeometricRepresentationSubContext(string name, IfcGeometricRepresentationContext context, double scaleFac, IfcGeometricProjectionEnum representationType, string bimType, List<int> genData) : base(context.mModel, name, genData)
  {
    ParentId = context.StepId;
    ContextType = context.ContextType; ScaleFactor = scaleFac; mProjection = representationType;
    // An empty bimType keeps the 6139 default label. Otherwise 6137 is removed from bimType and
    // the result is wrapped in 6137 on both sides.
    if (bimType != "") ProjectionLabel = ResourceStrings.LookupString(6137) + bimType.Replace(ResourceStrings.LookupString(6137), "") + ResourceStrings.LookupString(6137);
  }
  internal static string GeometricSubContextKeyWord = ResourceStrings.LookupString(8418);
  public override string KeyWord { get { return GeometricSubContextKeyWord; } }
  internal IfcGeometricProjectionEnum Projection { get { return mProjection; } set { mProjection = value; } }
  internal int ParentId;
  internal double ScaleFactor;
  private IfcGeometricProjectionEnum mProjection;
  internal string ProjectionLabel = ResourceStrings.LookupString(6139);
  /// <summary>
  /// After the full geometric context fields (which may set the model's world coordinate system
  /// id), reads four more in order: parent reference, scale, projection enum with 8080 removed, and
  /// the raw label. The label is stored unchanged, including any wrapping.
  /// </summary>
  internal static void ParseSubContextFields(IfcGeometricRepresentationSubContext v, List<string> strUsage, ref int pos) { IfcGeometricRepresentationContext.ParseGeometricContextFields(v, strUsage, ref pos); v.ParentId = UtilityIFC.Options.ParseRefValue(strUsage[pos++]); v.ScaleFactor = UtilityIFC.Options.ParseReal(strUsage[pos++]); v.mProjection = (IfcGeometricProjectionEnum)Enum.Parse(typeof(IfcGeometricProjectionEnum), strUsage[pos++].Replace(ResourceStrings.LookupString(8080), "")); v.ProjectionLabel = strUsage[pos++]; }
  internal static IfcGeometricRepresentationSubContext Parse(string strDef) { IfcGeometricRepresentationSubContext modelRep = new IfcGeometricRepresentationSubContext(); int pos = 0; List<string> fieldData = UtilityIFC.Options.Split(strDef); ParseSubContextFields(modelRep, fieldData, ref pos); return modelRep; }
  /// <summary>
  /// Registration silently does nothing if ParentId does not name a IfcGeometricRepresentationContext. Otherwise the
  /// active flag is copied from the parent, and calling this twice adds the sub-context twice.
  /// </summary>
  internal void RegisterWithParent() { IfcGeometricRepresentationContext c = mModel.Entities[ParentId] as IfcGeometricRepresentationContext; if (c != null) { Active = c.Active; c.SubContexts.Add(this); } }
  /// <summary>
  /// The base call goes through IfcGeometricRepresentationContext.STPData, which writes the
  /// shortened sub-context form. The parent reference, scale, projection name and label are then
  /// appended in the same order the parser reads them.
  /// </summary>
  internal override string STPData() { return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ParentId) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(ScaleFactor) + ResourceStrings.LookupString(5656) + mProjection + ResourceStrings.LookupString(2932) + ProjectionLabel; }
}
