/*
 * Resource record with a name, a type reference and five text attributes, plus lists of
 * external-reference and constraint relationships exposed through the interface properties.
 * ReadFields takes seven fields in a fixed order, and STPData writes them back in that order after
 * base.STPData(). The text fields are kept exactly as read, with no encoding step, and these
 * methods neither read nor write the relationship lists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DALSALIO.IFC;

internal class ResourceObject : STPEntity, IfcResourceObjectSelect, IfcInterface
{
  internal int TypeIndex;

  public override string KeyWord
  {
    get
    {
      return ResourceKeyword;
    }
  }

  /// <summary>
  /// Hidden from property grids. It returns the live list, so callers that add to it change this
  /// object.
  /// </summary>
  [Browsable(false)]
  public List<IfcExternalReferenceRelationship> HasExternalReferences
  {
    get
    {
      return ExternalReferenceList;
    }
  }

  [Browsable(false)]
  public List<IfcResourceConstraintRelationship> HasConstraintRelationships
  {
    get
    {
      return ConstraintRelationshipList;
    }
  }

  /// <summary>
  /// Hides the inherited Name with a plain field, so code holding a base-class reference reads the
  /// base Name instead. Every text field starts as LookupString(6139), the unset marker used
  /// elsewhere.
  /// </summary>
  internal new string Name = ResourceStrings.LookupString(6139);
  internal string Identification = ResourceStrings.LookupString(6139);
  internal string Location = ResourceStrings.LookupString(6139);
  internal string Label = ResourceStrings.LookupString(6139);
  internal string Category = ResourceStrings.LookupString(6139);
  internal string Status = ResourceStrings.LookupString(6139);
  internal List<IfcExternalReferenceRelationship> ExternalReferenceList = new List<IfcExternalReferenceRelationship>();
  internal List<IfcResourceConstraintRelationship> ConstraintRelationshipList = new List<IfcResourceConstraintRelationship>();

  internal ResourceObject()
  {
  }

  /// <summary>
  /// Copies only the scalar fields; the new object starts with its own empty relationship lists.
  /// </summary>
  internal ResourceObject(ResourceObject resource)
  {
    Name = resource.Name;
    TypeIndex = resource.TypeIndex;
    Identification = resource.Identification;
    Location = resource.Location;
    Label = resource.Label;
    Category = resource.Category;
    Status = resource.Status;
  }

  internal static void ReadFields(ResourceObject item, List<string> fields, ref int index)
  {
    item.Name = fields[index++];

    item.TypeIndex = UtilityIFC.Options.ParseRefValue(fields[index++]);

    item.Identification = fields[index++];

    item.Location = fields[index++];

    item.Label = fields[index++];

    item.Category = fields[index++];

    item.Status = fields[index++];
  }

  internal override string STPData()
  {
    return base.STPData() + ResourceStrings.LookupString(5752) + Name + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(TypeIndex) + ResourceStrings.LookupString(5752) + Identification + ResourceStrings.LookupString(5752) + Location + ResourceStrings.LookupString(5752) + Label + ResourceStrings.LookupString(5752) + Category + ResourceStrings.LookupString(5752) + Status;
  }

  internal static ResourceObject Parse(string strDef)
  {
    ResourceObject ia = new ResourceObject();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  internal static string ResourceKeyword = ResourceStrings.LookupString(3923);
}
