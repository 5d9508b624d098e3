namespace DALSALIO.GH.Structure
{
    /// <summary>
    /// Area units as the components compare them: Unset is a value no unit picker gives, for an
    /// area taken as it stands.
    /// </summary>
    internal static class AreaUnit
    {
        internal const Units.Area Unset = (Units.Area)(-1);
    }
}
