/*
 * Holds static plug-in settings: the command-name prefix, the plug-in GUID, and IFC file-type
 * labels and extension.
 */
using System;

namespace DALSALIO
{
    internal class ggPluginBasic
    {
        internal static string strCmdPref = "prireVik";
        public static Guid mPlugInID = new Guid("00333CBE-7186-41ab-BD13-E813142D3FEA");

	    internal static string mStrModelType = "IFC";
        internal static string mStrModelTypeAbrev = "IFC";
        internal static string fileDesc = "IndustryFoundationClass BIM (*.ifc)";
        internal static string dlgFileDesc = "IFC BIM Data (*.ifc,*.ifczip)|*.ifc;*.ifczip";
	    internal static string abrev = "IFC";
        internal static string mExt = ".ifc";

        /// <summary>
        /// Static initializers run in textual order, so strCmdPref is already set when this name is
        /// built.
        /// </summary>
        internal static string mLicRequest = strCmdPref + "ZZLicenseRequest";
    }
}
