/*
 * Represents a person in a STEP model. Each text attribute is kept in its written form, and each
 * role or address is kept as an integer step id resolved through mModel.Entities. Parse splits a
 * definition and ParseActorFields reads eight fields in a fixed order, and STPData writes them
 * back in that same order, identification first. The model-only constructor fills identification
 * from the current user name and may add one actor role from the owner role setting. repair gives
 * a family name when both names are unset, which changes the branch STPData takes.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
/// <summary>
/// Writes a person as a STEP record; text fields hold "$" when unset, and list items are held
/// bare and written quoted.
/// </summary>
internal class IfcPerson : STPEntity, IfcActorSelect, IfcResourceObjectSelect, IfcInterface
{
  internal static string PersonKeyWord = "IFCPERSON";
  public override string KeyWord => PersonKeyWord;
  /// <summary>
  /// "$" marks an unset value. The properties report it as an empty string and turn empty input
  /// back into "$".
  /// </summary>
  private string identification = "$";
  private string familyName = "$";
  private string givenName = "$";
  private List<string> middleNames = new List<string>(); // IfcIdentifier[0:?]; 
  private List<string> prefixTitles = new List<string>();  // IfcLabel[0:?]; 
  private List<string> suffixTitles = new List<string>(); // IfcText[0:?]; 
  private List<int> roles = new List<int>(); // IfcActorRole[0:?]; 
  private List<int> addresses = new List<int>(); // IfcAddress[0:?]; 
  internal List<IfcExternalReferenceRelationship> externalReferences = new List<IfcExternalReferenceRelationship>(); // IfcExternalReferenceRelationship
  internal List<IfcResourceConstraintRelationship> constraintRelationships = new List<IfcResourceConstraintRelationship>(); // IfcResourceConstraintRelationship
  [System.ComponentModel.Browsable(false)]
  public List<IfcExternalReferenceRelationship> HasExternalReferences => externalReferences;
  [System.ComponentModel.Browsable(false)]
  public List<IfcResourceConstraintRelationship> HasConstraintRelationships => constraintRelationships;
  public string Identification { get { return identification == "$" ? "" : UtilityIFC.Options.Decode(identification); } set { identification = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value.Replace("'", "")); } }
  public string FamilyName { get { return familyName == "$" ? "" : UtilityIFC.Options.Decode(familyName); } set { familyName = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value.Replace("'", "")); } }
  public string GivenName { get { return givenName == "$" ? "" : UtilityIFC.Options.Decode(givenName); } set { givenName = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value.Replace("'", "")); } }
  /// <summary>
  /// The getter returns a new decoded list, so adding to it leaves the stored names unchanged;
  /// assign the property instead. A null value gives an empty list. Apostrophes are removed before
  /// encoding because STPData wraps each item in single quotes.
  /// </summary>
  internal List<string> MiddleNames { get { return middleNames.ConvertAll(a => UtilityIFC.Options.Decode(a)); } set { middleNames = value != null ? value.ConvertAll(a => UtilityIFC.Options.Encode(a.Replace("'", ""))) : new List<string>(); } }
  internal List<string> PrefixTitles { get { return prefixTitles.ConvertAll(a => UtilityIFC.Options.Decode(a)); } set { prefixTitles = value != null ? value.ConvertAll(a => UtilityIFC.Options.Encode(a.Replace("'", ""))) : new List<string>(); } }
  internal List<string> SuffixTitles { get { return suffixTitles.ConvertAll(a => UtilityIFC.Options.Decode(a)); } set { suffixTitles = value != null ? value.ConvertAll(a => UtilityIFC.Options.Encode(a.Replace("'", ""))) : new List<string>(); } }
  /// <summary>
  /// The getter looks each id up in mModel.Entities, and `as` gives null for an entry of another
  /// type. The setter stores each item's StepId, so a null item would throw.
  /// </summary>
  internal List<IfcActorRole> Roles { get { return roles.ConvertAll(a => mModel.Entities[a] as IfcActorRole); } set { roles = value != null ? value.ConvertAll(a => a.StepId) : new List<int>(); } }
  internal List<IfcAddress> Addresses { get { return addresses.ConvertAll(a => mModel.Entities[a] as IfcAddress); } set { addresses = value != null ? value.ConvertAll(a => a.StepId) : new List<int>(); } }
  STPModelData IfcActorSelect.Model => this.mModel;

  internal IfcPerson() { }
  /// <summary>
  /// The list fields are assigned by reference, so the copy and the source share the same lists,
  /// and a change through one shows in the other.
  /// </summary>
  internal IfcPerson(IfcPerson a)
  {
    this.identification = a.identification;
    this.familyName = a.familyName;
    this.givenName = a.givenName;
    this.middleNames = a.middleNames;
    this.prefixTitles = a.prefixTitles;
    this.suffixTitles = a.suffixTitles;
    this.roles = a.roles;
    this.addresses = a.addresses;
  }
  internal IfcPerson(STPModelData m) : base(m)
  {
    // Set directly from the user name with apostrophes removed, without passing through Encode as
    // the Identification setter does.
    identification = Environment.UserName.Replace("'", "");
    string r = VersionInfo.Options.OwnerRole;
    // An empty setting adds no role. Text that does not parse as an IfcRoleEnum becomes a
    // USERDEFINED role carrying that text. A parsed value other than NOTDEFINED becomes that role,
    // and NOTDEFINED adds none.
    if (!string.IsNullOrEmpty(r))
    {
      IfcRoleEnum rls = IfcRoleEnum.NOTDEFINED;
      if (!Enum.TryParse(r, out rls))
      {
        Roles = new List<IfcActorRole>() { new IfcActorRole(m, IfcRoleEnum.USERDEFINED, r, "", new List<int>()) };
      }
      else if (rls != IfcRoleEnum.NOTDEFINED)
      {
        Roles = new List<IfcActorRole>() { new IfcActorRole(m, rls, "", "", new List<int>()) };
      }
    }
  }
  internal IfcPerson(STPModelData m, string identification, string a, string b, List<int> genData) : base(m, genData)
  {
    // Goes through the property setters, so empty arguments become "$" and the text is encoded.
    Identification = identification;
    FamilyName = a;
    GivenName = b;
  }
  internal static void ParseActorFields(IfcPerson s, List<string> arrFields, ref int ipos)
  {
    // Stripping apostrophes turns a token such as 'Smith' into Smith, while "$" stays "$",
    // matching the stored form the properties expect.
    s.identification = arrFields[ipos++].Replace("'", "");
    s.familyName = arrFields[ipos++].Replace("'", "");
    s.givenName = arrFields[ipos++].Replace("'", "");
    s.middleNames = UtilityIFC.Options.ParseStringList(arrFields[ipos++]).ConvertAll(a => a.Replace("'", ""));
    s.prefixTitles = UtilityIFC.Options.ParseStringList(arrFields[ipos++]).ConvertAll(a => a.Replace("'", ""));
    s.suffixTitles = UtilityIFC.Options.ParseStringList(arrFields[ipos++]).ConvertAll(a => a.Replace("'", ""));
    s.roles = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
    s.addresses = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
  }
  internal override string STPData()
  {
    var ss = base.STPData() + (identification == "$" ? "$" : "'" + identification + "'");
    // When either name is set, both name fields are written, with "$" for the unset one. When
    // neither is set, the text comes from ResourceStrings lookups: one when identification is also
    // unset, and another appended after the quoted identification.
    if (familyName != "$" || givenName != "$")
    {
      ss += (familyName == "$" ? ",$" : ",'" + familyName + "'");
      ss += (givenName == "$" ? ",$" : ",'" + givenName + "'");
    }
    else
      ss += identification == "$" ? ResourceStrings.LookupString(23542) : "'" + identification + ResourceStrings.LookupString(13023);
    // For example, middle names ["A","B"] are written as ,('A','B'), and an empty list as ,$.
    if (middleNames.Count == 0) ss += ",$";
    else
    {
      ss += ",('" + middleNames[0];
      for (int i = 1; i < middleNames.Count; i++)
        ss += "','" + middleNames[i];
      ss += "')";
    }
    if (prefixTitles.Count == 0) ss += ",$";
    else
    {
      ss += ",('" + prefixTitles[0];
      for (int i = 1; i < prefixTitles.Count; i++)
        ss += "','" + prefixTitles[i];
      ss += "')";
    }
    if (suffixTitles.Count == 0) ss += ",$";
    else
    {
      ss += ",('" + suffixTitles[0];
      for (int i = 1; i < suffixTitles.Count; i++)
        ss += "','" + suffixTitles[i];
      ss += "')";
    }
    if (roles.Count == 0) ss += ",$";
    else
    {
      // For example, roles [12,15] give ",(" + FormatRefValue(12) + "," + FormatRefValue(15) +
      // ")".
      ss += ",(" + UtilityIFC.Options.FormatRefValue(roles[0]);
      for (int i = 1; i < roles.Count; i++)
        ss += "," + UtilityIFC.Options.FormatRefValue(roles[i]);
      ss += ")";
    }
    if (addresses.Count == 0) ss += ",$";
    else
    {
      ss += ",(" + UtilityIFC.Options.FormatRefValue(addresses[0]);
      for (int i = 1; i < addresses.Count; i++)
        ss += "," + UtilityIFC.Options.FormatRefValue(addresses[i]);
      ss += ")";
    }
    return ss;
  }
  internal static IfcPerson Parse(string strDef)
  {
    IfcPerson r = new IfcPerson();
    int pos = 0;
    var arr = UtilityIFC.Options.Split(strDef);
    ParseActorFields(r, arr, ref pos);
    return r;
  }
  internal override void repair()
  {
    // Only when both names are "$" is familyName set to "I". After that, STPData writes the two
    // name fields itself instead of the looked-up text.
    if (familyName == "$")
    {
      if (givenName == "$")
      {
        familyName = "I";
      }
    }
    base.repair();
  }
}
}
