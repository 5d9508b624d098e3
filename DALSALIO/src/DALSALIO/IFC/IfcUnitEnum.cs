/*
 * Public enum of the kinds of quantity a unit can measure, alphabetical from ABSORBEDDOSEUNIT at
 * zero to VOLUMEUNIT at 28.
 */
namespace DALSALIO.IFC
{
  using RMA.OpenNURBS;

  /// <summary>
  /// Schema definition measure based on standard ISO TS 10303-41: 2005
  /// </summary>
  public enum IfcUnitEnum
  {
    ABSORBEDDOSEUNIT,
    AMOUNTOFSUBSTANCEUNIT,
    AREAUNIT,
    DOSEEQUIVALENTUNIT,
    ELECTRICCAPACITANCEUNIT,
    ELECTRICCHARGEUNIT,
    ELECTRICCONDUCTANCEUNIT,
    ELECTRICCURRENTUNIT,
    ELECTRICRESISTANCEUNIT,
    ELECTRICVOLTAGEUNIT,
    ENERGYUNIT,
    FORCEUNIT,
    FREQUENCYUNIT,
    ILLUMINANCEUNIT,
    INDUCTANCEUNIT,
    LENGTHUNIT,
    LUMINOUSFLUXUNIT,
    LUMINOUSINTENSITYUNIT,
    MAGNETICFLUXDENSITYUNIT,
    MAGNETICFLUXUNIT,
    MASSUNIT,
    PLANEANGLEUNIT,
    POWERUNIT,
    PRESSUREUNIT,
    RADIOACTIVITYUNIT,
    SOLIDANGLEUNIT,
    THERMODYNAMICTEMPERATUREUNIT,
    TIMEUNIT,
    VOLUMEUNIT,

    /// <summary>
    /// USERDEFINED stands apart at value 29, and there is no NOTDEFINED member, so an unset field
    /// of this type reads as ABSORBEDDOSEUNIT.
    /// </summary>
    USERDEFINED,
  }
}
