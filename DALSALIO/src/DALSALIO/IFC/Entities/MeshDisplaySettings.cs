namespace DALSALIO.IFC {
  /// <summary>
  /// Preview meshing switches of the Grasshopper plug-in; both off by default, which gives its
  /// coarse preview meshes.
  /// </summary>
  internal partial class MeshDisplaySettings {
    internal static readonly MeshDisplaySettings Global = new MeshDisplaySettings();
    internal bool FullMesh;
    internal bool TessOnlyDefaultSize;
  }
}
