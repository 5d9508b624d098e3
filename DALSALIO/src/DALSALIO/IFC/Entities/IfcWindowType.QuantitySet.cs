using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public partial class IfcWindowType
  {
    // Overhang depth, left, right and thickness as length quantities of one set linked to this type;
    // the quantity names are hidden strings, so they stay placeholders.
    internal IfcElementQuantity createQuantitySet(double depth, double left, double right, double thickness, List<int> genData)
    {
      List<IfcPhysicalQuantity> q = new List<IfcPhysicalQuantity>();
      foreach (double v in new double[] { depth, left, right, thickness })
        q.Add(new IfcQuantityLength(mModel, "«createQuantitySet." + q.Count + "»", "", null, v, "", genData));
      IfcElementQuantity set = new IfcElementQuantity("«createQuantitySet»", "", q, genData);
      set.AddTypeObject(this);
      return set;
    }
  }
}
