namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Section data handed to analysis; no section fills it yet.
    /// </summary>
    internal partial class SectionProfileData
    {
    }
}
