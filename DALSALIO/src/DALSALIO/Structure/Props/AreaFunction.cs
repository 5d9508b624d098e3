/*
 * Enum of area functions; SLAB is value zero and thus the default.
 */
namespace DALSALIO.Structure.Props
{
    public enum AreaFunction
    {
        SLAB, WALL, SHEET, Other
    }
}
