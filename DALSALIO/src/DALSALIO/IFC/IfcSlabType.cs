using System;
using System.Collections.Generic;

using System.ComponentModel;

using Rhino.Collections;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  /// <summary>
  /// Slab type; the predefined type is always written as an enumeration literal, never as "$".
  /// </summary>
  public class IfcSlabType : IfcBuildingElementType
  {
    internal static string KeyWordType = "IFCSLABTYPE";
    /// <summary>
    /// IFC Keyword for the IfcSlabType object
    /// </summary>
    public override string KeyWord
    {
      get { return KeyWordType; }
    }
    #region fields and properties
    /// <summary>
    /// PreDefinedType enumeration definition
    /// </summary>
    public IfcSlabTypeEnum PredefinedType
    {
      get { return PredefinedTypeValue; }
      set { PredefinedTypeValue = value; }
    }
    internal IfcSlabTypeEnum PredefinedTypeValue = IfcSlabTypeEnum.NOTDEFINED;
    /// <summary>
    /// Shared for the whole process rather than per model.
    /// </summary>
    internal static List<IfcSlabType> AllSlabTypes = new List<IfcSlabType>();
    #endregion

    #region Constructors
    /// <summary>
    /// IfcSLabType constructor
    /// </summary>
    public IfcSlabType() : base()
    {
    }



    /// <summary>
    /// IfcSlabType constructor
    /// </summary>
    /// <param name="m">The STPModelData object that contains all the util.STPnr.generated for the current model.</param>
    /// <param name="name">String containing the value to be used as the instance name</param>
    /// <param name="type">Predefined type for this slab type</param>
    public IfcSlabType(STPModelData m, string name, IfcSlabTypeEnum type)
      : base(m, name, new List<int>())
    {
      PredefinedTypeValue = type;

    }

    internal IfcSlabType(IfcSlabType a)
      : base(a)
    {
      PredefinedTypeValue = a.PredefinedTypeValue;
    }

    /// <summary>
    /// IfcSlabType constructor
    /// </summary>
    /// <param name="name">optional string that gets assigned to the typename and the name of the associated IfcMaterialLayerSet </param>
    /// <param name="ls">associated IfcMaterialLayerSet indicates that the parts that get this type assigned to will have the same materials</param>
    /// <param name="type">predefined type that defines this type</param>
    public IfcSlabType(string name, IfcMaterialLayerSet ls, IfcSlabTypeEnum type)
      : this(name, ls, type, new List<int>())
    {
    }

    /// <summary>
    /// The model comes from the layer set, so ls must not be null; the set becomes the type's
    /// material.
    /// </summary>
    internal IfcSlabType(string name, IfcMaterialLayerSet ls, IfcSlabTypeEnum type, List<int> attributeContributor)
      : base(ls.ModelData, name, attributeContributor)
    {
      PredefinedTypeValue = type;
      MaterialSelect = ls;
    }

    internal static void ReadTypeFields(IfcSlabType a, List<string> strProductDef, ref int nAt)
    {
      IfcBuildingElementType.parseFields(a, strProductDef, ref nAt);
      // This field is required: "$" is not handled here, and Enum.Parse throws on it.
      a.PredefinedTypeValue = (IfcSlabTypeEnum)Enum.Parse(typeof(IfcSlabTypeEnum), strProductDef[nAt++].Replace(".", ""));
    }
    #endregion

    #region Parsing
    internal static IfcSlabType Parse(string strDef)
    {
      IfcSlabType slbt = new IfcSlabType();
      int ipos = 0;
      ReadTypeFields(slbt, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return slbt;
    }

    internal override string STPData()
    {
      return (base.STPData() +
                    ",." + PredefinedTypeValue + ".");
    }
    #endregion
    internal override string ElementTypeDescription
    {
      get
      {
        // USERDEFINED defers to the base description, which can carry the user's own type text.
        return ((PredefinedTypeValue != IfcSlabTypeEnum.USERDEFINED) ? PredefinedTypeValue.ToString() : base.ElementTypeDescription);
      }
    }
    /// <summary>
    /// Lists every enum name, NOTDEFINED and USERDEFINED included, for binding to a Windows Forms
    /// list.
    /// </summary>
    public static BindingList<string> getTypeBindingList()
    {
      BindingList<string> ret = new BindingList<string>();
      foreach (IfcSlabTypeEnum n in Enum.GetValues(typeof(IfcSlabTypeEnum)))
      {
        ret.Add(n.ToString());
      }
      return ret;
    }
  }
}
