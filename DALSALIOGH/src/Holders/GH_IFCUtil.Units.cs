internal partial class GH_IFCUtil
{
    /// <summary>
    /// Turns a length in the active document's units into metres.
    /// </summary>
    internal static double RhinoLengthConversionFactor
    {
        get { return Rhino.RhinoMath.UnitScale(Rhino.RhinoDoc.ActiveDoc.ModelUnitSystem, Rhino.UnitSystem.Meters); }
    }
}
