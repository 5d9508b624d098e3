namespace DALSALIO.IFC
{
  using Rhino.DocObjects;
  using System.Collections.Generic;

  /// <summary>
  /// Select type
  /// </summary>
  /// <remarks>
  /// Must be implemented in ENTITY types: IfcRepresentationItem, IfcPresentationStyle (inc IfcDraughtingCalloutElement)
  /// </remarks>
  public interface IfcStyleAssignmentSelect : IfcInterface
  {
    /// <summary>
    /// Duplicate returns the select type, so callers must cast it back to the concrete entity.
    /// </summary>
    IfcStyleAssignmentSelect Duplicate();
    List<IfcStyledItem> StyledItems { get; }
    /// <summary>
    /// The attributes are taken from the host drawing object to set up the style.
    /// </summary>
    void setAtts(ObjectAttributes atts);
  }
}
