namespace DALSALIO.IFC
{
  /// <summary>
  /// SELECT IfcSimpleValue: the simple measure and text values; each writes itself by ToString.
  /// </summary>
  public interface IfcSimpleValue : IfcValue { }

  /// <summary>
  /// SELECT IfcSegmentIndexSelect: IfcLineIndex or IfcArcIndex; each writes itself by ToString.
  /// </summary>
  public interface IfcSegmentIndexSelect { }

  /// <summary>
  /// SELECT IfcPresentationStyleSelect: the presentation styles.
  /// </summary>
  public interface IfcPresentationStyleSelect : IfcInterface { }
}

namespace DALSALIO.IFC
{
  /// <summary>
  /// An entity that the parametric relations refer to by its id.
  /// </summary>
  internal interface IIfcParametricValueSelect
  {
    int Index { get; }
  }
}

/// <summary>
/// Marks the presentation items that can fill an area.
/// </summary>
internal interface IFillable { }
