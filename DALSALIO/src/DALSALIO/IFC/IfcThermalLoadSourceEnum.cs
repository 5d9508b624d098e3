namespace DALSALIO.IFC
{
  using System.Linq;

  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcThermalLoadSourceEnum
  {
    /// <summary>
    /// The using directive above is not needed here. Each name matches the dotted exchange form
    /// noted beside it, so keep the spelling unchanged. PEOPLE is zero and the default value.
    /// </summary>
    PEOPLE, //.PEOPLE.	Loads originating from people.
    LIGHTING, //.LIGHTING.	Lighting
    EQUIPMENT, //.EQUIPMENT.	Loads originating from equipment other than HVAC equipment or lighting.
    VENTILATIONINDOORAIR, //.VENTILATIONINDOORAIR.	Internal load caused by ventilation air from an inside source
    VENTILATIONOUTSIDEAIR, //.VENTILATIONOUTSIDEAIR.	Load associated with ventilation air from outdoors
    RECIRCULATEDAIR, //.RECIRCULATEDAIR.	Internal load caused by recirculated air
    EXHAUSTAIR, //.EXHAUSTAIR.	Load caused by exhaust air leaving the space
    AIREXCHANGERATE, //.AIREXCHANGERATE.	Gain caused by changing air exchange rates
    /// <summary>
    /// A dry-bulb load comes from the temperature difference with the outside boundary, without
    /// solar radiation.
    /// </summary>
    DRYBULBTEMPERATURE, //.DRYBULBTEMPERATURE.	Thermal load caused by temperature difference with specified outside boundary, in absence of solar radiation
    RELATIVEHUMIDITY, //.RELATIVEHUMIDITY.	Thermal load caused by humidity ratio difference with specified outside boundary
    INFILTRATION, //.INFILTRATION.	Load caused by infiltration air
    USERDEFINED,
    NOTDEFINED
  }
}
