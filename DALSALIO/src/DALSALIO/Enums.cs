/*
 * Small enumerations for a yes/no choice, three coordinate axes and IFC attribute kinds.
 */
namespace DALSALIO
{
    public enum ACCEPT
    {
        YES,
        NO
    }

    public enum AXIS
    {
        X,
        Y,
        Z
    }

    public enum IFCAttEnum
    {
        IFCSTOREY,
        IFCTYPE,
        IFCZONE,
        StructAnalysisNature,
        /// <summary>
        /// An alias with the same value as IFCTYPE, so the two names compare equal.
        /// </summary>
        IfcType = IFCTYPE
    }
}
