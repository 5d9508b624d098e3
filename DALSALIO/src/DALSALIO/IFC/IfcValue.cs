namespace DALSALIO.IFC
{
  /// <summary>
  /// Select type
  /// </summary>
  /// <remarks>
  /// Must be implemented in ENTITY types: IfcTimeOrRatioSelect, IfcTable(Column? Value?), ....
  /// </remarks>
  public interface IfcValue : IStepSerializable
  {
    /// <summary>
    /// getKW is a property despite its name, and Value is boxed as object.
    /// </summary>
    string getKW { get; }
    object Value { get; }
  }
}
