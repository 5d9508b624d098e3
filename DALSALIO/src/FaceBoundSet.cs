/*
 * Stores a face's bounds as a list of STEP instance names. The list is filled from a list of face
 * bounds, from a single outer bound, by copying, or by parsing one list field after the inherited
 * topological fields. STPData writes the list back inside parentheses.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class FaceBoundSet : IfcTopologicalRepresentationItem
{
 #region Constants

 internal static string KeyWordText = ResourceStrings.LookupString(23342);
 public override string KeyWord => KeyWordText;

 #endregion // Constants

 #region Extended Enumerations

 #endregion // Extended Enumerations

 #region Fields

 internal List<int> BoundIds = new List<int>();

 #endregion // Fields

 internal FaceBoundSet() { }
 internal FaceBoundSet(FaceBoundSet Source) : base(Source)
 {
  // The copy gets its own list, so later edits to either list leave the other unchanged.
  BoundIds = new List<int>(Source.BoundIds.ToArray());
 }
 internal FaceBoundSet(STPModelData Container, List<IfcFaceBound> Bounds, List<int> HasOpenings) : base(Container, HasOpenings)
 {
  BoundIds = Bounds.ConvertAll(x => x.STPfileInstanceName);
 }
 internal FaceBoundSet(STPModelData Container, IfcFaceOuterBound Bounds, List<int> HasOpenings) : base(Container, HasOpenings)
 {
  BoundIds.Add(Bounds.STPfileInstanceName);
 }

 #region Accessors

 #endregion // Accessors

 internal static FaceBoundSet Parse(string strDef)
 {
  FaceBoundSet instance = new FaceBoundSet();


  int fieldIndex = 0;
  ParseFields(instance, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
  return instance;
 }

 internal static void ParseFields(FaceBoundSet instance, List<string> fieldStrings, ref int currIndex)
 {
  IfcTopologicalRepresentationItem.parseFields(instance, fieldStrings, ref currIndex);
  // The bounds are read as one integer list from the first field after the inherited ones.
  instance.BoundIds = UtilityIFC.Options.parseIntList(fieldStrings[currIndex++]);
 }

 internal override string STPData()
 {
  // The ids are joined with the looked-up separator, with none before the first. An empty list
  // yields "()" rather than "$".
  string lstStr = base.STPData() + "(";
  if (BoundIds.Count > 0)
  {
   lstStr += UtilityIFC.Options.formatInt(BoundIds[0]);
  }
  for (int i = 1; i < BoundIds.Count; i++)
  {
   lstStr += ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(BoundIds[i]);
  }
  return lstStr + ")";
 }
}
