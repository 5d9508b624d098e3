/*
 * Reads and writes the step records of a profile set usage and its tapering subtype, and links
 * them into the model. Each usage keeps its profile sets as step ids and looks them up in the
 * model's entity table on each access, so a referenced set must be in the same model. Parse splits
 * a record and hands the fields to parseFields, which consumes them in order through a shared
 * position. The tapering subtype reuses that and reads its two extra fields after it. STPData
 * writes the attributes back, with $ standing for a default cardinal point or a zero extent.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcMaterialProfileSetUsage: ForProfileSet, CardinalPoint (the enum's number, $ for
  /// DEFAULT), ReferenceExtent (0 written as $).
  /// </summary>
  public partial class IfcMaterialProfileSetUsage : IfcMaterialUsageDefinition
  {
    internal static string mKW = "IFCMATERIALPROFILESETUSAGE";
    public override string KeyWord { get { return mKW; } }

    internal int ProfileSetIndex;
    internal IfcCardinalPointReference mCardinalPoint = IfcCardinalPointReference.DEFAULT;
    internal double mReferenceExtent;
    /// <summary>
    /// Resolved on each call from the model's entity table; gives null when the id points at
    /// something that is not a profile set.
    /// </summary>
    public IfcMaterialProfileSet ForProfileSet { get { return mModel.Entities[ProfileSetIndex] as IfcMaterialProfileSet; } }
    public override IfcMaterial Material { get { IfcMaterialProfileSet s = ForProfileSet; return s == null ? null : s.Material; } }

    internal IfcMaterialProfileSetUsage() { }
    internal IfcMaterialProfileSetUsage(IfcMaterialProfileSetUsage u) : base(u)
    {
      ProfileSetIndex = u.ProfileSetIndex;
      mCardinalPoint = u.mCardinalPoint;
      mReferenceExtent = u.mReferenceExtent;
    }
    /// <summary>
    /// Only the set's index is kept, not the object.
    /// </summary>
    internal IfcMaterialProfileSetUsage(STPModelData m, IfcMaterialProfileSet set, IfcCardinalPointReference cp, double extent, List<int> genData) : base(m, genData)
    {
      ProfileSetIndex = set.Index;
      mCardinalPoint = cp;
      mReferenceExtent = extent;
    }

    internal static IfcMaterialProfileSetUsage Parse(string strDef)
    {
      IfcMaterialProfileSetUsage u = new IfcMaterialProfileSetUsage();
      int ipos = 0;
      parseFields(u, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return u;
    }
    /// <summary>
    /// Base fields come first, then the three attributes here in the order STPData writes them;
    /// ipos is left after the last one so a subtype can go on reading.
    /// </summary>
    protected static void parseFields(IfcMaterialProfileSetUsage u, List<string> arrFields, ref int ipos)
    {
      IfcMaterialUsageDefinition.parseFields(u, arrFields, ref ipos);
      u.ProfileSetIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      string s = arrFields[ipos++];
      // $ maps to DEFAULT; any other text is taken as the enum's number, so 5 becomes the member
      // whose value is 5.
      u.mCardinalPoint = s == "$" ? IfcCardinalPointReference.DEFAULT : (IfcCardinalPointReference)int.Parse(s);
      s = arrFields[ipos++];
      u.mReferenceExtent = s == "$" ? 0 : UtilityIFC.Options.ParseDouble(s);
    }
    internal override string STPData()
    {
      // A default cardinal point and a zero extent both become $, so set #12 with neither gives
      // FormatId(12) followed by ,$,$.
      return UtilityIFC.Options.FormatId(ProfileSetIndex) + (mCardinalPoint == IfcCardinalPointReference.DEFAULT ? ",$" : "," + (int)mCardinalPoint)
        + (mReferenceExtent == 0 ? ",$" : "," + UtilityIFC.Options.FormatDouble(mReferenceExtent));
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // The node also expands when a profile set is linked, even if the caller passed false.
      base.RequestRootNode(node, expand || ProfileSetIndex > 0);
    }
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      if (ProfileSetIndex > 0)
        mModel.Entities[ProfileSetIndex].RequestRootNode(node, false);
    }
  }

  /// <summary>
  /// ENTITY IfcMaterialProfileSetUsageTapering: ForProfileEndSet, CardinalEndPoint.
  /// </summary>
  public partial class IfcMaterialProfileSetUsageTapering : IfcMaterialProfileSetUsage
  {
    internal static string TaperingKeyWord = "IFCMATERIALPROFILESETUSAGETAPERING";
    public override string KeyWord { get { return TaperingKeyWord; } }

    internal int EndSetIndex;
    internal IfcCardinalPointReference mCardinalEndPoint = IfcCardinalPointReference.DEFAULT;
    public IfcMaterialProfileSet ForProfileEndSet { get { return mModel.Entities[EndSetIndex] as IfcMaterialProfileSet; } }

    internal IfcMaterialProfileSetUsageTapering() { }
    internal IfcMaterialProfileSetUsageTapering(IfcMaterialProfileSetUsageTapering u) : base(u)
    {
      EndSetIndex = u.EndSetIndex;
      mCardinalEndPoint = u.mCardinalEndPoint;
    }
    internal IfcMaterialProfileSetUsageTapering(STPModelData m, IfcMaterialProfileSet set, IfcCardinalPointReference cp, double extent, IfcMaterialProfileSet endSet, IfcCardinalPointReference endCp, List<int> genData)
      : base(m, set, cp, extent, genData)
    {
      EndSetIndex = endSet.Index;
      mCardinalEndPoint = endCp;
    }

    /// <summary>
    /// Hides the base Parse: the base parseFields consumes the usage fields, then the end set and
    /// end point are read from where it stopped.
    /// </summary>
    internal new static IfcMaterialProfileSetUsageTapering Parse(string strDef)
    {
      IfcMaterialProfileSetUsageTapering u = new IfcMaterialProfileSetUsageTapering();
      int ipos = 0;
      List<string> f = UtilityIFC.Options.SplitFields(strDef);
      parseFields(u, f, ref ipos);
      u.EndSetIndex = UtilityIFC.Options.ParseId(f[ipos++]);
      string s = f[ipos++];
      u.mCardinalEndPoint = s == "$" ? IfcCardinalPointReference.DEFAULT : (IfcCardinalPointReference)int.Parse(s);
      return u;
    }
    internal override string STPData()
    {
      // The end fields follow the base ones, in the order Parse reads them; a default end point is
      // written as $.
      return base.STPData() + "," + UtilityIFC.Options.FormatId(EndSetIndex) + (mCardinalEndPoint == IfcCardinalPointReference.DEFAULT ? ",$" : "," + (int)mCardinalEndPoint);
    }
  }
}
