namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Extent of a section along one axis: min, max and the inner faces.
    /// </summary>
    internal partial class SectionExtents
    {
        internal double min;
        internal double max;
        internal double[] innerFaces;
    }
}
