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

  public abstract partial class STPEntity {
    // Two names of the one set of switches.
    internal MeshDisplaySettings _DS { get { return MeshDisplaySettings.Global; } }
    internal MeshDisplaySettings fDE_Global { get { return MeshDisplaySettings.Global; } }
  }
}
