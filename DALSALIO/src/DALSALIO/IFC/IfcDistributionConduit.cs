/*
 * Defines an IFC distribution conduit. It is a distribution system subtype whose only addition is
 * its own STEP keyword. Construction, copying and attribute reading are all handed to the base
 * class.
 */
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public class IfcDistributionConduit : IfcDistributionSystem
  {
    internal IfcDistributionConduit() : base() { }
    internal IfcDistributionConduit(IfcDistributionConduit ifcC) : base(ifcC) { }

    internal IfcDistributionConduit(IfcSpatialElement relateto, string name, string description, IfcDistributionSystemEnum st, List<int> ownHist)
      : base(relateto, name, description, st, ownHist)
    {

    }

    public override string KeyWord { get => KeyWordValue; }
    internal static string KeyWordValue = "IFCDISTRIBUTIONCONDUIT";

    /// <summary>
    /// Splits the entity definition into parameter strings. The base ParseAttributes then fills the
    /// new conduit, starting at field zero.
    /// </summary>
    static new internal IfcDistributionConduit Parse(string strDef)
    {
      IfcDistributionConduit ifcDC = new IfcDistributionConduit();
      int indxfld = 0;
      List<string> params_ = UtilityIFC.Options.SplitParams(strDef);
      ParseAttributes(ifcDC, params_, ref indxfld);
      return ifcDC;
    }


  }

}
