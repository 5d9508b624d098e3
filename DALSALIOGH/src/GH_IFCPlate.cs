/// <summary>
/// Wraps a plate and asks for planar mesh quality; the copy constructor casts the other wrapper's
/// Value to a plate and passes it on.
/// </summary>
internal class GH_IFCPlate : DALSALIO.GH.IFC.GH_IFCBuildingElement
{
    internal override MeshGenerator.MeshQuality MeshSettings
    {
        get { return MeshGenerator.MeshQuality.Planar; }
    }

    public GH_IFCPlate() { }
    public GH_IFCPlate(DALSALIO.IFC.IfcPlate a) : base(a) { }
    internal GH_IFCPlate(GH_IFCPlate a) : this((DALSALIO.IFC.IfcPlate)a.Value) { }
}
