/*
 * Holds export option fields with their defaults and, on construction, sets up a time-expiry
 * stamp. The constructor puts an encrypted date string into binary if it is empty, decrypts it and
 * parses it as a date. If today has reached that date, it replaces binary with an encrypted stamp
 * of today's date.
 */
namespace DALSALIO
{
    /// <summary>
    /// Options used for exporting data from the STP Model
    /// </summary>
    public class MelmeBexOptions : appSettings
    {
        /// <summary>
        /// Encrypted date text; the constructor decrypts it and reads characters 0-3 as the year,
        /// 4-5 as the month and the rest as the day.
        /// </summary>
        internal string binary;
        internal int daysLicenseLeft;
        internal bool bSuppressLicense;
        internal int maxFaces;
        internal bool LayersByHierachy;
        internal bool genBlocks;
        internal bool cfsMergeFaces;
        internal bool userTextPset;
        internal bool ignoretransformSite;
        internal bool newToolbar = true;
        internal DALSALIO.SectionCatalogue.CatalogueIndex lastUsed = new DALSALIO.SectionCatalogue.CatalogueIndex();
        internal bool RhinoDocTolerance = true;
        internal bool IFC2x3 = true;
        internal bool groupAggregates = true;
        internal string OwnerRole = ResourceStrings.LookupString(7757);
        internal string MappingFilenameMaterials = "";
        internal string MappingFilenameProfiles = "";
        internal bool bSectionFillets = true;
        internal int indexInsertionPoint = 1;
        internal bool bCap = true;
        internal bool bDOT = true;

        /// <summary>
        /// Initialises the options
        /// </summary>
        public MelmeBexOptions()
        {
            //check is build need to be time-expired
            if (string.IsNullOrEmpty(binary))
            {
                // Seeds binary from a resource string whenever it is still null or empty at this
                // point.
                binary = LicenseService.Encrypt(ResourceStrings.LookupString(120078));
            }

            //time expire 
            System.DateTime now = System.DateTime.Today;
            // int.Parse throws FormatException if the decrypted text is not numeric, and the
            // DateTime constructor throws ArgumentOutOfRangeException for an impossible month or
            // day.
            string yyyymmdd = LicenseService.Decrypt(binary);
            System.DateTime expire = new System.DateTime(
                                int.Parse(yyyymmdd.Substring(0, 4)), int.Parse(yyyymmdd.Substring(4, 2)), int.Parse(yyyymmdd.Substring(6)));
            // DateTime.Today has no time part, so on the expiry day itself the comparison is 0 and
            // this branch runs.
            if (now.CompareTo(expire) >= 0)
            {
                // Rebuilds a date string from today's year, month and day, each formatted with a
                // resource format string, and stores its encryption back in binary.
                string d = now.Year.ToString(ResourceStrings.LookupString(120121)) + now.Month.ToString(ResourceStrings.LookupString(120122)) + now.Day.ToString(ResourceStrings.LookupString(120122));
                binary = LicenseService.Encrypt(d);
            }
        }
    }
}
