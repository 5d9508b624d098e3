using System.Collections.Generic;
using DALSALIO.IFC;

// Other names under which the property-set components reach the core's measure values and
// material properties (as in EntityAliases.cs). A name given to unlike quantities is a plain real.

/// <summary>Thermal conductivity.</summary>
internal class yb : IfcReal { internal yb(double v) : base(v) { } }
/// <summary>Mass density or thermal conductivity.</summary>
internal class yr : IfcReal { internal yr(double v) : base(v) { } }
/// <summary>Yield strength.</summary>
internal class xy : IfcPressureMeasure { internal xy(double v) : base(v) { } }
/// <summary>Young's modulus, thermal expansion coefficient or a height.</summary>
internal class yt : IfcReal { internal yt(double v) : base(v) { } }
/// <summary>Shear modulus.</summary>
internal class ya : IfcPressureMeasure { internal ya(double v) : base(v) { } }
/// <summary>A reference mark.</summary>
internal class yz : IfcIdentifier { internal yz(string v) : base(v) { } }
/// <summary>A width.</summary>
internal class yh : IfcPositiveLengthMeasure { internal yh(double v) : base(v) { } }

internal class oa : IfcMaterialProperties
{
    internal oa(string name, List<IfcProperty> properties, IfcMaterialDefinition material, List<int> genData) : base(name, properties, material, genData) { }
}
