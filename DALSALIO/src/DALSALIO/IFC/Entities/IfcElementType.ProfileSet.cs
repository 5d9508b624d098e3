using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public abstract partial class IfcElementType
  {
    /// <summary>
    /// The type's material profile set, directly or through its usage; null otherwise.
    /// </summary>
    internal IfcMaterialProfileSet GetMaterialProfileSet()
    {
      IfcMaterialSelect m = MaterialSelect2;
      IfcMaterialProfileSetUsage u = m as IfcMaterialProfileSetUsage;
      return u != null ? u.ForProfileSet : m as IfcMaterialProfileSet;
    }
    // The first product assignment referencing this type, or null.
    internal STPEntity Referenced { get { return ReferencedBy.Count == 0 ? null : ReferencedBy[0]; } }
  }
}
