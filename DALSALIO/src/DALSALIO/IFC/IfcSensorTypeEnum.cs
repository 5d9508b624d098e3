/*
 * Public enum of sensor kinds; the thirteen named sensors take values 0 to 12, then USERDEFINED is
 * 13 and NOTDEFINED is 14.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcSensorTypeEnum
  {
    CO2SENSOR,
    FIRESENSOR,
    FLOWSENSOR,
    GASSENSOR,
    HEATSENSOR,
    HUMIDITYSENSOR,
    LIGHTSENSOR,
    MOISTURESENSOR,
    MOVEMENTSENSOR,
    PRESSURESENSOR,
    SMOKESENSOR,
    SOUNDSENSOR,
    TEMPERATURESENSOR,
    USERDEFINED,
    NOTDEFINED,
  }
}
