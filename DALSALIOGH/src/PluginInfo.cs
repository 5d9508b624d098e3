/*
 * Holds plugin-wide static settings: a lazily read assembly version, a culture name, naming and
 * category strings from HiddenText, and the core's options, which OwnerHistorySettings.Default
 * also exposes.
 */
using System;
using DALSALIO;

internal class PluginInfo
{
    internal static string Version
    {
        get
        {
            // An empty value means the version has not been read yet; if reading it throws, "?"
            // stays, so the lookup is not retried.
            if (string.IsNullOrEmpty(version))
            {
                version = "?";
                try
                {
                    version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                catch (Exception) { }
            }
            return version;
        }
    }

    private static string version = "";  // version

    internal static string Culture = "en-GB";

    /// <summary>
    /// The core's options (VersionInfo.Options); OwnerHistorySettings.Default is another name.
    /// </summary>
    internal static MelmeBexOptions Options { get { return VersionInfo.Options; } }

    /// <summary>
    /// Each string is resolved once, when the type is initialized, through HiddenText.
    /// </summary>
    internal static string NamePrefix = HiddenText.Of("NamePrefix");
    internal static string Category = HiddenText.Of("Category");
    internal static string SubCategory = HiddenText.Of("SubCategory");
    internal static string SUBCATEGORY_1 = HiddenText.Of("SUBCATEGORY_1");
}

internal class OwnerHistorySettings
{
    internal static MelmeBexOptions Default { get { return PluginInfo.Options; } }
}
