/*
 * Links one person and one organization by step id and writes them, followed by a description, as
 * three STEP fields. The model-only constructor creates a new IfcPerson and a new
 * ResourceDefinition in the model and keeps their step ids. Parse instead reads the two references
 * and the description in the order STPData writes them.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class PersonAndOrganization : STPEntity, IfcActorSelect, IfcResourceObjectSelect, IfcInterface
{ // instance attributes
  internal static string PersonAndOrganizationKeyWord = "IFCPERSONANDORGANIZATION";
  public override string KeyWord => PersonAndOrganizationKeyWord;
  internal int thePersonId; // IfcPerson
  internal int theOrganizationId; // IfcOrganization
  /// <summary>
  /// Holds the written token, "$" when unset or the quoted text, and is written back unchanged.
  /// </summary>
  internal string description = "$";
  // inversed attributes
  internal List<IfcExternalReferenceRelationship> externalReferences = new List<IfcExternalReferenceRelationship>(); // IfcExternalReferenceRelationship
  internal List<IfcResourceConstraintRelationship> constraintRelationships = new List<IfcResourceConstraintRelationship>(); // IfcResourceConstraintRelationship
  [System.ComponentModel.Browsable(false)]
  public List<IfcExternalReferenceRelationship> HasExternalReferences => externalReferences;
  [System.ComponentModel.Browsable(false)]
  public List<IfcResourceConstraintRelationship> HasConstraintRelationships => constraintRelationships;

  STPModelData IfcActorSelect.Model => this.mModel;

  internal PersonAndOrganization() { }
  /// <summary>
  /// Copies only the ids, so the copy refers to the same person and organization entities.
  /// </summary>
  internal PersonAndOrganization(PersonAndOrganization a)
  {
    this.thePersonId = a.thePersonId;
    this.theOrganizationId = a.theOrganizationId;
    this.description = a.description;
  }
  internal PersonAndOrganization(STPModelData m) : base(m)
  {
    thePersonId = new IfcPerson(m).StepId;
    theOrganizationId = new ResourceDefinition(m).StepId;
  }
  internal static void ParsePersonAndOrganizationFields(PersonAndOrganization s, List<string> arrFields, ref int ipos)
  {
    s.thePersonId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
    s.theOrganizationId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
    // Kept raw, quotes included, because STPData appends it as-is.
    s.description = arrFields[ipos++];
  }
  internal static PersonAndOrganization Parse(string strDef)
  {
    PersonAndOrganization r = new PersonAndOrganization();
    int pos = 0;
    var arr = UtilityIFC.Options.Split(strDef);
    ParsePersonAndOrganizationFields(r, arr, ref pos);
    return r;
  }
  internal override string STPData()
  {
    return base.STPData() + "," + UtilityIFC.Options.FormatRefValue(thePersonId) + "," + UtilityIFC.Options.FormatRefValue(theOrganizationId) + "," + description;
  }
}
