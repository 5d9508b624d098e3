/*
 * Lists SI unit names as an internal enum, so only this assembly can use it; values run
 * alphabetically from AMPERE at zero to WEBER at 29.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>

  internal enum IfcSIUnitName
  {
    AMPERE,
    BECQUEREL,
    CANDELA,
    COULOMB,
    CUBIC_METRE,
    DEGREE_CELSIUS,
    FARAD,
    GRAM,
    GRAY,
    HENRY,
    HERTZ,
    JOULE,
    KELVIN,
    LUMEN,
    LUX,
    METRE,
    MOLE,
    NEWTON,
    OHM,
    PASCAL,
    RADIAN,
    SECOND,
    SIEMENS,
    SIEVERT,
    SQUARE_METRE,
    STERADIAN,
    TESLA,
    VOLT,
    WATT,
    WEBER,
  }
}
