using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  /// <summary> Defines a particular type of pile, the definitive design which unifies all styles, dimensional attributes 
  ///   and materials. A type inherits its attributes that common to all occurrences of that type. In addition, 
  ///   specific occurrences of the type will have attribute overrides. </summary>
  public class IfcPileType : IfcBuildingElementType
  {
    internal static string PileTypeKeyWord = "IFCPILETYPE";
    public override string KeyWord => PileTypeKeyWord;
    internal IfcPileTypeEnum pileTypeKind = IfcPileTypeEnum.NOTDEFINED;
    /// <summary> Predefined generic types for a pile that are specific to the software application in use. </summary>    
    public IfcPileTypeEnum PredefinedType { get { return pileTypeKind; } set { pileTypeKind = value; } }
    internal IfcPileType() { }
    internal IfcPileType( IfcPileType a) : base(a) { pileTypeKind = a.pileTypeKind; }
    /// <summary>
    /// Creates a named type in the model with the given kind.
    /// </summary>
    public IfcPileType(STPModelData m, string name, IfcPileTypeEnum type) : base(m, name, new List<int>()) { pileTypeKind = type; }
    /// <summary>
    /// Takes its model from the material profile set, so b must not be null.
    /// </summary>
    internal IfcPileType(string a, IfcMaterialProfileSet b, IfcPileTypeEnum c, List<int> d) : 
      base(b.mModel, a, d) 
    { pileTypeKind = c; MaterialSelect = b; }
    /// <summary>
    /// Places one instance of the type through its first representation map, which must exist,
    /// transformed to the plane pln.
    /// </summary>
    internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
    {
      IfcCartesianTransformationOperator3D iMap = new IfcCartesianTransformationOperator3D(this.mModel, pln, genData);
      return new IfcPile(container, this, new IfcMappedItem(RepresentationMaps[0], iMap, genData), genData);
    }
    // IfcPileType : IFCPILETYPE(#51,#48,#49,#50,#29,(#47),#54,'4764:1424',$,$,(#35),'0001B4764300000006164E44000004DC',.INSERT.);
    internal static void ParsePileTypeFields(IfcPileType a, List<string> b, ref int c)
    {
      IfcBuildingElementType.parseFields(a, b, ref c);
      a.pileTypeKind = (IfcPileTypeEnum)Enum.Parse(typeof(IfcPileTypeEnum), b[c++].Replace(".", ""));
    }
    internal static IfcPileType Parse(string strDef)
    {
      IfcPileType r = new IfcPileType();
      int pos = 0;
      var arr = UtilityIFC.Options.Split(strDef);
      ParsePileTypeFields(r, arr, ref pos);
      return r;
    }
    /// <summary>
    /// When the model setting ExportFlag is zero, nothing is written for this type.
    /// </summary>
    internal override string STPData()
    {
      return mModel.ExportFlag == Schema.IFC2x3 ? "" : base.STPData() + "," + "." + pileTypeKind.ToString() + ".";
    }
  }
}
