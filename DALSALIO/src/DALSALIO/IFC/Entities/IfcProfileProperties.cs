/*
 * Reads and writes the extended properties of a profile and a general subtype with numeric
 * attributes. The profile is kept as a step id. The profile's own list of properties gets this
 * entity as a back link, either from the constructor or, after parsing, from RegisterReferences.
 * The subtype's parseFields runs the base one first and reads its five numbers from where that
 * stopped, and STPData appends them in the same order.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcProfileProperties: the extended properties of a profile (ProfileDefinition). The
  /// objects it is associated to are held by its association, made on first use.
  /// </summary>
  public partial class IfcProfileProperties : IfcExtendedProperties
  {
    internal static string mKW = "IFCPROFILEPROPERTIES";
    public override string KeyWord { get { return mKW; } }

    internal int ProfileIndex;
    /// <summary>
    /// Null when the id does not resolve to a profile definition.
    /// </summary>
    internal IfcProfileDef ProfileDefinition { get { return mModel.Entities[ProfileIndex] as IfcProfileDef; } }
    private ProfileAssociation associates;
    internal ProfileAssociation mAssociates
    {
      get
      {
        // The association is an IFC2x3 relationship; under IFC4 it is kept off the model, so
        // it is never written.
        if (associates == null)
          associates = mModel.ExportFlag == Schema.IFC2x3 ? new ProfileAssociation(this, new List<int>()) : new ProfileAssociation();
        return associates;
      }
    }

    internal IfcProfileProperties() { }
    internal IfcProfileProperties(IfcProfileProperties p) : base(p) { ProfileIndex = p.ProfileIndex; }
    internal IfcProfileProperties(string name, List<IfcProperty> properties, IfcProfileDef profile, List<int> genData)
      : base(profile.Model, name, properties, genData)
    {
      ProfileIndex = profile.Index;
      // Sets the back link at once; RegisterReferences then skips it because the list already
      // contains this entity.
      profile.profileProperties.Add(this);
    }

    internal static IfcProfileProperties Parse(string strDef)
    {
      IfcProfileProperties p = new IfcProfileProperties();
      int ipos = 0;
      parseFields(p, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return p;
    }
    protected static void parseFields(IfcProfileProperties p, List<string> arrFields, ref int ipos)
    {
      ParseAttributes(p, arrFields, ref ipos);
      // The profile id follows the fields ParseAttributes consumed.
      p.ProfileIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      string s = base.STPData();
      // An empty base result is passed on as empty rather than turned into a lone comma and id.
      return s == "" ? "" : s + "," + UtilityIFC.Options.FormatId(ProfileIndex);
    }
    internal override void RegisterReferences()
    {
      IfcProfileDef p = ProfileDefinition;
      if (p != null && !p.profileProperties.Contains(this))
        p.profileProperties.Add(this);
    }
  }

  /// <summary>
  /// ENTITY IfcGeneralProfileProperties (IFC2x3): PhysicalWeight, Perimeter,
  /// MinimumPlateThickness, MaximumPlateThickness, CrossSectionArea (0 when not set).
  /// </summary>
  public partial class IfcGeneralProfileProperties : IfcProfileProperties
  {
    /// <summary>
    /// Hides the base keyword field; the KeyWord override below returns this one.
    /// </summary>
    internal new static string mKW = "IFCGENERALPROFILEPROPERTIES";
    public override string KeyWord { get { return mKW; } }
    internal double PhysicalWeight, Perimeter, MinimumPlateThickness, MaximumPlateThickness, CrossSectionArea;

    internal IfcGeneralProfileProperties() { }
    internal IfcGeneralProfileProperties(IfcGeneralProfileProperties p) : base(p)
    {
      PhysicalWeight = p.PhysicalWeight;
      Perimeter = p.Perimeter;
      MinimumPlateThickness = p.MinimumPlateThickness;
      MaximumPlateThickness = p.MaximumPlateThickness;
      CrossSectionArea = p.CrossSectionArea;
    }

    internal new static IfcGeneralProfileProperties Parse(string strDef)
    {
      IfcGeneralProfileProperties p = new IfcGeneralProfileProperties();
      int ipos = 0;
      parseFields(p, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return p;
    }
    internal static void parseFields(IfcGeneralProfileProperties p, List<string> arrFields, ref int ipos)
    {
      // Runs the profile properties parse first, so ipos sits at the first of the five numbers.
      IfcProfileProperties.parseFields(p, arrFields, ref ipos);
      p.PhysicalWeight = number(arrFields[ipos++]);
      p.Perimeter = number(arrFields[ipos++]);
      p.MinimumPlateThickness = number(arrFields[ipos++]);
      p.MaximumPlateThickness = number(arrFields[ipos++]);
      p.CrossSectionArea = number(arrFields[ipos++]);
    }
    /// <summary>
    /// $ reads as 0, so an unset value and a written zero look alike after parsing.
    /// </summary>
    private static double number(string s) { return s == "$" ? 0 : UtilityIFC.Options.ParseDouble(s); }
    /// <summary>
    /// The reverse of number: 0 is written as $, and 7.5 as a comma followed by FormatDouble(7.5).
    /// </summary>
    private static string field(double d) { return d == 0 ? ",$" : "," + UtilityIFC.Options.FormatDouble(d); }
    internal override string STPData()
    {
      return base.STPData() + field(PhysicalWeight) + field(Perimeter) + field(MinimumPlateThickness) + field(MaximumPlateThickness) + field(CrossSectionArea);
    }
  }
}
