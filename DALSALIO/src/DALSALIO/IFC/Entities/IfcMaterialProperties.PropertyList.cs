using System.Collections.Generic;
using DALSALIO.IFC;

internal partial class IfcMaterialProperties
{
    // Name, Description, Properties, Material (the material's model holds the entity).
    internal IfcMaterialProperties(string name, List<IfcProperty> properties, IfcMaterialDefinition material, List<int> genData) : base(material.ModelContext, genData)
    {
        Fields = new List<string> { "'" + UtilityIFC.Options.Encode(name) + "'", "$", UtilityIFC.Options.FormatRefs(properties.ConvertAll(p => p.Index)), UtilityIFC.Options.FormatRefValue(material.Index) };
    }
    // Abstract in IFC2x3, so left out of such a file.
    internal override string STPData() { return ModelContext.IsLegacySchema ? "" : base.STPData(); }
}
