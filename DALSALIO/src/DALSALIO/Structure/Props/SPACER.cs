/*
 * Enums for spacer kind and spacer length mode, each numbered explicitly from zero.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
  public enum SPACERTYPE
  {
    GEODESIC = 0,
    FREE = 1,
    BAR = 2
  }

  public enum SPACERLENGTHTYPE
  {
    PROPORTIONAL = 0,
    RATIO = 1,
    PROJECTED_RATIO_XY = 2,
    PROJECTED_RATIO_XX = 3
  }
}
