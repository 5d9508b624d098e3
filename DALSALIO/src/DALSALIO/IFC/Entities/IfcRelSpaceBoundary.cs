/*
 * Holds the space boundary relation and its first- and second-level subtypes, each storing
 * references as entity indices into the model and reading and writing its STEP attribute list.
 * Parsing runs up the chain: each level's parseFields calls its parent's first, then reads its own
 * trailing fields from the shared counter, and STPData appends in the same order, so the two must
 * stay in step. The relating space keeps a list of its boundaries, which both the building
 * constructor and LinkToElements add this relation to.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcRelSpaceBoundary: RelatingSpace, RelatedBuildingElement, ConnectionGeometry,
  /// PhysicalOrVirtualBoundary, InternalOrExternalBoundary.
  /// </summary>
  public partial class IfcRelSpaceBoundary : IfcRelConnects
  {
    internal static string SpaceBoundaryKeyWord = "IFCRELSPACEBOUNDARY";
    public override string KeyWord { get { return SpaceBoundaryKeyWord; } }

    /// <summary>
    /// Indices into mModel.Entities; a reference left unset stays 0.
    /// </summary>
    internal int RelatingSpaceIndex;
    internal int RelatedElementIndex;
    internal int ConnectionGeometryIndex;
    internal IfcPhysicalOrVirtualEnum physical = IfcPhysicalOrVirtualEnum.NOTDEFINED;
    internal IfcInternalOrExternalEnum internalOrExternal = IfcInternalOrExternalEnum.NOTDEFINED;
    /// <summary>
    /// Looked up on each access; the as cast gives null when the indexed entity is not an
    /// IfcElement.
    /// </summary>
    internal IfcElement mRelatedBuildingElement { get { return mModel.Entities[RelatedElementIndex] as IfcElement; } }
    internal IfcElement relatedBuildingElement { get { return mRelatedBuildingElement; } }

    internal IfcRelSpaceBoundary() { }
    internal IfcRelSpaceBoundary(IfcRelSpaceBoundary r) : base(r)
    {
      RelatingSpaceIndex = r.RelatingSpaceIndex;
      RelatedElementIndex = r.RelatedElementIndex;
      ConnectionGeometryIndex = r.ConnectionGeometryIndex;
      physical = r.physical;
      internalOrExternal = r.internalOrExternal;
    }
    /// <summary>
    /// Element and geometry are optional, and their indices stay 0 when null. The space must not be
    /// null, since its model and index are read first, and the new relation is added to its
    /// BoundaryRelations at once.
    /// </summary>
    internal IfcRelSpaceBoundary(IfcSpace space, IfcElement element, STPEntity geometry, IfcPhysicalOrVirtualEnum physicalOrVirtual, IfcInternalOrExternalEnum internalOrExternalBoundary, List<int> genData)
      : base(space.Model, genData)
    {
      RelatingSpaceIndex = space.Index;
      if (element != null)
        RelatedElementIndex = element.Index;
      if (geometry != null)
        ConnectionGeometryIndex = geometry.Index;
      physical = physicalOrVirtual;
      internalOrExternal = internalOrExternalBoundary;
      space.BoundaryRelations.Add(this);
    }

    internal static IfcRelSpaceBoundary Parse(string strDef)
    {
      IfcRelSpaceBoundary r = new IfcRelSpaceBoundary();
      int ipos = 0;
      // Fields are split from the raw attribute text and read starting at position 0.
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelSpaceBoundary r, List<string> arrFields, ref int ipos)
    {
      IfcRelConnects.parseFields(r, arrFields, ref ipos);
      r.RelatingSpaceIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      r.RelatedElementIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      r.ConnectionGeometryIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      // Enumeration fields arrive wrapped in dots, as .NOTDEFINED., so the dots are removed before
      // Enum.Parse, which throws on a name the enum lacks.
      r.physical = (IfcPhysicalOrVirtualEnum)Enum.Parse(typeof(IfcPhysicalOrVirtualEnum), arrFields[ipos++].Replace(".", ""));
      r.internalOrExternal = (IfcInternalOrExternalEnum)Enum.Parse(typeof(IfcInternalOrExternalEnum), arrFields[ipos++].Replace(".", ""));
    }
    internal override string STPData()
    {
      // Writes the base attributes, then the three ids, then both enums wrapped in dots, in the
      // order parseFields reads them.
      return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingSpaceIndex) + "," + UtilityIFC.Options.FormatId(RelatedElementIndex)
        + "," + UtilityIFC.Options.FormatId(ConnectionGeometryIndex) + ",." + physical.ToString() + ".,." + internalOrExternal.ToString() + ".";
    }
    internal override void LinkToElements()
    {
      // The Contains check stops a relation already added by the building constructor from being
      // listed twice; a space index that does not resolve to an IfcSpace is ignored.
      IfcSpace s = mModel.Entities[RelatingSpaceIndex] as IfcSpace;
      if (s != null && !s.BoundaryRelations.Contains(this))
        s.BoundaryRelations.Add(this);
    }
  }

  /// <summary>
  /// ENTITY IfcRelSpaceBoundary1stLevel: ParentBoundary.
  /// </summary>
  public partial class IfcRelSpaceBoundary1stLevel : IfcRelSpaceBoundary
  {
    internal static string FirstLevelKeyWord = "IFCRELSPACEBOUNDARY1STLEVEL";
    public override string KeyWord { get { return FirstLevelKeyWord; } }
    internal int ParentBoundaryIndex;

    internal IfcRelSpaceBoundary1stLevel() { }
    internal IfcRelSpaceBoundary1stLevel(IfcRelSpaceBoundary1stLevel r) : base(r) { ParentBoundaryIndex = r.ParentBoundaryIndex; }

    /// <summary>
    /// Hides the base Parse so this subtype is built; the shared counter lets the inherited fields
    /// be read before ParentBoundaryIndex.
    /// </summary>
    internal new static IfcRelSpaceBoundary1stLevel Parse(string strDef)
    {
      IfcRelSpaceBoundary1stLevel r = new IfcRelSpaceBoundary1stLevel();
      int ipos = 0;
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelSpaceBoundary1stLevel r, List<string> arrFields, ref int ipos)
    {
      IfcRelSpaceBoundary.parseFields(r, arrFields, ref ipos);
      // The parent boundary comes after every field of IfcRelSpaceBoundary.
      r.ParentBoundaryIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      // Appended last, matching the position parseFields reads it from.
      return base.STPData() + "," + UtilityIFC.Options.FormatId(ParentBoundaryIndex);
    }
  }

  /// <summary>
  /// ENTITY IfcRelSpaceBoundary2ndLevel: CorrespondingBoundary.
  /// </summary>
  public partial class IfcRelSpaceBoundary2ndLevel : IfcRelSpaceBoundary1stLevel
  {
    internal static string SecondLevelKeyWord = "IFCRELSPACEBOUNDARY2NDLEVEL";
    public override string KeyWord { get { return SecondLevelKeyWord; } }
    internal int CorrespondingBoundaryIndex;

    internal IfcRelSpaceBoundary2ndLevel() { }
    internal IfcRelSpaceBoundary2ndLevel(IfcRelSpaceBoundary2ndLevel r) : base(r) { CorrespondingBoundaryIndex = r.CorrespondingBoundaryIndex; }

    internal new static IfcRelSpaceBoundary2ndLevel Parse(string strDef)
    {
      IfcRelSpaceBoundary2ndLevel r = new IfcRelSpaceBoundary2ndLevel();
      int ipos = 0;
      parseFields(r, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return r;
    }
    protected static void parseFields(IfcRelSpaceBoundary2ndLevel r, List<string> arrFields, ref int ipos)
    {
      IfcRelSpaceBoundary1stLevel.parseFields(r, arrFields, ref ipos);
      // Read after ParentBoundaryIndex, so a second-level record carries both extra fields at its
      // end.
      r.CorrespondingBoundaryIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
    }
    internal override string STPData()
    {
      return base.STPData() + "," + UtilityIFC.Options.FormatId(CorrespondingBoundaryIndex);
    }
  }
}
