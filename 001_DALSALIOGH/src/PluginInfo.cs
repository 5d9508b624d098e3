using System;
using DALSALIO;
using DALSALIO.OListX;
using DALSALIO.FElement;

internal class PluginInfo
{
    internal static string Version
    {
        get
        {
            // Set to "?" first so a failed reflection lookup still yields a non-empty value and is
            // not retried.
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

    /// <summary>
    /// Empty means not yet resolved; the Version getter fills it on first read.
    /// </summary>
    private static string version = "";  // version

    internal static string Culture = "en-GB";

    internal static MelmeBexOptions Options = new MelmeBexOptions(); 
}
