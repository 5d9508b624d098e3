using System.IO;
using System.IO.Compression;
using DALSALIO.SectionCatalogue;
using DALSALIO.Structure.Props;
using Xunit;

namespace DALSALIO.Tests
{
	public class CoreRestTests
	{
		[Fact]
		public void UnitFactorsConvertFromSI()
		{
			Assert.Equal(1.0e-3, Units.getForceUnitFactor(Units.Force.kN));
			Assert.Equal(1.0e6, Units.getAreaUnitFactor(Units.Area.mm2));
			// A square metre is 1550 square inches (39.37 squared), not 39.37.
			Assert.Equal(39.3700787 * 39.3700787, Units.getAreaUnitFactor(Units.Area.inch2), 3);
			Assert.Equal(1.0e-6, Units.GetPressureUnitFactor(Units.Stress.MPa));
			Assert.Equal(1.0 / Units.MetreToFeet, Units.FeetToMetre, 12);
		}

		[Fact]
		public void IfcLengthUnitNamesGiveFactorsToMetres()
		{
			Assert.Equal(0.001, Units.getXformUnitToSI(" millimetres "));
			Assert.Equal(0.3048, Units.getXformUnitToSI("FEET"));
			Assert.Equal(1.0, Units.getXformUnitToSI("METRES"));
			// An unknown unit is reported and taken as metres.
			Assert.Equal(1.0, Units.getXformUnitToSI("FURLONG"));
		}

		[Fact]
		public void UnitNamesParseAndUnknownForceGoesToTheUserSlot()
		{
			Assert.Equal(Units.Length.mm, Units.parseLength("MM", 0));
			Assert.Equal(Units.Force.kN, Units.parseForce("kn", 0));
			Assert.Equal(Units.Force.user, Units.parseForce("dyn", 1.0e5));
			Assert.Equal(1.0e5, Units.getForceUnitFactor(Units.Force.user));
			Assert.Equal(Units.Stress.GPa, Units.parseStress("GPa", 0));
			Assert.Equal(Units.Stress.user, Units.parseStress("bar", 0));
		}

		[Fact]
		public void CatalogueFindsASectionByName()
		{
			StructCatalogueCollection cat = new StructCatalogueCollection();
			StructRegCollection reg = new StructRegCollection("Test");
			StructPropCollection family = new StructPropCollection("HEA", "HEA");
			StructIProperties hea200 = new StructIProperties("HEA200", 0.19, 0.2, 0.0065, 0.01, 0.018);
			family.AddSection(hea200);
			reg.AddProfile(family);
			cat.Groups.Insert(0, reg);

			StructBaseProperties found = cat.ResolveProperties("HEA 200");
			Assert.Same(hea200, found);
			// A catalogue section is named by its title.
			Assert.True(found.isEditable);
			Assert.Equal("HEA200", found.ToString());
			Assert.Null(cat.ResolveProperties("HEM 300"));
			// The region owning a section is found by its title, in any case.
			Assert.Same(reg, cat.hfy("hea200"));
			Assert.Null(cat.hfy("HEM300"));
		}

		[Fact]
		public void CatalogueMakesAHollowSectionFromItsName()
		{
			StructBaseProperties rhs = new StructCatalogueCollection().LookupProperties("RHS", "RHS100x50x5", false);
			StructRHSProperties r = Assert.IsType<StructRHSProperties>(rhs);
			Assert.Equal(0.1, r.Height, 9);
			Assert.Equal(0.05, r.Width, 9);
			Assert.Equal(0.005, r.WebThickness, 9);
		}

		[Fact]
		public void SectionTextParsesToARectangle()
		{
			// 'R', width, 'x', depth in millimetres.
			StructRectProperties rect = Assert.IsType<StructRectProperties>(StructBaseProperties.Parse("R200x300"));
			Assert.Equal(0.3, rect.Height, 9);
			Assert.Equal(0.2, rect.Width, 9);
			Assert.Equal("R200x300", rect.ToString());
		}

		[Fact]
		public void BcfArchiveOpensWithItsProjectFile()
		{
			string path = Path.Combine(Path.GetTempPath(), "rest_test_" + System.Guid.NewGuid().ToString("N") + ".bcfzip");
			try
			{
				using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
				{
					using (StreamWriter w = new StreamWriter(zip.CreateEntry(ResourceStrings.LookupString(6446)).Open()))
						w.Write("<?xml version=\"1.0\"?><A><B/></A>");
					using (StreamWriter w = new StreamWriter(zip.CreateEntry("t1/m" + ResourceStrings.LookupString(6621)).Open()))
						w.Write("<?xml version=\"1.0\"?><A/>");
				}
				Markup markup = BcfArchiveLoader.OpenBcfArchive(path);
				Assert.NotNull(markup);
				Assert.NotNull(markup.projectInfo);
				Assert.Equal("", markup.projectInfo.projectId);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void BcfArchiveThatIsNoZipThrows()
		{
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText(path, "not a zip");
				Assert.ThrowsAny<InvalidDataException>(() => BcfArchiveLoader.OpenBcfArchive(path));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void LicenceCheckRefusesWithNoLicencePresent()
		{
			string message = "";
			Assert.NotEqual(LicenseManager.LicenseStatus.Granted, LicenseManager.ValidateLicenseOffline(ref message));
			Assert.NotEqual(LicenseManager.LicenseStatus.Granted, LicenseManager.ValidateLicenseWithMessage(ref message));
			Assert.False(LicenseManager.LicenseActive);
		}
	}
}
