using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{ // IfcPile.PredefinedType : IfcPileTypeEnum; // OPTIONAL; 
  // IfcPile.ConstructionType : IfcPileConstructionEnum; // OPTIONAL;  
  /// <summary> Defines a particular occurrence of a pile. A pile is a foundation element, typically used to provide localized support or is used to transfer loads to a deep grade soils or bedrock. </summary>
  public class IfcPile : IfcBuildingElement
  { // instance attributes
    /// <summary>
    /// A pile occurrence: the building-element fields followed by the pile kind and the
    /// construction type.
    /// </summary>
    internal static string PileKeyWord = "IFCPILE";
    public override string KeyWord => PileKeyWord;
    internal IfcPileTypeEnum pileKind = IfcPileTypeEnum.NOTDEFINED;
    /// <summary> Predefined generic types for a pile that are specific to the software application in use. </summary> 
    public IfcPileTypeEnum PredefinedType { get { return pileKind; } set { pileKind = value; } }
    internal IfcPileConstructionEnum constructionType = IfcPileConstructionEnum.NOTDEFINED;

    internal IfcPile() { }
    internal IfcPile(IfcPile a) : base(a) 
    {
      pileKind = a.pileKind;
      constructionType = a.constructionType;
    }
    internal IfcPile(IfcProduct a, IfcRepresentationItem b) : base(a, b, new List<int>()) { }
    internal IfcPile(IfcProduct a, IfcPileType b, IfcRepresentationItem c, List<int> d) : base(a, b, null, c, d) { }
    internal IfcPile(IfcProduct a, IfcRepresentationItem b, List<int> c) : base(a, b, c) { }
    internal IfcPile(IfcProduct a, IfcPileType b, Line c, Vector3d d, List<int> e) :
      base(a, b, c, d, IfcCardinalPointReference.MID, new List<Plane>(), e) { }

    internal static IfcPile Parse(string strDef)
    {
      IfcPile r = new IfcPile();
      int pos = 0;
      var arr = UtilityIFC.Options.Split(strDef);
      ParsePileFields(r, arr, ref pos);
      return r;
    }
    /// <summary>
    /// A NOTDEFINED kind is written as "$" only when the model setting ExportFlag is non-zero; otherwise
    /// it is written as .NOTDEFINED.. A NOTDEFINED construction type is always written as "$".
    /// </summary>
    internal override string STPData()
    {
      return base.STPData() +
        (mModel.ExportFlag != Schema.IFC2x3 && pileKind == IfcPileTypeEnum.NOTDEFINED ? ",$" : ",." + pileKind.ToString() + ".") +
        (constructionType == IfcPileConstructionEnum.NOTDEFINED ? ",$" : ",." + constructionType.ToString() + ".");
    }
    // IFCPILE( 'network_158',#325,$,'0001B:394',#4643,#28959,$,$,$,.PILE.,.WRAPPED_DRIVEN.);
    internal static void ParsePileFields(IfcPile a, List<string> b, ref int c)
    {
      // The base fields must be read first because c advances through the shared field list.
      IfcBuildingElement.parseFields(a, b, ref c);
      string t = b[c++];
      if (t[0] == '.')
        a.pileKind = (IfcPileTypeEnum)Enum.Parse(typeof(IfcPileTypeEnum), t.Replace(".", ""));
      t = b[c++];
      if (t[0] == '.') { a.constructionType = (IfcPileConstructionEnum)Enum.Parse(typeof(IfcPileConstructionEnum), t.Replace(".", "")); }
    }
  }
}
