namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcThermalLoadTypeEnum
  {
    /// <summary>
    /// There is no USERDEFINED member, so a type outside these three can only be NOTDEFINED.
    /// SENSIBLE is the default.
    /// </summary>
    SENSIBLE, //.SENSIBLE.	Sensible thermal loads such as those transferred between an air handling unit and a terminal unit serving the conditioned space
    LATENT, //.LATENT.	Latent thermal loads related to humidity
    RADIANT, //.RADIANT.	Thermal loads radiated to surfaces within a zone
    NOTDEFINED,
  }
}
