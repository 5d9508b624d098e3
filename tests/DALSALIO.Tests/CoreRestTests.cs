using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using DALSALIO.GH;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using DALSALIO.SectionCatalogue;
using DALSALIO.Structure.Props;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;

namespace DALSALIO.Tests
{
	public class CoreRestTests
	{
		static CoreRestTests()
		{
			GrasshopperHostLoad.FindGhaByName();
		}

		/// <summary>
		/// Solves the components in one document as the host does, each input (component, index,
		/// value) given a text, number, flag or curve, or wired from another component's output 0;
		/// returns the model's Part 21 text.
		/// </summary>
		static string Solve(GH_Component[] cs, params object[] inputs)
		{
			GrasshopperHostLoad.PriorityLoadOnce();
			return GrasshopperSolve.SolveAll(cs, inputs, () => GHConstants.ifcModel.ToString());
		}

		static string[] Out(GH_Component c, int index = 0) { return c.Params.Output[index].VolatileData.AllData(false).Select(g => g.ToString()).ToArray(); }
		static string Id(string record) { return record.Substring(0, record.IndexOf('=')); }

		[Fact]
		public void UnitFactorsConvertFromSI()
		{
			Assert.Equal(1.0e-3, Units.getForceUnitFactor(Units.Force.kN));
			Assert.Equal(1.0e6, Units.getAreaUnitFactor(Units.Area.mm2));
			// A square metre is 1550 square inches (39.37 squared), not 39.37.
			Assert.Equal(39.3700787 * 39.3700787, Units.getAreaUnitFactor(Units.Area.inch2), 3);
			Assert.Equal(1.0e-6, Units.GetPressureUnitFactor(Units.Stress.MPa));
			Assert.Equal(1.0 / Units.MetreToFeet, Units.FeetToMetre, 12);
			// The user mass unit has its own slot.
			Assert.Equal(0, Units.getMassFactor(Units.Mass.user));
		}

		// A model in inches or feet scales its lengths to metres by the unit's own factor.
		[Fact]
		public void InchAndFootLengthUnitsSetTheModelScaleToMetres()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			new IfcUnitAssignment(m).AddLengthUnit(Units.Length.inch, new System.Collections.Generic.List<int>());
			Assert.Equal(0.0254, m.ScaleSI, 12);
			new IfcUnitAssignment(m).AddLengthUnit(Units.Length.ft, new System.Collections.Generic.List<int>());
			Assert.Equal(0.3048, m.ScaleSI, 6);
		}

