namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcLogical: a simple value written as IFCLOGICAL(.T.), (.F.) or (.U.).
  /// </summary>
  public partial class IfcLogical : IfcSimpleValue, IfcValue
  {
    internal IfcLogicalEnum Logical;
    public object Value { get { return Logical; } }
    public IfcLogical(IfcLogicalEnum value) { Logical = value; }
    public string getKW { get { return "IFCLOGICAL"; } }
    public override string ToString() { return getKW + "(" + UtilityIFC.Options.StrEnum(Logical) + ")"; }
  }
}
