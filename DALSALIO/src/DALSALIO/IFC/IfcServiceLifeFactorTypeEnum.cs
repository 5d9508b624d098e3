/*
 * Internal enum of service-life factor kinds; the letter prefixes A to G order the seven factors
 * as values 0 to 6.
 */
namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  internal enum IfcServiceLifeFactorTypeEnum
  {
    A_QUALITYOFCOMPONENTS,
    B_DESIGNLEVEL,
    C_WORKEXECUTIONLEVEL,
    D_INDOORENVIRONMENT,
    E_OUTDOORENVIRONMENT,
    F_INUSECONDITIONS,
    G_MAINTENANCELEVEL,
    USERDEFINED,
    NOTDEFINED,
  }
}