		// A space extruded straight up gets its floor area from its profile.
		[Fact]
		public void VerticallyExtrudedSpaceGetsAFloorArea()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			IfcBuildingStorey storey = TestModel.Storey(m);
			IfcExtrudedAreaSolid body = new IfcExtrudedAreaSolid(new IfcRectangleProfileDef(m, "Room", 4.0, 5.0), Plane.WorldXY, 3.0, new System.Collections.Generic.List<int>());
			new IfcSpace(storey, "Room", null, body, new System.Collections.Generic.List<int>()).AddQuantities(new System.Collections.Generic.List<GeometryBase>());
			Assert.Contains("=IFCQUANTITYAREA('NetFloorArea'", m.ToString());
		}

		// A shading with no colour leaves the colour the object was given.
		[Fact]
		public void ShadingWithNoColourKeepsTheObjectsColour()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			Rhino.DocObjects.ObjectAttributes atts = new Rhino.DocObjects.ObjectAttributes();
			new IfcSurfaceStyleShading(m, System.Drawing.Color.Empty).setAtts(atts);
			Assert.Equal(Rhino.DocObjects.ObjectColorSource.ColorFromLayer, atts.ColorSource);
		}

		// A wall whose representation and body sit on a layer assignment with no document layer
		// yet is drawn with cutouts on the layer it was given.
		[Fact]
		public void WallOnALayerWithNoDocumentLayerIsDrawnWithCutouts()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			Rhino.RhinoDoc.ActiveDoc = new Rhino.RhinoDoc();
			IfcBuildingStorey storey = TestModel.Storey(m);
			IfcExtrudedAreaSolid body = new IfcExtrudedAreaSolid(new IfcRectangleProfileDef(m, "Wall", 0.2, 5.0), Plane.WorldXY, 3.0, new System.Collections.Generic.List<int>());
			IfcWall wall = new IfcWall(storey, body);
			IfcRepresentation rep = wall.Representation.Representations[0];
			new IfcPresentationLayerAssignment(m, "Layer A", "", new System.Collections.Generic.List<IfcLayeredItem> { rep, body }, "", new System.Collections.Generic.List<int>()).RegisterAssignments();
			int err = 0;
			Assert.NotEmpty(rep.AddToDocumentWithCutouts(wall, 1.0, Transform.Identity, new Rhino.DocObjects.ObjectAttributes(), new System.Collections.Generic.List<IfcFeatureElementSubtraction>(), false, ref err));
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
			Assert.Same(reg, cat.FindRegionOfSection("hea200"));
			Assert.Null(cat.FindRegionOfSection("HEM300"));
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

		// A section's secondary depth is its width, not its depth again.
		[Fact]
		public void SectionSecondaryDepthIsItsWidth()
		{
			Rhino.RhinoDoc.ActiveDoc = new Rhino.RhinoDoc();
			StructPropSec sec = new StructPropSec(1, "S") { Def = "R200x300" };
			Assert.Equal(0.3, sec.GetDepth(), 9);
			Assert.Equal(0.2, sec.GetSecondaryDepth(), 9);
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

		// Type relation: a beam given a material gets a new beam type, related to it by the
		// type's relation made on first use.
		[Fact]
		public void BeamWithMaterialIsTypedThroughANewTypeRelation()
		{
			var b = new ggCreateIFCBuildingSS(); var c = new ggCreateIFCRightCircularCylinder(); var m = new ggCreateIFCMaterial(); var beam = new ggCreateIFCBeamSS2();
			string model = Solve(new GH_Component[] { b, c, m, beam }, b, 0, "B", m, 0, "Steel", beam, 0, c, beam, 1, "Bm", beam, 2, b, beam, 4, m);
			string id = Id(Out(beam).Single());
			string type = Id(Regex.Match(model, @"#\d+=IFCBEAMTYPE\(.*'Bm'").Value);
			Assert.Matches(@"=IFCRELDEFINESBYTYPE\([^\n]*,\(" + id + @"\)," + type + @"\);", model);
		}

		// Layer set of a type: a standard-case wall takes the layer set of its type's own material.
		[Fact]
		public void WallStandardCaseUsesTheLayerSetOfItsType()
		{
			var b = new ggCreateIFCBuildingSS(); var m = new ggCreateIFCMaterial(); var l = new ggCreateIFCMaterialLayer(); var set = new ggCreateIFCMaterialLayerSet();
			var t = new ggCreateIFCWallType(); var w = new ggCreateIFCWallStandardCase();
			string model = Solve(new GH_Component[] { b, m, l, set, t, w }, b, 0, "B", m, 0, "Brick", l, 0, m, l, 1, 0.2, set, 0, l, set, 1, "LS",
				t, 1, set, t, 3, "WT", w, 0, b, w, 2, t, w, 3, 0.2, w, 5, new LineCurve(new Point3d(0, 0, 0), new Point3d(5, 0, 0)), w, 6, 3.0);
			Assert.StartsWith("IFCWALLSTANDARDCASE(", Out(w).Single().Split('=')[1]);
			Assert.Contains("=IFCMATERIALLAYERSETUSAGE(" + Id(Out(set).Single()) + ",", model);
		}

		// Nesting error: a child already nested is refused a second nesting.
		[Fact]
		public void NestingAnAlreadyNestedChildIsRefused()
		{
			var b = new ggCreateIFCBuildingSS(); var c = new ggCreateIFCRightCircularCylinder(); var w1 = new ggCreateIFCWall(); var w2 = new ggCreateIFCWall(); var w3 = new ggCreateIFCWall();
			var n1 = new prireVikRelNests(); var n2 = new prireVikRelNests();
			Solve(new GH_Component[] { b, c, w1, w2, w3, n1, n2 }, b, 0, "B", w1, 0, b, w1, 2, c, w2, 0, b, w2, 2, c, w3, 0, b, w3, 2, c, n1, 2, w1, n1, 3, w3, n2, 2, w2, n2, 3, w3);
			Assert.Contains("IFCRELNESTS(", Out(n1).Single());
			Assert.Empty(Out(n2));
			Assert.NotEmpty(n2.RuntimeMessages(GH_RuntimeMessageLevel.Error));
		}

		// Aggregation under a site: the building is aggregated by the site, the site by the project.
		[Fact]
		public void BuildingUnderASiteIsAggregatedByTheSite()
		{
			var s = new ggCreateIFCSite(); var p = new ggCreateIFCProject(); var b = new ggCreateIFCBuilding();
			string model = Solve(new GH_Component[] { s, p, b }, p, 0, s, p, 2, "P", b, 0, s, b, 2, "B");
			string site = Id(Out(s).Single()), project = Id(Out(p).Single()), building = Id(Out(b).Single());
			Assert.Matches("=IFCRELAGGREGATES\\([^\\n]*," + site + ",\\(" + building + "\\)\\);", model);
			Assert.Matches("=IFCRELAGGREGATES\\([^\\n]*," + project + ",\\(" + site + "\\)\\);", model);
		}

		// Delete with cut: the cut product is written with its DELETED change record as owner history.
		[Fact]
		public void CutProductKeepsItsDeletedRecordAsOwnerHistory()
		{
			var b = new ggCreateIFCBuildingSS(); var c = new ggCreateIFCRightCircularCylinder(); var w = new ggCreateIFCWall(); var d = new ggDeleteIFCProduct();
			string model = Solve(new GH_Component[] { b, c, w, d }, b, 0, "B", w, 0, b, w, 2, c, d, 0, w, d, 1, true);
			string history = Regex.Match(model, Id(Out(w).Single()) + @"=IFCWALL\('[^']*',(#\d+),").Groups[1].Value;
			Assert.Contains(history + "=", model);
			Assert.Contains(".DELETED", Regex.Match(model, history + "=.*").Value);
		}

		// Structural loads: a point load is a point action whose applied load is a single force.
		[Fact]
		public void PointLoadIsAPointActionOfASingleForce()
		{
			var b = new ggCreateIFCBuildingSS(); var am = new ggExtractIFCStructuralAnalysisModel(); var pc = new ggCreateIFCStructuralPointConnection();
			var lc = new ggCreateIFCStructuralLoadCase(); var lp = new ggCreateIFCStructuralLoadPoint();
			string model = Solve(new GH_Component[] { b, am, pc, lc, lp }, b, 0, "B", am, 0, b, pc, 0, am, pc, 1, "N1", pc, 3, new GH_Point(new Point3d(1, 2, 3)),
				lc, 0, am, lc, 1, "LC1", lp, 0, lc, lp, 3, pc, lp, 4, new GH_Vector(new Vector3d(0, 0, -10)));
			string force = Regex.Match(model, @"(#\d+)=IFCSTRUCTURALLOADSINGLEFORCE\(").Groups[1].Value;
			Assert.NotEmpty(force);
			Assert.Matches(@"=IFCSTRUCTURALPOINTACTION\(.*" + force + @"\D", Out(lp).Single());
		}

		// Profile curves: a rectangle profile, which only gives its outer curve, makes a profile brep.
		[Fact]
		public void RectangleProfileGivesItsPlanarBrep()
		{
			var r = new ggCreateIFCRectProfile(); var pd = new prireVikProfileDef();
			Solve(new GH_Component[] { r, pd }, r, 0, "R", r, 1, true, r, 3, 0.2, r, 4, 0.4, pd, 0, r);
			Assert.Equal("Brep", Out(pd, 2).Single());
		}

		// Keywords: a measure with unit and a table value property are read and written under their schema names.
		[Fact]
		public void MeasureWithUnitAndTableValueAreReadAndWrittenUnderTheirOwnKeywords()
		{
			string path = Path.Combine(Path.GetTempPath(), "rest_" + System.Guid.NewGuid().ToString("N") + ".ifc");
			File.WriteAllLines(path, new[] { "ISO-10303-21;", "HEADER;", "FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;",
				"#9=IFCMEASUREWITHUNIT(IFCLENGTHMEASURE(0.3048),#8);", "#10=IFCPROPERTYTABLEVALUE('T',$,$,$,$,$,$,$);", "ENDSEC;", "END-ISO-10303-21;" });
			STPModelData m = new STPModelData();
			m.LoadEntity(path);
			File.Delete(path);
			Assert.Equal(0.3048, Assert.IsType<IfcMeasureWithUnit>(m.Entities[9]).GetScaledValue(), 9);
			Assert.StartsWith("#9=IFCMEASUREWITHUNIT(", m.Entities[9].ToString());
			Assert.StartsWith("#10=IFCPROPERTYTABLEVALUE('T',", Assert.IsType<IfcPropertyTableValue>(m.Entities[10]).ToString());
		}

		// Quoted names read from a record are written back with one pair of quotes.
		[Fact]
		public void QuotedNamesReadFromARecordAreWrittenBackOnce()
		{
			Assert.EndsWith(",'FOOT',#9", IfcConversionBasedUnit.Parse("*,.LENGTHUNIT.,'FOOT',#9").STPData());
			Assert.Contains(",'T',$,'L'", NamedUnitAssignment.Parse("'N','T',$,'L',$,$").STPData());
		}

		// Polyline points: a polyline segment of a polycurve does not repeat the point already there.
		[Fact]
		public void PolycurveWithALineSegmentGivesAPolylineWithoutARepeatedPoint()
		{
			PolyCurve pc = new PolyCurve();
			pc.Append(new Line(new Point3d(0, 0, 0), new Point3d(4, 0, 0)));
			pc.Append(new Arc(new Point3d(4, 0, 0), new Point3d(5, 1, 0), new Point3d(4, 2, 0)));
			Polyline pl = CurveUtilities.CurveToPolyline(pc, 0.01);
			for (int i = 1; i < pl.Count; i++)
				Assert.NotEqual(pl[i - 1], pl[i]);
		}

		// Meshing: a four-sided patch whose fourth side is shorter than two elements, beside two
		// skipped points of the first side, is meshed.
		[Fact]
		public void QuadPatchWithAShortFourthSideIsMeshed()
		{
			Brep b = Brep.CreateFromCornerPoints(new Point3d(0, 0, 0), new Point3d(14, 0, 0), new Point3d(10, 10, 0), new Point3d(1.9, 0.6, 0), 0.001);
			Assert.True(MeshBuilder.MeshFromBrepEdges(b, 1.0).IsValid);
		}

		// Meshing: when the side opposite the longest is shorter than two elements, every point of
		// the longest side is in a face.
		[Fact]
		public void QuadPatchWithAShortOppositeSideUsesEveryPointOfTheLongestSide()
		{
			Brep b = Brep.CreateFromCornerPoints(new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(5.9, 4, 0), new Point3d(4.1, 4, 0), 0.001);
			Mesh m = MeshBuilder.MeshFromBrepEdges(b, 1.0);
			Assert.All(Enumerable.Range(0, m.Vertices.Count), i => Assert.Contains(m.Faces, f => f.A == i || f.B == i || f.C == i || f.D == i));
		}

		// Corner lines: each corner of a rectangle in a square base is joined to the nearest corner
		// of the base, a round polyline with no sharp turn is passed over, and an open base is read
		// as closed.
		[Fact]
		public void CornerLinesJoinEachCornerOfARectangleToTheNearestCornerOfTheBase()
		{
			Polyline square = new Polyline(new[] { new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(10, 10, 0), new Point3d(0, 10, 0), new Point3d(0, 0, 0) });
			Polyline ring = new Polyline(Enumerable.Range(0, 16).Select(i => new Point3d(5 + System.Math.Cos(i * System.Math.PI / 8), 5 + System.Math.Sin(i * System.Math.PI / 8), 0)));
			ring.Add(ring[0]);
			var polylines = new[] { new Polyline(new[] { new Point3d(2, 2, 0), new Point3d(8, 2, 0), new Point3d(8, 8, 0), new Point3d(2, 8, 0), new Point3d(2, 2, 0) }), ring }.ToList();
			var lines = MeshBuilder.FindCornerConnectorLines(square, polylines, null);
			Point3d[] corners = polylines[0].Take(4).ToArray();
			Assert.Equal(corners.SelectMany(p => new[] { p, p }), lines.Select(l => l.PointAtEnd));
			Assert.Contains(lines, l => l.PointAtStart == new Point3d(0, 10, 0) && l.PointAtEnd == corners[3]);
			Assert.Equal(8, MeshBuilder.FindCornerConnectorLines(new Polyline(square.Take(4)), polylines, null).Count);
		}

		// Symmetric point groups: on a plane off the world origin, the point at the picked position
		// is moved to the target.
		[Fact]
		public void SymmetricGroupsMoveThePointAtThePickedPositionOnAPlaneOffTheOrigin()
		{
			Rhino.RhinoDoc.ActiveDoc = new Rhino.RhinoDoc();
			System.Guid reference = Rhino.RhinoDoc.ActiveDoc.Objects.AddPoint(new Point3d(50, 50, 0));
			System.Guid id = Rhino.RhinoDoc.ActiveDoc.Objects.AddPoint(new Point3d(6, 1, 0));
			PointCloudTools.GroupPointsBySymmetry(Rhino.RhinoDoc.ActiveDoc.Objects.Find(reference), new Point3d(6, 1, 0), new Point3d(7, 2, 0), 0.5, new Plane(new Point3d(5, 0, 0), Vector3d.ZAxis));
			Assert.Equal(new Point3d(7, 2, 0), ((Rhino.DocObjects.PointObject)Rhino.RhinoDoc.ActiveDoc.Objects.Find(id)).PointGeometry.Location);
		}

		// A scaled transform operator maps the origin to its location and scales offsets from there.
		[Fact]
		public void ScaledTransformOperatorMapsTheOriginToItsLocation()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			Transform t = new IfcCartesianTransformationOperator3D(m, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, new Point3d(10, 0, 0), 2.0, new System.Collections.Generic.List<int>()).Transformation;
			Assert.Equal(new Point3d(12, 0, 0), t * new Point3d(1, 0, 0));
		}

		// A layer assignment listing an entity that is no layered item still registers the rest.
		[Fact]
		public void LayerAssignmentSkipsAnEntryThatIsNoLayeredItem()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			IfcCartesianPoint p = new IfcCartesianPoint(m, 0, 0, 0);
			IfcPresentationLayerAssignment la = new IfcPresentationLayerAssignment(m, "L", "", null, "", new System.Collections.Generic.List<int>());
			la.ItemIndices = new System.Collections.Generic.List<int> { la.StepId, p.StepId };
			la.RegisterAssignments();
			Assert.Contains(la, p.LayerAssignments);
		}

		// An IFC4 solid at world XY has no position; it is compared with a placed one and
		// destructed with its children.
		[Fact]
		public void SolidAtWorldXYIsComparedAndDestructedWithItsChildren()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			m.CurrentModelView = ModelView.Ifc4Reference;
			UtilityIFC.ModelData = m;
			IfcRectangleProfileDef r = new IfcRectangleProfileDef(m, "R", 0.4, 0.2, new System.Collections.Generic.List<int>());
			IfcExtrudedAreaSolid s = new IfcExtrudedAreaSolid(r, Plane.WorldXY, 1.0, new System.Collections.Generic.List<int>());
			Assert.False(s.isDuplicate(new IfcExtrudedAreaSolid(r, new Plane(new Point3d(5, 0, 0), Vector3d.ZAxis), 1.0, new System.Collections.Generic.List<int>())));
			Assert.True(s.Destruct(true));
		}

		// A triangulated face set with several triangles and normals reads back as written.
		[Fact]
		public void TriangulatedFaceSetWithSeveralTrianglesReadsBack()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			var tris = new[] { System.Tuple.Create(1, 2, 3), System.Tuple.Create(1, 3, 4) };
			IfcTriangulatedFaceSet f = new IfcTriangulatedFaceSet(m, new IfcCartesianPointList3D(m, new[] { new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(1, 1, 0), new Point3d(0, 1, 0) }, new System.Collections.Generic.List<int>()), null, true, tris, tris);
			STPModelData read = new STPModelData();
			read.decode(new System.Collections.Generic.List<string> { "HEADER;", "FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;", f.ToString() });
			Assert.Equal(f.ToString(), read.Entities[f.StepId].ToString());
		}
	}
}
