/*
 * Declares one class per STEP keyword, each a thin wrapper that carries the keyword and hands
 * parsing to the generic ParseRaw of its base. The classes hold no fields, constructors with
 * arguments or logic of their own, so the keyword string is the only thing that tells them apart
 * when records are read and written. The one exception is IfcSystemFurnitureElementType, which
 * derives from IfcFurnishingElementType, reads the inherited type fields and then an optional
 * predefined type, and writes that type only outside the legacy schema. Some classes sit in
 * DALSALIO.IFC and others in the global namespace; the using directive lets the global ones see
 * the shared types.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

// Entities the reader names but nothing else uses: each keeps its fields as read (RawStepEntity)
// and writes them back under its keyword.

internal partial class ApplicationEntity : RawStepEntity
{
    /// <summary>
    /// Each keyword is a static field of its own class, so the KeyWord property must return that
    /// class's field for the record name to match.
    /// </summary>
    internal static string ApplicationKeyWord = "IFCAPPLICATION";
    public override string KeyWord { get { return ApplicationKeyWord; } }
    /// <summary>
    /// Declared public and without arguments, unlike the internal constructors of the typed
    /// entities; ParseRaw is called with only the type argument.
    /// </summary>
    public ApplicationEntity() { }
    /// <summary>
    /// Parse only names the target type: ParseRaw creates the instance and keeps the record's
    /// fields as read.
    /// </summary>
    internal static ApplicationEntity Parse(string strDef) { return ParseRaw<ApplicationEntity>(strDef); }
}

namespace DALSALIO.IFC
{
internal partial class IfcClassification : RawStepEntity
{
    /// <summary>
    /// Same field name as in MaterialClassification; both are static members of different classes,
    /// so they do not clash.
    /// </summary>
    internal static string ClassificationKeyWord = "IFCCLASSIFICATION";
    public override string KeyWord { get { return ClassificationKeyWord; } }
    public IfcClassification() { }
    internal static IfcClassification Parse(string strDef) { return ParseRaw<IfcClassification>(strDef); }
}
}

internal partial class ClassificationReferenceEntity : RawStepEntity
{
    /// <summary>
    /// Same field name as in IfcRecurrencePattern, each holding its own class's keyword.
    /// </summary>
    internal static string ReferenceKeyWord = "IFCCLASSIFICATIONREFERENCE";
    public override string KeyWord { get { return ReferenceKeyWord; } }
    public ClassificationReferenceEntity() { }
    internal static ClassificationReferenceEntity Parse(string strDef) { return ParseRaw<ClassificationReferenceEntity>(strDef); }
}

internal partial class ClassificationItemEntity : RawStepEntity
{
    internal static string ItemKeyWord = "IFCCLASSIFICATIONITEM";
    public override string KeyWord { get { return ItemKeyWord; } }
    public ClassificationItemEntity() { }
    internal static ClassificationItemEntity Parse(string strDef) { return ParseRaw<ClassificationItemEntity>(strDef); }
}

internal partial class ClassificationRelation : RawStepEntity
{
    internal static string RelationKeyWord = "IFCCLASSIFICATIONITEMRELATIONSHIP";
    public override string KeyWord { get { return RelationKeyWord; } }
    public ClassificationRelation() { }
    internal static ClassificationRelation Parse(string strDef) { return ParseRaw<ClassificationRelation>(strDef); }
}

internal partial class ConditionEntity : RawStepEntity
{
    internal static string ConditionKeyWord = "IFCCONDITION";
    public override string KeyWord { get { return ConditionKeyWord; } }
    public ConditionEntity() { }
    internal static ConditionEntity Parse(string strDef) { return ParseRaw<ConditionEntity>(strDef); }
}

internal partial class ImageTexture : RawStepEntity
{
    internal static string ImageTextureKeyWord = "IFCIMAGETEXTURE";
    public override string KeyWord { get { return ImageTextureKeyWord; } }
    public ImageTexture() { }
    internal static ImageTexture Parse(string strDef) { return ParseRaw<ImageTexture>(strDef); }
}

internal partial class IndexedTextureMap : RawStepEntity
{
    internal static string TextureMapKeyWord = "IFCINDEXEDTRIANGLETEXTUREMAP";
    public override string KeyWord { get { return TextureMapKeyWord; } }
    public IndexedTextureMap() { }
    internal static IndexedTextureMap Parse(string strDef) { return ParseRaw<IndexedTextureMap>(strDef); }
}

internal partial class LaborResource : RawStepEntity
{
    internal static string LaborResourceKeyWord = "IFCLABORRESOURCE";
    public override string KeyWord { get { return LaborResourceKeyWord; } }
    public LaborResource() { }
    internal static LaborResource Parse(string strDef) { return ParseRaw<LaborResource>(strDef); }
}

internal partial class MaterialClassification : RawStepEntity
{
    /// <summary>
    /// Reuses the name ClassificationKeyWord but holds a different record name from
    /// IfcClassification's.
    /// </summary>
    internal static string ClassificationKeyWord = "IFCMATERIALCLASSIFICATIONRELATIONSHIP";
    public override string KeyWord { get { return ClassificationKeyWord; } }
    public MaterialClassification() { }
    internal static MaterialClassification Parse(string strDef) { return ParseRaw<MaterialClassification>(strDef); }
}

internal partial class IfcMaterialProperties : RawStepEntity
{
    internal static string PropertiesKeyWord = "IFCMATERIALPROPERTIES";
    public override string KeyWord { get { return PropertiesKeyWord; } }
    public IfcMaterialProperties() { }
    internal static IfcMaterialProperties Parse(string strDef) { return ParseRaw<IfcMaterialProperties>(strDef); }
}

internal partial class IfcMaterialProfileWithOffsets : RawStepEntity
{
    internal static string OffsetsKeyWord = "IFCMATERIALPROFILEWITHOFFSETS";
    public override string KeyWord { get { return OffsetsKeyWord; } }
    public IfcMaterialProfileWithOffsets() { }
    internal static IfcMaterialProfileWithOffsets Parse(string strDef) { return ParseRaw<IfcMaterialProfileWithOffsets>(strDef); }
}

internal partial class ProjectionElement : RawStepEntity
{
    internal static string ProjectionKeyWord = "IFCPROJECTIONELEMENT";
    public override string KeyWord { get { return ProjectionKeyWord; } }
    public ProjectionElement() { }
    internal static ProjectionElement Parse(string strDef) { return ParseRaw<ProjectionElement>(strDef); }
}


internal partial class PropertyDependency : RawStepEntity
{
    internal static string DependencyKeyWord = "IFCPROPERTYDEPENDENCYRELATIONSHIP";
    public override string KeyWord { get { return DependencyKeyWord; } }
    public PropertyDependency() { }
    internal static PropertyDependency Parse(string strDef) { return ParseRaw<PropertyDependency>(strDef); }
}

internal partial class PropertyEnumeratedValue : RawStepEntity
{
    internal static string EnumeratedValueKeyWord = "IFCPROPERTYENUMERATEDVALUE";
    public override string KeyWord { get { return EnumeratedValueKeyWord; } }
    public PropertyEnumeratedValue() { }
    internal static PropertyEnumeratedValue Parse(string strDef) { return ParseRaw<PropertyEnumeratedValue>(strDef); }
}

internal partial class PropertyEnumeration : RawStepEntity
{
    internal static string EnumerationKeyWord = "IFCPROPERTYENUMERATION";
    public override string KeyWord { get { return EnumerationKeyWord; } }
    public PropertyEnumeration() { }
    internal static PropertyEnumeration Parse(string strDef) { return ParseRaw<PropertyEnumeration>(strDef); }
}

internal partial class PropertyListValue : RawStepEntity
{
    internal static string ListValueKeyWord = "IFCPROPERTYLISTVALUE";
    public override string KeyWord { get { return ListValueKeyWord; } }
    public PropertyListValue() { }
    internal static PropertyListValue Parse(string strDef) { return ParseRaw<PropertyListValue>(strDef); }
}

internal partial class ProxyObject : RawStepEntity
{
    internal static string ProxyKeyWord = "IFCPROXY";
    public override string KeyWord { get { return ProxyKeyWord; } }
    public ProxyObject() { }
    internal static ProxyObject Parse(string strDef) { return ParseRaw<ProxyObject>(strDef); }
}

internal partial class RelAssignsToGroupByFactor : RawStepEntity
{
    internal static string ByFactorKeyWord = "IFCRELASSIGNSTOGROUPBYFACTOR";
    public override string KeyWord { get { return ByFactorKeyWord; } }
    public RelAssignsToGroupByFactor() { }
    internal static RelAssignsToGroupByFactor Parse(string strDef) { return ParseRaw<RelAssignsToGroupByFactor>(strDef); }
}

internal partial class RelAssignsToResource : RawStepEntity
{
    internal static string ResourceKeyWord = "IFCRELASSIGNSTORESOURCE";
    public override string KeyWord { get { return ResourceKeyWord; } }
    public RelAssignsToResource() { }
    internal static RelAssignsToResource Parse(string strDef) { return ParseRaw<RelAssignsToResource>(strDef); }
}

internal partial class IfcRelAssociatesConstraint : RawStepEntity
{
    internal static string ConstraintKeyWord = "IFCRELASSOCIATESCONSTRAINT";
    public override string KeyWord { get { return ConstraintKeyWord; } }
    public IfcRelAssociatesConstraint() { }
    internal static IfcRelAssociatesConstraint Parse(string strDef) { return ParseRaw<IfcRelAssociatesConstraint>(strDef); }
}

internal partial class RelConnectsPathElements : RawStepEntity
{
    internal static string PathElementsKeyWord = "IFCRELCONNECTSPATHELEMENTS";
    public override string KeyWord { get { return PathElementsKeyWord; } }
    public RelConnectsPathElements() { }
    internal static RelConnectsPathElements Parse(string strDef) { return ParseRaw<RelConnectsPathElements>(strDef); }
}

internal partial class RectangularPyramid : RawStepEntity
{
    internal static string PyramidKeyWord = "IFCRECTANGULARPYRAMID";
    public override string KeyWord { get { return PyramidKeyWord; } }
    public RectangularPyramid() { }
    internal static RectangularPyramid Parse(string strDef) { return ParseRaw<RectangularPyramid>(strDef); }
}

namespace DALSALIO.IFC
{
internal partial class IfcRecurrencePattern : RawStepEntity
{
    internal static string ReferenceKeyWord = "IFCRECURRENCEPATTERN";
    public override string KeyWord { get { return ReferenceKeyWord; } }
    public IfcRecurrencePattern() { }
    internal static IfcRecurrencePattern Parse(string strDef) { return ParseRaw<IfcRecurrencePattern>(strDef); }
}
}

internal partial class SystemFurnitureElement : RawStepEntity
{
    /// <summary>
    /// The element itself is kept raw, while its type below is parsed into typed fields.
    /// </summary>
    internal static string SystemFurnitureKeyWord = "IFCSYSTEMFURNITUREELEMENT";
    public override string KeyWord { get { return SystemFurnitureKeyWord; } }
    public SystemFurnitureElement() { }
    internal static SystemFurnitureElement Parse(string strDef) { return ParseRaw<SystemFurnitureElement>(strDef); }
}

internal partial class IfcSystemFurnitureElementType : IfcFurnishingElementType
{
    internal static string SystemFurnitureTypeKeyWord = "IFCSYSTEMFURNITUREELEMENTTYPE";
    public override string KeyWord { get { return SystemFurnitureTypeKeyWord; } }
    /// <summary>
    /// NOTDEFINED stays when the record has no predefined-type field.
    /// </summary>
    internal IfcSystemFurnitureElementTypeEnum SystemFurnitureKind = IfcSystemFurnitureElementTypeEnum.NOTDEFINED;
    public IfcSystemFurnitureElementType() { }
    /// <summary>
    /// Stores the kind after the base constructor has handled the model, name and genData.
    /// </summary>
    internal IfcSystemFurnitureElementType(STPModelData model, string name, IfcSystemFurnitureElementTypeEnum kind, List<int> genData) : base(model, name, genData) { SystemFurnitureKind = kind; }
    // The PredefinedType attribute exists from IFC4 on.
    internal static IfcSystemFurnitureElementType Parse(string strDef)
    {
        // Splits with UtilityIFC.Options.Split, not SplitFields as most of the other entities do.
        IfcSystemFurnitureElementType t = new IfcSystemFurnitureElementType(); int pos = 0; List<string> fields = UtilityIFC.Options.Split(strDef);
        // Reads the inherited element-type fields and leaves pos on the first field after them.
        ReadElementTypeFields(t, fields, ref pos);
        // The field is optional. The dots are trimmed before Enum.TryParse, whose result is
        // ignored; when parsing fails, TryParse writes the enum's zero value into
        // SystemFurnitureKind.
        if (pos < fields.Count) Enum.TryParse(fields[pos++].Trim('.'), out t.SystemFurnitureKind);
        return t;
    }
    /// <summary>
    /// Example: outside the legacy schema, NOTDEFINED appends ,.NOTDEFINED.; under the legacy
    /// schema only the base text is written.
    /// </summary>
    internal override string STPData() { return base.STPData() + (ModelContext.IsLegacySchema ? "" : ",." + SystemFurnitureKind + "."); }
}

