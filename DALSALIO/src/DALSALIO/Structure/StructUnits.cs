/*
 * Force and pressure unit enums; N and Pa have value zero, so they are the defaults.
 */
namespace DALSALIO.Structure {

  public enum UNITFORCE
  {
    N, kN, MN, lbf, kip
  }
  public enum UNITPRESSURE
    {
    Pa, kPa, MPa, GPa, psi, psf, ksi
    }
}
