/*
 * Public enum of duct connection kinds; OTHER and NONE take 13 and 14, before USERDEFINED at 15
 * and NOTDEFINED at 16.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum PEnum_DuctConnectionType
  {
    BEADEDSLEEVE,
    COMPRESSION,
    CRIMP,
    DRAWBAND,
    DRIVESLIP,
    FLANGED,
    OUTSIDESLEEVE,
    SLIPON,
    SOLDERED,
    SSLIP,
    STANDINGSEAM,
    SWEDGE,
    WELDED,
    OTHER,
    NONE,
    USERDEFINED,
    NOTDEFINED,
  }
}
