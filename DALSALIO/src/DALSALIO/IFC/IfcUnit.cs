namespace DALSALIO.IFC
{
  /// <remarks>
  /// Must be implemented in ENTITY types: IfcDimensionalExponents, IfcDerivedUnit, IfcMonetaryUnit, IfcNamedUnit
  /// </remarks>
  public interface IfcUnit : IfcInterface {
    /// <summary>
    /// Each unit gives access to the model data that holds it.
    /// </summary>
    STPModelData Model { get; }
  }
}
