namespace DALSALIO
{
    /// <summary>
    /// Keywords of the structure material records; each keyword is its own name.
    /// </summary>
    internal static partial class STRUCTURE
    {
        internal const string STR_MAT_ELAST_ISO = "STR_MAT_ELAST_ISO";
        internal const string STR_MAT_FABRIC = "STR_MAT_FABRIC";
    }
}
