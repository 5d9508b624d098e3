/*
 * Wraps one thermal transmittance value and writes it in STEP form, as the keyword followed by the
 * value in parentheses.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcThermalTransmittanceMeasure: a U-value, in W/(m2 K), written as IFCTHERMALTRANSMITTANCEMEASURE(value).
  /// </summary>
  public partial class IfcThermalTransmittanceMeasure : IfcDerivedMeasureValue, IfcValue
  {
    internal double Magnitude;
    public object Value { get { return Magnitude; } }
    public double Measure { get { return Magnitude; } }
    public IfcThermalTransmittanceMeasure(double value) { Magnitude = value; }
    public string getKW { get { return "IFCTHERMALTRANSMITTANCEMEASURE"; } }
    /// <summary>
    /// Value, Measure and the text all come from the one Magnitude field.
    /// </summary>
    public override string ToString() { return getKW + "(" + UtilityIFC.Options.FormatReal(Magnitude) + ")"; }
  }
}
