/*
 * Holds plugin settings, with defaults in field initializers and an encoded date kept in binary.
 * The constructor fills binary when it is empty, decodes it as year, month and day digits, and
 * writes today's date back when the stored date is later than today.
 */
using Rhino.Geometry;
using System;
using System.Windows.Forms;

using DALSALIO.SectionCatalogue;

namespace DALSALIO {
	public class MelmeBexOptions : appSettings {

		internal string binary;
		internal int	daysLicenseLeft;

		internal bool RhinoDocTolerance = true;
		internal bool IFC2x3 = true;
		internal bool groupAggregates = true;
		internal string OwnerRole = "ENGINEER";


		internal CatalogueIndex lastUsed = new CatalogueIndex();

		internal bool newToolbar = true;
		internal bool	bSuppressLicense;

		internal int	maxFaces;
		internal bool	LayersByHierachy;
		internal bool	genBlocks;
		internal bool	cfsMergeFaces;
		internal bool	userTextPset;
		internal bool	ignoretransformSite;

		public MelmeBexOptions() {
			if (string.IsNullOrEmpty(binary)) {
				binary = LicenseCodec.Encode("MTAwMjEwMDM");
			}
			
			System.DateTime today = System.DateTime.Today;

			// The decoded text needs four year digits, then two month digits, then the day digits.
			// Text that is not numeric, or that gives an invalid date, makes int.Parse or the
			// DateTime constructor throw.
			string tAPW = LicenseCodec.Decode(binary);
			DateTime tIET = new DateTime(int.Parse(tAPW.Substring(0, 4)), int.Parse(tAPW.Substring(4, 2)), int.Parse(tAPW.Substring(6)));

			if (today.CompareTo(tIET) < 0) {
				// Builds the same layout that is parsed above, with zero padding, so the stored
				// value reads back through the same Substring positions.
				string yin = today.Year.ToString("0000") + today.Month.ToString("00") + today.Day.ToString("00");
				binary = LicenseCodec.Encode(yin);
			}

		}

		internal string MappingFilenameMaterials = "";
		internal string MappingFilenameProfiles = "";

		//////// IFC 3d properties
		internal bool bSectionFillets = true;

		internal int indexInsertionPoint = 1;
		internal bool bCap = true;
		internal bool bDOT = true;
	}
}
