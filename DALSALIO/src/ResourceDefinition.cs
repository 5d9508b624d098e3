/*
 * Represents an actor-like resource with an identification, a name, a description, and two lists
 * of instance names for roles and addresses. Text fields use "$" to mean unset. The Name accessor
 * reads that as an empty string and stores an empty value back as "$". The container-only
 * constructor takes the name from a current-user registry value. Parse reads five raw fields in
 * order, and STPData writes them in the same order, printing each list as "(#a, #b)" or "$".
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class ResourceDefinition : STPEntity, IfcActorSelect, IfcResourceObjectSelect, IfcInterface
{
 #region Constants

 internal static string KeyWordText = ResourceStrings.LookupString(23400);
 public override string KeyWord => KeyWordText;

 #endregion // Constants

 #region Extended Enumerations

 #endregion // Extended Enumerations

 #region Fields
 internal string Identification = "$";
 string TheActor_Name;
 string TheActor_Description = "$";
 List<int> TheActor_Roles = new List<int>();
 List<int> TheActor_Address = new List<int>();
 internal List<IfcExternalReferenceRelationship> ExternalReferenceList = new List<IfcExternalReferenceRelationship>();
 internal List<IfcResourceConstraintRelationship> ConstraintRelationshipList = new List<IfcResourceConstraintRelationship>();

 #endregion // Fields

 internal ResourceDefinition() { }

 internal ResourceDefinition(ResourceDefinition Source)
 {
  Identification = Source.Identification;
  TheActor_Name = Source.TheActor_Name;
  TheActor_Description = Source.TheActor_Description;
  // The lists are assigned, not copied, so the copy and Source share the same role and address
  // list objects.
  TheActor_Roles = Source.TheActor_Roles;
  TheActor_Address = Source.TheActor_Address;
 }

 // Regular C# constructor:
 internal ResourceDefinition(STPModelData Container) : base(Container)
 {
  TheActor_Name = "$";
  // If the registry key is missing, GetValue returns null and Replace throws. The empty catch
  // swallows the exception, and TheActor_Name keeps the "$" set above because the assignment below
  // is never reached.
  try
  {
   string License_ID = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\LANDANIA", "LANDANIA_LicenseString", "");
   License_ID = License_ID.Replace(@"""", "");
   TheActor_Name = License_ID;

   // Now check, if License String is empty or corrupted:
   if (String.IsNullOrEmpty(TheActor_Name))
   {
    TheActor_Name = "$";
    return;
   }
   if (TheActor_Name == "LANDANIA_License_ID")
   {
    TheActor_Name = "$";
    return;
   }
  }
  catch (Exception)
  {
  }
 }

 internal ResourceDefinition(STPModelData Container, string LicenseID) : base(Container, new List<int>()) // Default constructor for setting values using C# only
 {
  // This goes through the Name setter, so null or empty becomes "$", and other text has its double
  // quotes removed and is passed to FormatString.
  Name = LicenseID;
  return;
 }

 internal static void ParseFields(ResourceDefinition instance, List<string> fieldStrings, ref int currIndex)
 {
  instance.Identification = fieldStrings[currIndex];
  currIndex++;

  // Only the name has double quotes removed. The identification, description and lists keep their
  // raw field text.
  instance.TheActor_Name = fieldStrings[currIndex].Replace(@"""", "");
  currIndex++;

  instance.TheActor_Description = fieldStrings[currIndex];
  currIndex++;

  instance.TheActor_Roles = UtilityIFC.Options.parseIntList(fieldStrings[currIndex]);
  currIndex++;
  instance.TheActor_Address = UtilityIFC.Options.parseIntList(fieldStrings[currIndex]);
  currIndex++;
 }

 internal static ResourceDefinition Parse(string strDef)
 {
  ResourceDefinition instance = new ResourceDefinition();
  int fieldIndex = 0;

  ParseFields(instance, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
  return instance;
 }

 internal override string STPData()
 {
  string lstStr = base.STPData();

  lstStr += ResourceStrings.LookupString(5752) + Identification + ResourceStrings.LookupString(6027);
  lstStr += TheActor_Name + ResourceStrings.LookupString(6068) + TheActor_Description;

  // Each list is written as "(#" plus the first id, then ", #" before each later id, then a
  // closing ")". For example, [3, 7] gives "(#3, #7)". An empty list gives "$" with no
  // parentheses.
  lstStr += TheActor_Roles.Count > 0 ? "(#" + TheActor_Roles[0] : "$";

  for (int i = 1; i < TheActor_Roles.Count; i++)
   lstStr += ", #" + TheActor_Roles[i];

  // Further formatting ...
  lstStr += (TheActor_Roles.Count > 0) ? ")" : "";

  lstStr += TheActor_Address.Count > 0 ? "(#" + TheActor_Address[0] : "$";
  for (int i = 1; i < TheActor_Address.Count; i++)
   lstStr += ", #" + TheActor_Address[i];

  lstStr += (TheActor_Address.Count > 0) ? ")" : "";

  return lstStr;
 }


 #region Accessors

 [System.ComponentModel.Browsable(false)]
 public List<IfcExternalReferenceRelationship> HasExternalReferences => ExternalReferenceList;

 [System.ComponentModel.Browsable(false)]
 public List<IfcResourceConstraintRelationship> HasConstraintRelationships => ConstraintRelationshipList;

 public override string Name { get => (TheActor_Name == "$") ? "" : UtilityIFC.Options.Decode(TheActor_Name); set => TheActor_Name = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.FormatString(value.Replace(@"""", "")); }
 /// <summary>
 /// Ids are looked up in ModelContext.Entities and cast with as, so an entry of another type
 /// becomes null in the result. Setting null clears the list.
 /// </summary>
 internal List<IfcActorRole> Actors { get => TheActor_Roles.ConvertAll<IfcActorRole>(i => ModelContext.Entities[i] as IfcActorRole); set => TheActor_Roles = value != null ? value.ConvertAll<int>(x => x.STPfileInstanceName) : new List<int>(); }

 internal List<IfcAddress> Addresses { get => TheActor_Address.ConvertAll<IfcAddress>(i => ModelContext.Entities[i] as IfcAddress); set => TheActor_Address = value != null ? value.ConvertAll<int>(x => x.STPfileInstanceName) : new List<int>(); }

 STPModelData IfcActorSelect.Model => ModelContext;

 #endregion // Accessors

}
