/*
 * xUnit tests for the STEP Part 21 model as a whole and for the value converter it uses. They
 * cover reals, references, strings, flags and IFC GUIDs; whole models written and read as .ifc and
 * .ifczip; and the shape of every written record. BuildModel is the shared fixture: an IFC2x3
 * model set as UtilityIFC.ModelData, with a site, building, storey, project and one extruded wall.
 * Round trips write with WriteFile or ToString, read with LoadEntity or decode into a new
 * STPModelData, and then compare the entities found under each '#id='. Temporary files come from
 * TempFile and are deleted once a test's checks pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DALSALIO.IFC;
using Rhino.Geometry;
using Xunit;

namespace DALSALIO.Tests
{
	public class CoreModelTests
	{
		/// <summary>
		/// A new GUID in the name stops tests running side by side from sharing a file.
		/// </summary>
		static string TempFile(string ext) { return Path.Combine(Path.GetTempPath(), "core_" + Guid.NewGuid().ToString("N") + ext); }

		[Fact]
		public void PlainKeywordEntityWritesItsPart21Line()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			IfcDirection d = new IfcDirection(m, 0, 0, 1);
			// Reals are written with a trailing dot and no zero: 0 becomes "0." and 1 becomes
			// "1.".
			Assert.Equal("#" + d.Index + "=IFCDIRECTION((0.,0.,1.));", d.ToString());
			// Building an entity registers it in the model under its own index.
			Assert.Same(d, m.Entities[d.Index]);
		}

		[Fact]
		public void FieldsAreSplitOnlyAtTopLevelCommas()
		{
			List<string> f = UtilityIFC.Options.Split("'a,b',(#1,(2,3)),$, .T. ,'it''s'");
			// Commas inside quotes or nested parentheses stay within a field, a doubled quote
			// stays part of its string, and blanks around a field are trimmed, so " .T. " gives
			// ".T.".
			Assert.Equal(new[] { "'a,b'", "(#1,(2,3))", "$", ".T.", "'it''s'" }, f);
			// Empty text gives no fields at all, not a single empty field.
			Assert.Empty(UtilityIFC.Options.Split(""));
		}

		[Fact]
		public void NumbersRoundTripAsStepReals()
		{
			IfcValueConverter c = UtilityIFC.Options;
			Assert.Equal("1.", c.FormatDouble(1.0));
			Assert.Equal("-0.25", c.FormatReal(-0.25));
			// An exponent keeps the dot after the mantissa: 1e-5 is written as "1.E-05".
			Assert.Equal("1.E-05", c.FormatDouble(1e-5));
			foreach (double v in new[] { 0.0, 3.0, -2.5, 1e-5, 123456.789, 1.0 / 3.0 })
				Assert.Equal(v, c.ParseReal(c.FormatDouble(v)));
			// ParseDouble also reads a value wrapped in a typed measure.
			Assert.Equal(2.5, c.ParseDouble("IFCLENGTHMEASURE(2.5)"));
			// '$' means unset, and it survives the trip through doubleOptional and back.
			Assert.Equal("$", c.doubleOptional_str(c.doubleOptional("$")));
		}

		[Fact]
		public void IdsAndIdListsRoundTrip()
		{
			IfcValueConverter c = UtilityIFC.Options;
			Assert.Equal("#12", c.FormatRefValue(12));
			Assert.Equal(12, c.ParseRefValue("#12"));
			// 0 is the no-reference value, and it is written and read as '$'.
			Assert.Equal("$", c.FormatRefValue(0));
			Assert.Equal(0, c.ParseRefValue("$"));
			// Blanks after commas are ignored when reading, but FormatRefs writes none.
			Assert.Equal(new List<int> { 1, 22, 333 }, c.ParseRefs("(#1, #22,#333)"));
			Assert.Equal("(#1,#22,#333)", c.FormatRefs(new List<int> { 1, 22, 333 }));
			// An unset list reads as an empty list, not null.
			Assert.Empty(c.ParseRefs("$"));
		}

		[Fact]
		public void StringsAndFlagsRoundTrip()
		{
			IfcValueConverter c = UtilityIFC.Options;
			string text = "it's 5\u00B0 \\ \u00FCber";
			string enc = c.Encode(text);
			// Worked example: the quote is doubled, the backslash is doubled, and each character
			// above ASCII becomes \X2\ with four hex digits and then \X0\. So U+00B0 gives
			// \X2\00B0\X0\.
			Assert.Equal("it''s 5\\X2\\00B0\\X0\\ \\\\ \\X2\\00FC\\X0\\ber", enc);
			Assert.Equal(text, c.Decode(enc));
			// Decode also strips the surrounding quotes of a STEP string.
			Assert.Equal(text, c.Decode("'" + enc + "'"));
			Assert.True(c.ParseFlag(".T."));
			Assert.False(c.ParseFlag(".F."));
			Assert.Equal(".F.", c.FormatBool(false));
			// ".U." reads as UNKNOWN.
			Assert.Equal(IfcLogicalEnum.UNKNOWN, c.ParseLogicalEnum(".U."));
		}

		[Fact]
		public void IfcGuidEncodingRoundTrips()
		{
			Assert.Equal(new string('0', 22), IfcGuid.ToIfcGuid(Guid.Empty));
			// The 22 characters carry 128 bits as 2 + 21 × 6. An all-ones GUID therefore gives
			// only '3' in the 2-bit first place and the top character of the alphabet everywhere
			// else.
			Assert.Equal("3" + new string('$', 21), IfcGuid.ToIfcGuid(new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff")));
			// Fifty random GUIDs each encode to 22 characters and decode back to themselves.
			for (int i = 0; i < 50; i++)
			{
				Guid g = Guid.NewGuid();
				string s = GuidEncoder.Encode(g);
				Assert.Equal(22, s.Length);
				Assert.Equal(g, GuidEncoder.Decode(s));
			}
		}

		[Fact]
		public void GuidTextThatIsNoIfcIdDecodesToEmpty()
		{
			// The callers take Guid.Empty as "no IFC id" and then try the text as a standard GUID or make their own.
			Guid g = Guid.NewGuid();
			Assert.Equal(g, GuidEncoder.Decode(GuidEncoder.Encode(g)));
			// Text that is not an encoded IFC id decodes to Empty without throwing. This covers
			// the hyphenated standard form, free text and the empty string.
			Assert.Equal(Guid.Empty, GuidEncoder.Decode(g.ToString()));
			Assert.Equal(Guid.Empty, GuidEncoder.Decode("Proj A"));
			Assert.Equal(Guid.Empty, GuidEncoder.Decode("Proj A: not an IFC id!"));
			Assert.Equal(Guid.Empty, GuidEncoder.Decode(""));
		}

		[Fact]
		public void OpenModelIsRefusedWithoutALicence()
		{
			string path = TempFile(".ifc");
			// An empty model is written so that there is a real file to try to open.
			new STPModelData(true, Schema.IFC2x3).WriteFile(path);
			// The licence check refuses (or fails) before anything is read.
			IfcContext opened = null;
			// Only TypeInitializationException is caught. Any other exception fails the test, and
			// a model returned despite the check fails the assert.
			try { opened = UtilityIFC.OpenModel(path); } catch (TypeInitializationException) { }
			Assert.Null(opened);
			File.Delete(path);
		}

		/// <summary>
		/// Entities are added to the model as they are built. The project and the wall are kept
		/// only through the model, so their references here are dropped.
		/// </summary>
		static STPModelData BuildModel()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			IfcSite site = new IfcSite(m, "Site", new List<int>());
			IfcBuilding building = new IfcBuilding(site, "Building");
			IfcBuildingStorey storey = new IfcBuildingStorey(building, "Level 1", 0.0);
			new IfcProject(site, "Project", DALSALIO.Units.Length.m);
			IfcRectangleProfileDef profile = new IfcRectangleProfileDef(m, "Wall", 0.2, 5.0);
			// The wall body is a 0.2 by 5.0 rectangle extruded 3.0. Other tests find it as the
			// model's single extruded solid.
			IfcExtrudedAreaSolid body = new IfcExtrudedAreaSolid(profile, Plane.WorldXY, 3.0, new List<int>());
			new IfcWall(storey, body) { Name = "Wall 1" };
			return m;
		}

		/// <summary>
		/// Only entity records start with '#'. Header and section lines are left out.
		/// </summary>
		static List<string> EntityLines(string[] lines) { return lines.Where(l => l.StartsWith("#")).ToList(); }

		[Fact]
		public void ModelIsWrittenWithThePart21EnvelopeAndReadBack()
		{
			STPModelData m = BuildModel();
			string path = TempFile(".ifc");
			Assert.True(m.WriteFile(path));
			string[] lines = File.ReadAllLines(path);
			Assert.Equal("ISO-10303-21;", lines[0]);
			Assert.Equal("HEADER;", lines[1]);
			Assert.Contains("FILE_SCHEMA(('IFC2X3'));", lines);
			Assert.Equal("END-ISO-10303-21;", lines[lines.Length - 1]);
			Assert.Equal("ENDSEC;", lines[lines.Length - 2]);
			List<string> written = EntityLines(lines);
			// Null slots and entities that write "" give no line, so the count covers only
			// entities with text.
			Assert.Equal(m.Entities.Count(e => e != null && e.ToString() != ""), written.Count);
			Assert.Contains(written, l => l.Contains("=IFCWALL("));

			STPModelData read = new STPModelData();
			read.LoadEntity(path);
			// Entities written in plain Part 21 read back into equal entities; lines that hold a
			// hidden-string placeholder (keyword or separator) are not real IFC and are skipped.
			List<string> plain = written.Where(l => l.Contains("=IFC") && !l.Contains("\u00AB")).ToList();
			// These checks keep the loop below from passing on an empty filtered list.
			Assert.Contains(plain, l => l.Contains("=IFCSHAPEREPRESENTATION("));
			Assert.Contains(plain, l => l.Contains("=IFCRELAGGREGATES("));
			foreach (string line in plain)
			{
				int id = int.Parse(line.Substring(1, line.IndexOf('=') - 1));
				// The keyword must match even for entities whose text is not compared below.
				Assert.Equal(m.Entities[id].KeyWord, read.Entities[id].KeyWord);
				// A placement whose product was not read writes nothing; the others write the
				// same line again.
				string again = read.Entities[id].ToString();
				if (again != "") Assert.Equal(line, again);
			}
			File.Delete(path);
		}

		[Fact]
		public void EveryRecordOfASmallModelIsOneWellFormedLine()
		{
			STPModelData m = BuildModel();
			List<int> g = new List<int>();
			Mesh mesh = new Mesh();
			mesh.Vertices.Add(0, 0, 0); mesh.Vertices.Add(1, 0, 0); mesh.Vertices.Add(1, 1, 0); mesh.Vertices.Add(0, 1, 0); mesh.Vertices.Add(0, 0, 1);
			// Five vertices, a unit square at z = 0 plus an apex at (0,0,1), carry one quad and
			// one triangle.
			mesh.Faces.AddFace(0, 1, 2, 3); mesh.Faces.AddFace(0, 1, 4);
			IfcClosedShell shell = new IfcClosedShell(m, mesh, g);
			new IfcFaceBasedSurfaceModel(m, mesh, g);
			// The faces are replaced with two triangles before the triangulated face set is built
			// from the same mesh.
			mesh.Faces.Clear(); mesh.Faces.AddFace(0, 1, 2); mesh.Faces.AddFace(0, 2, 4);
			IfcTriangulatedFaceSet.FromMesh(m, mesh, g);
			new IfcEdgeLoop(m, new Polyline(new[] { new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(1, 1, 0) }), g);
			// Single throws unless BuildModel's wall body is the only extruded solid so far.
			new IfcPresentationLayerAssignment(m, "Layer A", "", new List<IfcLayeredItem> { shell, m.Entities.OfType<IfcExtrudedAreaSolid>().Single() }, "", g);
			new MaterialLayerSetUsage(m, new IfcMaterialLayerSet(new IfcMaterialLayer(m, new IfcMaterial(m, "Concrete", "", ""), 0.2, false, "Core", "", "", 0, g), "LS", "", g), IfcLayerSetDirectionEnum.AXIS2, IfcDirectionSenseEnum.NEGATIVE, 0, g);
			// Composite curves need a view that takes them.
			m.CurrentModelView = ModelView.Ifc2x3Coordination;
			PolyCurve path = new PolyCurve();
			path.Append(new Line(0, 0, 0, 0, 0, 2)); path.Append(new Line(0, 0, 2, 1, 0, 3));
			// The spine follows a composite curve of two lines, with one placement per section.
			new IfcSectionedSpine(new IfcCompositeCurve(m, path), new List<IfcProfileDef> { new IfcRectangleProfileDef(m, "A", 0.2, 0.1), new IfcRectangleProfileDef(m, "B", 0.3, 0.1) },
				new List<IfcAxis2Placement3D> { new IfcAxis2Placement3D(m, Plane.WorldXY), new IfcAxis2Placement3D(m, new Plane(new Point3d(1, 0, 3), Vector3d.ZAxis)) }, g);

			// Lines with a hidden string (a placeholder or a private-use separator) can't be checked; the others must be whole records.
			List<string> lines = m.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.StartsWith("#") && !l.Any(c => c == '\u00AB' || (c >= '\uE000' && c <= '\uF8FF'))).ToList();
			// Each kind of record must survive the filter, so its shape is actually checked below.
			foreach (string k in new[] { "=IFCSECTIONEDSPINE(", "=IFCCLOSEDSHELL(", "=IFCFACEBASEDSURFACEMODEL(", "=IFCPOLYLOOP(", "=IFCEDGELOOP(", "=IFCPRESENTATIONLAYERASSIGNMENT(", "=IFCTRIANGULATEDFACESET(", "=IFCMATERIALLAYERSETUSAGE(" })
				Assert.Contains(lines, l => l.Contains(k));
			foreach (string line in lines)
			{
				// A record starts with '#', digits, '=', an upper-case keyword and '('.
				Assert.Matches(@"^#\d+=[A-Z0-9_]+\(", line);
				Assert.EndsWith(");", line);
				int depth = 0;
				bool quoted = false;
				// The scan stops before the final ';'. Quotes toggle string state, so a doubled
				// quote toggles twice and leaves it unchanged, and characters inside strings are
				// skipped.
				for (int i = line.IndexOf('('); i < line.Length - 1; i++)
				{
					char c = line[i];
					if (c == '\'') quoted = !quoted;
					else if (quoted) continue;
					else if (c == '(') depth++;
					else if (c == ')') depth--;
					// Outside strings, depth may reach zero only at the last ')', at Length - 2.
					// For "#1=X((1.,2.));" the depth goes 1, 2, 1, 0, with the 0 at that last
					// position. A record that closes early, or holds a ';' outside a string,
					// fails.
					Assert.True(c != ';' && (depth > 0 || i == line.Length - 2), line);
				}
				// An odd number of quotes leaves a string open at the end of the record.
				Assert.False(quoted, line);
				// A reference list goes on with references, not bare numbers.
				Assert.DoesNotMatch(@"#\d+, ?\d+[,)]", line);
			}
			// The exact text pins the blank after the layer assignment's '(' and the order of the
			// two enums in the layer set usage.
			Assert.Contains(lines, l => l.Contains("=IFCPRESENTATIONLAYERASSIGNMENT( 'Layer A',"));
			Assert.Contains(lines, l => l.Contains("=IFCMATERIALLAYERSETUSAGE(#") && l.Contains(",.AXIS2.,.NEGATIVE.,"));
		}

		[Fact]
		public void AreaAndVolumeUnitsInFeetAreBuiltOnTheModelsSIUnits()
		{
			// The quantity components define square and cubic feet against the model's own area and volume units.
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			List<int> g = new List<int>();
			// 0.092903 is 0.3048² and 0.028317 is 0.3048³, the square and cubic foot in metre
			// units. Both are tied to the model's own area and volume units.
			IfcConversionBasedUnit area = new IfcConversionBasedUnit(IfcUnitEnum.AREAUNIT, "square_foot", new IfcMeasureWithUnit(0.092903, m.AreaUnit, g), g);
			IfcConversionBasedUnit volume = new IfcConversionBasedUnit(IfcUnitEnum.VOLUMEUNIT, "cubic_foot", new IfcMeasureWithUnit(0.028317, m.VolumeUnit, g), g);
			Assert.EndsWith("(*,.AREAUNIT.,$,.SQUARE_METRE.);", m.AreaUnit.ToString());
			Assert.EndsWith("(*,.VOLUMEUNIT.,$,.CUBIC_METRE.);", m.VolumeUnit.ToString());
			// AreaUnit hands out the model's stored area unit, not a new entity each time.
			Assert.Same(m.AreaUnit, m.mArea);
			Assert.Contains(",.AREAUNIT.,'square_foot',#", area.ToString());
			Assert.Contains(",.VOLUMEUNIT.,'cubic_foot',#", volume.ToString());
		}

		[Fact]
		public void HandWrittenFileIsRead()
		{
			string path = TempFile(".ifc");
			// This file has a record split over two lines and a comment line, and it leaves id 6
			// unused.
			File.WriteAllLines(path, new[] {
				"ISO-10303-21;", "HEADER;", "FILE_DESCRIPTION((''),'2;1');", "FILE_NAME('t.ifc','2024-01-01T00:00:00',(''),(''),'','','');",
				"FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;",
				"#5=IFCCARTESIANPOINT((1.5,-2.,3.));",
				"#7=IFCDIRECTION(",
				"  (0.,1.,0.));",
				"/* a comment */",
				"ENDSEC;", "END-ISO-10303-21;" });
			STPModelData m = new STPModelData();
			m.LoadEntity(path);
			// The schema is taken from the FILE_SCHEMA header line.
			Assert.Equal(Schema.IFC4, m.ExportFlag);
			Assert.Equal(new Point3d(1.5, -2, 3), ((IfcCartesianPoint)m.Entities[5]).Position3d);
			Assert.Equal(new Vector3d(0, 1, 0), ((IfcDirection)m.Entities[7]).Direction3d);
			// Entities is indexed by entity number, so an unused id is a null slot.
			Assert.Null(m.Entities[6]);
			// The split record is read as one record and written on one line.
			Assert.Equal("#7=IFCDIRECTION((0.,1.,0.));", m.Entities[7].ToString());
			File.Delete(path);
		}

		[Fact]
		public void IfcZipHoldsOneIfcEntryAndIsReadBack()
		{
			STPModelData m = BuildModel();
			string path = TempFile(".ifczip");
			Assert.True(m.WriteFile(path));
			using (ZipArchive zip = ZipFile.OpenRead(path))
			{
				Assert.Single(zip.Entries);
				// The single entry is named after the archive, with .ifc in place of .ifczip.
				Assert.Equal(Path.GetFileNameWithoutExtension(path) + ".ifc", zip.Entries[0].FullName);
			}
			STPModelData read = new STPModelData();
			read.LoadEntity(path);
			// Single fails if the archive held no wall or more than one.
			IfcWall wall = read.Entities.OfType<IfcWall>().Single();
			Assert.Equal("Wall 1", wall.Name);
			File.Delete(path);
		}

		[Fact]
		public void PlainLinesReadBackUnchanged()
		{
			// Object type, placement and shape, quoted names, single-hash references, the pile
			// type's own fields, the axis placement keyword, and the fields and keywords of
			// person, reference, constraints, bar, motor connection, member type, swept disk and
			// voided brep, each written back as read.
			string[] lines = {
				"#3=IFCAXIS1PLACEMENT(#1,#2);",
				"#4=IFCPROPERTYSINGLEVALUE('Name','it''s',$,$);",
				"#6=IFCWALL('0aBcDeFgHiJkLmNoPqRsTu',$,'W',$,'Partition',#3,#4,$,.SHEAR.);",
				"#7=IFCRELCONNECTSPORTTOELEMENT('1aBcDeFgHiJkLmNoPqRsTu',$,$,$,#8,#6);",
				"#9=IFCPERSONANDORGANIZATION(#10,#11,$);",
				"#12=IFCPILETYPE('2aBcDeFgHiJkLmNoPqRsTu',$,'P',$,$,$,$,$,$,.COHESION.);",
				"#16=IFCSITE('6aBcDeFgHiJkLmNoPqRsTu',$,'S',$,$,$,$,$,$,$,$,0.,$,$);",
				"#17=IFCBUILDING('7aBcDeFgHiJkLmNoPqRsTu',$,'B',$,$,$,$,$,.ELEMENT.,0.,0.,$);",
				"#18=IFCBUILDINGSTOREY('8aBcDeFgHiJkLmNoPqRsTu',$,'L',$,$,$,$,$,.ELEMENT.,3.);",
				"#20=IFCPERSON('P1','Doe','Jane',('A','B'),$,$,$,$);",
				"#21=IFCREFERENCE('IfcWall','Name',$,(1,2),#20);",
				"#22=IFCMETRIC('M',$,.HARD.,$,$,$,$,.GREATERTHAN.,'src',$,#21);",
				"#23=IFCOBJECTIVE('O',$,.SOFT.,$,$,$,$,(#22),.LOGICALAND.,.CODECOMPLIANCE.,'q');",
				"#24=IFCREINFORCINGBAR('9aBcDeFgHiJkLmNoPqRsTu',$,'R',$,$,$,$,$,'B500',12.,100.,3000.,.MAIN.,.TEXTURED.);",
				"#25=IFCMOTORCONNECTION('AaBcDeFgHiJkLmNoPqRsTu',$,'C',$,$,$,$,$,.BELTDRIVE.);",
				"#26=IFCADVANCEDBREPWITHVOIDS(#27,(#28,#29));",
				"#30=IFCMEMBERTYPE('BaBcDeFgHiJkLmNoPqRsTu',$,'M',$,$,$,$,$,$,.NOTDEFINED.);",
				"#31=IFCSWEPTDISKSOLID(#27,0.5,0.1,0.,1.);",
				"#32=IFCMOTORCONNECTIONTYPE('CaBcDeFgHiJkLmNoPqRsTu',$,'T',$,$,$,$,$,$,.COUPLING.);" };
			STPModelData m = new STPModelData();
			// All lines are decoded together, so references between them, such as #6 to #3 and #4,
			// resolve within one model.
			m.decode(new[] { "HEADER;", "FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;" }.Concat(lines).ToList());
			foreach (string line in lines)
				Assert.Equal(line, m.Entities[int.Parse(line.Substring(1, line.IndexOf('=') - 1))].ToString());
			// These checks make sure each keyword maps to its own class and not to a near
			// relative.
			Assert.IsType<IfcPileType>(m.Entities[12]);
			Assert.IsType<MotorConnection>(m.Entities[25]);
			// A lag time written from the model holds its duration as a typed value.
			Assert.Contains(",IFCDURATION('P0Y0M1DT0H0M0S'),.WORKTIME.", new IfcLagTime(m, "L", IfcDataOriginEnum.NOTDEFINED, null, new IfcDuration(0, 0, 1, 0, 0, 0), IfcTaskDurationEnum.WORKTIME, new List<int>()).ToString());
			// An older-schema profile cleared of its placement takes the model's shared default one.
			STPModelData old = new STPModelData(true, Schema.IFC2x3);
			IfcRectangleProfileDef rect = new IfcRectangleProfileDef(old, "R", 0.2, 0.1);
			rect.Position = null;
			// Clearing Position makes the getter return the model's shared default placement, not
			// null.
			Assert.Same(old.DefaultPlacement2D, rect.Position);
			// The wall's fifth field is read into ObjectType.
			Assert.Equal("Partition", ((IfcWall)m.Entities[6]).ObjectType);
		}

		[Fact]
		public void RecordsAreWrittenWithTheKeywordTheirFieldsBelongTo()
		{
			// A fixed-reference swept solid reads back as itself, not as an extruded solid.
			string line = "#5=IFCFIXEDREFERENCESWEPTAREASOLID(#1,$,#2,0.,1.,#3);";
			STPModelData m = new STPModelData();
			m.decode(new List<string> { "HEADER;", "FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;", line });
			Assert.IsType<IfcFixedReferenceSweptAreaSolid>(m.Entities[5]);
			// The keyword must stay the solid's own. Writing it under another keyword would change
			// the text.
			Assert.Equal(line, m.Entities[5].ToString());
			// Under IFC2x3 a heat recovery unit is written as a generic device, with its fields only.
			STPModelData old = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = old;
			IfcBuildingStorey storey = TestModel.Storey(old);
			IfcAirToAirHeatRecovery unit = new IfcAirToAirHeatRecovery(storey, null, null, null, new List<int>());
			// The GlobalId is copied so that the two texts can differ only in keyword or fields,
			// and they must not differ.
			Assert.Equal(new IfcEnergyConversionDevice(unit) { GlobalId = unit.GlobalId }.STPData(), unit.STPData());
		}

		[Fact]
		public void MaterialLayerSetWritesItsLayersAsOneListAndReadsThemBack()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			IfcMaterial mat = new IfcMaterial(m, "Concrete", "", "");
			IfcMaterialLayer a = new IfcMaterialLayer(m, mat, 0.1, false, "A", "", "", 0), b = new IfcMaterialLayer(m, mat, 0.25, false, "B", "", "", 0);
			IfcMaterialLayerSet set = new IfcMaterialLayerSet(new List<IfcMaterialLayer> { a, b }, "W350", "");
			// Under IFC2x3 the record has only the layer list and the name. The empty description
			// is not written.
			Assert.Equal("#" + set.Index + "=IFCMATERIALLAYERSET((#" + a.Index + ",#" + b.Index + "),'W350');", set.ToString());
			string path = TempFile(".ifc");
			Assert.True(m.WriteFile(path));
			STPModelData read = new STPModelData();
			read.LoadEntity(path);
			Assert.Equal(set.ToString(), read.Entities[set.Index].ToString());
			// Thickness is the sum of the layers read back: 0.1 + 0.25 = 0.35, compared to 9
			// decimals.
			Assert.Equal(0.35, ((IfcMaterialLayerSet)read.Entities[set.Index]).Thickness, 9);
			File.Delete(path);
		}

		[Fact]
		public void BSplineCurveWritesItsFormBetweenDots()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			// A degree-1 curve through two points, with knots 0 and 1 each of multiplicity 2.
			IfcBSplineCurveWithKnots c = new IfcBSplineCurveWithKnots(m, 1, new List<Point3d> { new Point3d(0, 0, 0), new Point3d(1, 0, 0) },
				IfcBSplineCurveForm.POLYLINE_FORM, IfcLogicalEnum.FALSE, IfcLogicalEnum.FALSE, new List<int> { 2, 2 }, new List<double> { 0, 1 }, IfcKnotType.UNSPECIFIED);
			// The form comes right after the closed point list, followed by the closed-curve and
			// self-intersect flags.
			Assert.Contains("),.POLYLINE_FORM.,.F.,.F.", c.ToString());
		}

		[Fact]
		public void NamedItemWritesTheFieldsItsParserReads()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			PresentationNamedItem item = new PresentationNamedItem(m, new List<int>()) { Label = "Front", Ordinal = 7, Reference = new MeasureValue07(2.5) };
			string line = item.ToString();
			Assert.EndsWith(");", line);
			int open = line.IndexOf('(');
			// Length - open - 3 drops the '(' and the trailing ");". For "X(a);", open is 1 and
			// the field text is Substring(2, 1), which is "a".
			PresentationNamedItem back = PresentationNamedItem.Parse(line.Substring(open + 1, line.Length - open - 3));
			Assert.Equal("Front", back.Label);
			Assert.Equal(7, back.Ordinal);
		}

		[Fact]
		public void ExtrudedSolidsDefaultMeshIsClosed()
		{
			IfcExtrudedAreaSolid body = BuildModel().Entities.OfType<IfcExtrudedAreaSolid>().Single();
			Mesh mesh = body.GetDefaultMesh();
			// The extruded rectangle is a box, so its mesh has the 8 corners and no seam gaps.
			Assert.Equal(8, mesh.Vertices.Count);
			Assert.True(mesh.IsClosed);
		}

		[Fact]
		public void SpringStiffnessAndDocumentLocationAreWritten()
		{
			STPModelData old = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = old;
			IfcBoundaryNodeCondition support = new IfcBoundaryNodeCondition(old, "Spring", new IfcBoundaryCondition.IfcLinearStiffOrF(5000.0), null, null, null, null, null, new List<int>());
			// The linear stiffness is written in the STEP real form "5000.".
			Assert.Contains("5000.", support.ToString());

			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			IfcDocumentInformation doc = new IfcDocumentInformation(m, "D1", "Doc", "", "http://x/doc", "", "", "", "", null, null, null, null, "", null, null,
				IfcDocumentConfidentialityEnum.NOTDEFINED, IfcDocumentStatusEnum.NOTDEFINED);
			Assert.Contains(",'http://x/doc',", doc.ToString());
			// The copy must keep the location field that was written.
			Assert.Equal("http://x/doc", new IfcDocumentInformation(doc).Location);
		}

		[Fact]
		public void CostItemsAggregateUnderTheScheduleWithoutParentingIt()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			IfcCostSchedule schedule = new IfcCostSchedule(m, IfcCostScheduleTypeEnum.BUDGET, "", DateTime.MinValue, null, new List<int>());
			IfcCostItem a = new IfcCostItem(m, null, null, schedule, new List<int>()), b = new IfcCostItem(m, null, null, schedule, new List<int>());
			// Adding items under the schedule must not give the schedule a parent relation.
			Assert.Null(schedule.AggregateRelation);
			Assert.Same(schedule.Aggregates.Single(), a.AggregateRelation);
			// Both items join the one aggregation relation held in schedule.Aggregates, not one
			// relation each.
			Assert.Same(a.AggregateRelation, b.AggregateRelation);
		}

		[Fact]
		public void CatalogueIndexReadsBackWhatItWrites()
		{
			// The hidden separator is one character that no digit can match.
			DALSALIO.SectionCatalogue.CatalogueIndex ci = DALSALIO.SectionCatalogue.CatalogueIndex.Parse(new DALSALIO.SectionCatalogue.CatalogueIndex(12, 70, 3).ToString());
			// The register, type and serial indices read back as 12, 70 and 3.
			Assert.Equal(new[] { 12, 70, 3 }, new[] { ci.regIndex, ci.typeIndex, ci.serialIndex });
		}

		[Fact]
		public void BcfMarkupIsWrittenAsXmlAndReadBack()
		{
			// Hidden element and attribute names are valid XML names; the declaration is real.
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			System.Xml.XmlElement root = new Markup(new ProjectInfo("p1", "Project")).ToMarkupXml(doc);
			// The topic goes under the markup root in the root's own namespace.
			root.AppendChild(new Topic(Guid.NewGuid()).ToTopicXml(doc, root.NamespaceURI));
			System.Xml.XmlDocument back = new System.Xml.XmlDocument();
			// Reloading from OuterXml checks that the written text parses as XML.
			back.LoadXml(doc.OuterXml);
			// The project info is read from the first child of the root, where the markup writes
			// it.
			ProjectInfo info = ProjectInfo.Parse(back.DocumentElement.FirstChild);
			Assert.Equal("p1", info.projectId);
			Assert.Equal("Project", info.projectName);
		}
	}
}
