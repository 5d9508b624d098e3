/*
 * Wraps a double as an IFC decimal measure. Value and Measure both return the stored magnitude,
 * and ToString writes the keyword around the magnitude as formatted by the shared real formatter.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcDecimalMeasure: a decimal number, written as IFCDECIMALMEASURE(value).
  /// </summary>
  public partial class IfcDecimalMeasure : IfcMeasureValue, IfcValue
  {
    internal double Magnitude;
    public object Value { get { return Magnitude; } }
    public double Measure { get { return Magnitude; } }
    public IfcDecimalMeasure(double value) { Magnitude = value; }
    public string getKW { get { return "IFCDECIMALMEASURE"; } }
    public override string ToString() { return getKW + "(" + UtilityIFC.Options.FormatReal(Magnitude) + ")"; }
  }
}
