using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// The material common set under IFC2x3, which has no material property sets of its own:
    /// ENTITY IfcExtendedMaterialProperties (Material, ExtendedProperties, Description, Name)
    /// holding thermal conductivity, mass density and yield strength.
    /// </summary>
    internal class IfcExtendedMaterialProperties : RawStepEntity
    {
        internal static string ExtendedKeyWord = "IFCEXTENDEDMATERIALPROPERTIES";
        public override string KeyWord { get { return ExtendedKeyWord; } }

        internal IfcExtendedMaterialProperties(IfcMaterial material, double thermalConductivity, double massDensity, double yieldStrength, List<int> genData) : base(material.ModelContext, genData)
        {
            List<IfcProperty> properties = new List<IfcProperty>
            {
                new IfcPropertySingleValue(material.ModelContext, acf.pmp(186881), "", new IfcReal(thermalConductivity), null, genData),
                new IfcPropertySingleValue(material.ModelContext, acf.pmp(181708), "", new IfcReal(massDensity), null, genData),
                new IfcPropertySingleValue(material.ModelContext, acf.pmp(17016), "", new IfcPressureMeasure(yieldStrength), null, genData)
            };
            Fields = new List<string> { UtilityIFC.Options.FormatRefValue(material.Index), UtilityIFC.Options.FormatRefs(properties.ConvertAll(p => p.Index)), "$", UtilityIFC.Options.WrapBString("") };
        }
    }
}
