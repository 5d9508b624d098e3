internal partial class aab
{
    /// <summary>
    /// The licence dialog's request and import buttons: the core's licence tool and licence-file
    /// import.
    /// </summary>
    internal static void hdt() { LicenseManager.LaunchTool(); }
    internal static void hej() { LicenseManager.ImportLicenseFile(); }
}
