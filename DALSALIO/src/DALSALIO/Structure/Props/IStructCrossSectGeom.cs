/*
 * Contract that builds Rhino geometry for a cross-section at an insertion point: curves, an outer
 * profile, a section brep, and a brep or mesh with optional caps.
 */
namespace DALSALIO.Structure.Props {
  using System.Collections.Generic;

  public interface IStructCrossSectGeom {

    List<Rhino.Geometry.Curve> GetSectCurves(InsertPoint ip, bool fillets);
    Rhino.Geometry.Brep GetBrepSect(InsertPoint ip, bool fillets);
    Rhino.Geometry.Brep GetBrep(InsertPoint ip, bool cap, bool fillets);
    Rhino.Geometry.Mesh GetMesh(InsertPoint ip, bool cap, bool fillets);
    Rhino.Geometry.Curve GetOuterProfileCurve(InsertPoint ip, bool fillets);
  }
}
