namespace DALSALIO.IFC
{
  using System.Linq;

  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcShadingDeviceTypeEnum
  {
    /// <summary>
    /// The default is JALOUSIE because it is declared first; the using directive above is not
    /// needed by this enum.
    /// </summary>
    JALOUSIE,
    SHUTTER,
    /// <summary>
    /// The trailing comment text ends mid-word and carries no meaning for the value.
    /// </summary>
    AWNING, //	Roof-like construction made of plastic or cloth, which projects from a building partially sheltering an open area, especially over a door or window to provide shade and a waterproof covering; a similar projection formed from an extension of a rooflikely.
    USERDEFINED,
    NOTDEFINED,
  }
}
