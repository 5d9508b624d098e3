/*
 * Defines section insertion points and a cross-section property with a catalogue flag, a
 * definition string and geometry.
 */
using DALSALIO.Geometry;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// DEFAULT is value zero, so an unset InsertPoint reads as DEFAULT.
    /// </summary>
    public enum InsertPoint
    {
        DEFAULT, CENTROID, TOPLEFT, TOPMID, TOPRIGHT, MIDLEFT, MID, MIDRIGHT, BOTLEFT, BOTMID, BOTRIGHT
    }
    public interface IStructCrossSectProfile : IStructProperty
    {
        bool IsCatalogue { get; }
        IStructCrossSectGeom Geometry { get; }
        string Def { get; set; }
    }
}
