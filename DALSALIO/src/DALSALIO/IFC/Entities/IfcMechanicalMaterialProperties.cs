/*
 * Holds the mechanical values of a material and keeps that material's list of property entities in
 * step with it. A built entity adds itself to the material's list at once. A parsed one only has
 * the material's id, so RegisterReferences adds the back link later, once the material can be
 * resolved. Parse and STPData handle the material id and five numbers in the same fixed order.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC {
  /// <summary>
  /// ENTITY IfcMechanicalMaterialProperties (IFC2x3): Material, DynamicViscosity, YoungModulus,
  /// ShearModulus, PoissonRatio, ThermalExpansionCoefficient.
  /// </summary>
  public partial class IfcMechanicalMaterialProperties : STPEntity {
    internal static string MaterialKeyWord = "IFCMECHANICALMATERIALPROPERTIES";
    public override string KeyWord { get { return MaterialKeyWord; } }

    internal int MaterialIndex;
    internal double DynamicViscosity, YoungModulus, ShearModulus, PoissonRatio, ThermalExpansionCoefficient;
    /// <summary>
    /// Looked up through the model on each access; null when the id is not a material.
    /// </summary>
    internal IfcMaterial Material { get { return mModel.Entities[MaterialIndex] as IfcMaterial; } }

    internal IfcMechanicalMaterialProperties() : base() { }
    internal IfcMechanicalMaterialProperties(IfcMechanicalMaterialProperties p) : base(p) {
      MaterialIndex = p.MaterialIndex;
      DynamicViscosity = p.DynamicViscosity;
      YoungModulus = p.YoungModulus;
      ShearModulus = p.ShearModulus;
      PoissonRatio = p.PoissonRatio;
      ThermalExpansionCoefficient = p.ThermalExpansionCoefficient;
    }
    internal IfcMechanicalMaterialProperties(IfcMaterial material, double dynamicViscosity, double youngModulus, double shearModulus, double poissonRatio, double thermalExpansion, List<int> genData)
      : base(material.Model, genData) {
      MaterialIndex = material.Index;
      DynamicViscosity = dynamicViscosity;
      YoungModulus = youngModulus;
      ShearModulus = shearModulus;
      PoissonRatio = poissonRatio;
      ThermalExpansionCoefficient = thermalExpansion;
      // The back link is set here, so RegisterReferences finds it present and does not add it
      // twice.
      material.mHasPropertiesSS.Add(this);
    }

    internal static IfcMechanicalMaterialProperties Parse(string strDef) {
      IfcMechanicalMaterialProperties p = new IfcMechanicalMaterialProperties();
      int ipos = 0;
      ParseAttributes(p, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return p;
    }
    /// <summary>
    /// Consumes six fields from ipos in the order STPData writes them: the material id, then the
    /// five numbers.
    /// </summary>
    internal static void ParseAttributes(IfcMechanicalMaterialProperties p, List<string> arrFields, ref int ipos) {
      p.MaterialIndex = UtilityIFC.Options.ParseId(arrFields[ipos++]);
      p.DynamicViscosity = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
      p.YoungModulus = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
      p.ShearModulus = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
      p.PoissonRatio = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
      p.ThermalExpansionCoefficient = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
    }
    internal override string STPData() {
      return UtilityIFC.Options.FormatId(MaterialIndex) + "," + UtilityIFC.Options.FormatDouble(DynamicViscosity) + ","
        + UtilityIFC.Options.FormatDouble(YoungModulus) + "," + UtilityIFC.Options.FormatDouble(ShearModulus) + ","
        + UtilityIFC.Options.FormatDouble(PoissonRatio) + "," + UtilityIFC.Options.FormatDouble(ThermalExpansionCoefficient);
    }
    internal override void RegisterReferences() {
      IfcMaterial m = Material;
      // The Contains check keeps the list free of duplicates when this runs for an entity the
      // constructor already linked.
      if (m != null && !m.mHasPropertiesSS.Contains(this))
        m.mHasPropertiesSS.Add(this);
    }
  }
}
