/*
 * Public enum of task kinds, alphabetical from ATTENDANCE at zero to RENOVATION at 11, then
 * USERDEFINED and NOTDEFINED.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcTaskTypeEnum
  {
    ATTENDANCE,
    CONSTRUCTION,
    DEMOLITION,
    DISMANTLE,
    DISPOSAL,
    INSTALLATION,
    LOGISTIC,
    MAINTENANCE,
    MOVE,
    OPERATION,
    REMOVAL,
    RENOVATION,
    USERDEFINED,
    NOTDEFINED
  }
}
