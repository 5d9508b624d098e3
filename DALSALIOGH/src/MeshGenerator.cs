/// <summary>
/// How finely the preview mesh of an IFC entity is made.
/// </summary>
internal partial class MeshGenerator
{
    /// <summary>
    /// ExportMedium and Full are other names of Quality; Planar meshes flat parts such as plates;
    /// GEOMETRY_DEPENDENT remeshes on every call.
    /// </summary>
    internal enum MeshQuality
    {
        Jagged,
        Quality,
        Planar,
        GEOMETRY_DEPENDENT,
        Tiny,
        Small,
        ExportMedium = Quality,
        Full = Quality
    }
}
