using System.Collections.Generic;
using DALSALIO.IFC;

// Another name under which the property-set components reach the core's material properties
// (as in EntityAliases.cs).

internal class oa : IfcMaterialProperties
{
    internal oa(string name, List<IfcProperty> properties, IfcMaterialDefinition material, List<int> genData) : base(name, properties, material, genData) { }
}
