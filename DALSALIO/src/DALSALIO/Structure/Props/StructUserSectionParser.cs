namespace DALSALIO.Structure.Props
{
    internal static partial class StructUserSectionParser
    {
        /// <summary>
        /// No user-section format is known here, so such a definition gives no section.
        /// </summary>
        internal static StructBaseProperties Parse(string def, double unitScale)
        {
            return null;
        }
    }
}
