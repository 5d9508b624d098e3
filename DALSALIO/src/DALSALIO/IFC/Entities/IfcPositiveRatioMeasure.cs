/*
 * Wraps a single ratio value that serves both as a generic value and as a measure.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcPositiveRatioMeasure: a ratio greater than zero, written as IFCPOSITIVERATIOMEASURE(value).
  /// </summary>
  public partial class IfcPositiveRatioMeasure : IfcMeasureValue, IfcValue
  {
    internal double Magnitude;
    public object Value { get { return Magnitude; } }
    public double Measure { get { return Magnitude; } }
    public IfcPositiveRatioMeasure(double value) { Magnitude = value; }
    public string getKW { get { return "IFCPOSITIVERATIOMEASURE"; } }
    /// <summary>
    /// Writes the keyword with the magnitude in parentheses, for example
    /// IFCPOSITIVERATIOMEASURE(0.5) when FormatReal gives 0.5.
    /// </summary>
    public override string ToString() { return getKW + "(" + UtilityIFC.Options.FormatReal(Magnitude) + ")"; }
  }
}
