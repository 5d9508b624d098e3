namespace Common
{
    /// <summary>
    /// Keys and captions of the layer IFC attributes. IFC_KEY is the key the panel writes the
    /// export type under, and the IFC_COMMON values are the keywords the export compares it with;
    /// the others are placeholders made from their names.
    /// </summary>
    internal static partial class GGStringConstants
    {
        internal static string IFC_KEY = "IFCType";
        internal static string IFCOBJECT_LINK = "«IFCOBJECT_LINK»";
        internal static string IFCOBJECT_URL = "«IFCOBJECT_URL»";
        internal static string IFCObject_Remove = "«IFCObject_Remove»";
        internal static string IFC_Address = "«IFC_Address»";
        internal static string IFC_BuildingStorey = "«IFC_BuildingStorey»";
        internal static string IFC_COMMON_BUILDING = "IFCBUILDING";
        internal static string IFC_COMMON_BUILDINGSTOREY = "IFCBUILDINGSTOREY";
        internal static string IFC_COMMON_SITE = "IFCSITE";
        internal static string IFC_Description = "«IFC_Description»";
        internal static string IFC_LongName = "«IFC_LongName»";
        internal static string IFC_Name = "«IFC_Name»";
        internal static string IFC_None = "«IFC_None»";
        internal static string IFC_OverWrite = "«IFC_OverWrite»";
        internal static string IFC_SiteElevation = "«IFC_SiteElevation»";
        internal static string IFC_True = "«IFC_True»";
    }
}
