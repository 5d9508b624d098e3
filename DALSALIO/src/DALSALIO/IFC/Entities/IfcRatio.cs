namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcRatioMeasure: a ratio of any sign, written as IFCRATIOMEASURE(value).
  /// </summary>
  public partial class IfcRatio : IfcMeasureValue, IfcValue
  {
    internal double Magnitude;
    public object Value { get { return Magnitude; } }
    public double Measure { get { return Magnitude; } }
    public IfcRatio(double value) { Magnitude = value; }
    public string getKW { get { return "IFCRATIOMEASURE"; } }
    public override string ToString() { return getKW + "(" + UtilityIFC.Options.FormatReal(Magnitude) + ")"; }
  }
}
