namespace DALSALIO.IFC
{
  using Rhino.DocObjects;

  /// <summary>
  /// Select type
  /// </summary>
  public interface IfcSurfaceStyleElementSelect : IfcInterface {
    /// <summary>
    /// Copies style data from the host drawing object's attributes.
    /// </summary>
    void setAtts(ObjectAttributes atts);
  }
}
