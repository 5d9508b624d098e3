/*
 * Describes a placement as two entity indices, one for its axis placement and one for its parent
 * placement, parsed and written after the base placement fields. Parse runs ReadFields from a
 * cursor at zero, and STPData writes the two refs back in the same order. The Transform getter
 * resolves the axis placement to a plane and turns it into a change-of-basis transform relative to
 * world XY.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class LocalPlacement : IfcObjectPlacement
{

  internal int AxisPlacementId;
  internal int ParentPlacementId;
  internal static string LocalPlacementKeyWord = ResourceStrings.LookupString(8361);
  public override string KeyWord
  {
    get
    {
      return LocalPlacementKeyWord;
    }
  }


  internal LocalPlacement() { }

  internal LocalPlacement(LocalPlacement e) : base(e)
  {
    AxisPlacementId = e.AxisPlacementId;
    ParentPlacementId = e.ParentPlacementId;
  }

  internal static LocalPlacement Parse(string strDef)
  {
    LocalPlacement localPlacement = new LocalPlacement();
    int ipos = 0;
    LocalPlacement.ReadFields(localPlacement, UtilityIFC.Options.ParseAttributes(strDef), ref ipos);
    return localPlacement;
  }

  internal static void ReadFields(LocalPlacement localPlacement, List<string> tokens, ref int ipos)
  {
    IfcObjectPlacement.parseFields(localPlacement, tokens, ref ipos);
    localPlacement.AxisPlacementId = UtilityIFC.Options.ParseID(tokens[ipos++]);
    localPlacement.ParentPlacementId = UtilityIFC.Options.ParseID(tokens[ipos++]);
  }

  internal override string STPData()
  {
    // Writes nothing at all for a legacy schema or for a placement that no product uses.
    bool flag = ModelContext.IsLegacySchema;
    if (flag)
      return "";
    int count = this.Products.Count;
    if (count == 0)
      return "";
    // Appends the axis ref and then the parent ref, each preceded by LookupString(5752), matching
    // the order ReadFields reads them.
    return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.WriteEntityREF(this.AxisPlacementId) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.WriteEntityREF(this.ParentPlacementId);
  }

  public override Rhino.Geometry.Transform Transform
  {
    get
    {
      // The axis index must point to a CurvePlane, because the cast throws otherwise. An invalid
      // plane yields a zero translation, which is the identity transform.
      CurvePlane axisPlacement = (CurvePlane)ModelContext.Entities[this.AxisPlacementId];
      Rhino.Geometry.Plane plane = axisPlacement.CreatePlane();
      if (plane.IsValid)
        return Rhino.Geometry.Transform.ChangeBasis(plane, Rhino.Geometry.Plane.WorldXY);
      return Rhino.Geometry.Transform.Translation(0.0, 0.0, 0.0);
    }
  }
}
