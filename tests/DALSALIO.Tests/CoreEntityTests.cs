/*
 * xUnit tests for single IFC entity classes. Each test builds entities on a new STPModelData,
 * often after making it UtilityIFC.ModelData, and then checks one of three things: the Part 21
 * line the entity writes, that decoding that line gives an entity writing the same line again, or
 * that a copy constructor keeps its fields. ReadBack drives the round trips. It decodes one line
 * into a fresh model and returns the entity found at the line's own id. UtilityIFC.ModelData is a
 * static shared by all tests, so the tests that build model-bound entities set it first.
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
	public class CoreEntityTests
	{
		/// <summary>
		/// The line must start with '#' and contain '='. Otherwise int.Parse or Substring throws
		/// before any entity is looked up.
		/// </summary>
		static STPEntity ReadBack(string schema, string line)
		{
			STPModelData m = new STPModelData();
			// decode gets only a header naming the schema, the DATA marker and the one line. No
			// ISO envelope or closing ENDSEC is needed for a record to be read.
			m.decode(new List<string> { "HEADER;", "FILE_SCHEMA(('" + schema + "'));", "ENDSEC;", "DATA;", line });
			// The id is the text between '#' and '='. For "#12=IFCX(...);", IndexOf('=') is 3, so
			// Substring(1, 2) gives "12".
			return m.Entities[int.Parse(line.Substring(1, line.IndexOf('=') - 1))];
		}

		[Fact]
		public void TypeRecordsWrittenByTheModelReadBackUnchanged()
		{
			// A bar type with a shape code, a sanitary type and a space type with no element type.
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			List<int> g = new List<int>();
			STPEntity[] types = {
				new IfcReinforcingBarType(m, "Bar", IfcReinforcingBarTypeEnum.MAIN, 0.012, 0.0001, 3.0, IfcReinforcingBarSurfaceEnum.TEXTURED, "B1", null, g),
				new IfcSanitaryTerminalType(m, "Basin", IfcSanitaryTerminalTypeEnum.WASHHANDBASIN, g),
				new IfcSpaceType(m, "Room", IfcSpaceTypeEnum.INTERNAL, g) };
			// Each line is decoded on its own, so any fields that reference other entities point
			// at ids the fresh model does not hold.
			foreach (STPEntity t in types)
			{
				string line = t.ToString();
				// Any field that the parser skips, reorders or reformats shows up here as a
				// difference in the text.
				Assert.Equal(line, ReadBack("IFC4", line).ToString());
			}
			// Spot checks on field order: the bar's predefined type, then its surface and its
			// mark.
			Assert.Contains(",.MAIN.,", types[0].ToString());
			Assert.Contains(",.TEXTURED.,'B1',", types[0].ToString());
			// For the space type, the unset element type ('$') must come just before the enum.
			Assert.EndsWith(",$,.INTERNAL.);", types[2].ToString());
		}

		[Fact]
		public void ShadingDeviceInIfc2x3IsWrittenAsAProxyThatReadsBack()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			IfcBuildingStorey storey = TestModel.Storey(m);
			IfcShadingDevice shade = new IfcShadingDevice(storey, new IfcExtrudedAreaSolid(new IfcRectangleProfileDef(m, "S", 1.0, 0.1), Plane.WorldXY, 2.0, new List<int>()));
			string line = shade.ToString();
			// Under IFC2x3 the shading device is written with the proxy keyword, and decoding that
			// line must give a proxy that writes it back unchanged.
			Assert.Contains("=IFCBUILDINGELEMENTPROXY(", line);
			STPEntity read = ReadBack("IFC2X3", line);
			Assert.IsType<IfcBuildingElementProxy>(read);
			Assert.Equal(line, read.ToString());
		}

		[Fact]
		public void CopiesKeepTheirPredefinedType()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			IfcBuildingStorey storey = TestModel.Storey(m);
			IfcAirTerminal diffuser = new IfcAirTerminal(storey, null, new IfcPolyline(m, new Line(0, 0, 0, 0.6, 0, 0), new List<int>()), new List<int>()) { PredefinedType = IfcAirTerminalTypeEnum.DIFFUSER };
			// The copy constructor must carry PredefinedType into the written data, and not fall
			// back to a default.
			Assert.Contains("DIFFUSER", new IfcAirTerminal(diffuser).STPData());
			IfcDiscreteAccessoryType plate = new IfcDiscreteAccessoryType(m, "Plate", IfcDiscreteAccessoryTypeEnum.ANCHORPLATE, new List<int>());
			Assert.Contains(".ANCHORPLATE.", new IfcDiscreteAccessoryType(plate).STPData());
			IfcMechanicalFastenerType bolt = new IfcMechanicalFastenerType(m, "Bolt", 0.012, 0.05, IfcMechanicalFastenerTypeEnum.BOLT, new List<int>());
			string copied = new IfcMechanicalFastenerType(bolt).STPData();
			Assert.Equal(bolt.STPData().Substring(24), copied.Substring(24)); // all but the new GlobalId
			// These copies are made from object initialisers with no model at all, so they check
			// the copy constructors alone.
			Assert.Equal(IfcMechanicalFastenerTypeEnum.BOLT, new IfcMechanicalFastener(new IfcMechanicalFastener { PredefinedType = IfcMechanicalFastenerTypeEnum.BOLT }).PredefinedType);
			Assert.Equal(IfcPipeFittingTypeEnum.BEND, new IfcPipeFitting(new IfcPipeFitting { PredefinedType = IfcPipeFittingTypeEnum.BEND }).PredefinedType);
			IfcDistributionPort port = new IfcDistributionPort(new IfcDistributionPort { PortType = IfcDistributionPortTypeEnum.DUCT, SystemType = IfcDistributionSystemEnum.VENTILATION });
			Assert.Equal(IfcDistributionPortTypeEnum.DUCT, port.PortType);
			Assert.Equal(IfcDistributionSystemEnum.VENTILATION, port.SystemType);
		}

		[Fact]
		public void ContainmentRecordReadsItsElementsAfterTheConnectionFields()
		{
			// Parse takes the field text with no keyword or parentheses. Fields five to seven are
			// the connection spec, the relating element and the related element; the id list and
			// the label follow them.
			ElementContainment c = ElementContainment.Parse("'2Xq$lVzPz1kA3uHc0QWc8o',#1,$,$,#2,#3,#4,(#5,#6),'Bay'");
			// #2, #3 and #4 read as 2, 3 and 4. The '$' fields before them are skipped by
			// position.
			Assert.Equal(new[] { 2, 3, 4 }, new[] { c.ConnectionSpecIndex, c.RelatingElementIndex, c.RelatedElementIndex });
			Assert.Equal(new List<int> { 5, 6 }, c.RelatedIds);
			ElementContainment copy = new ElementContainment(c);
			Assert.Equal(c.RelatedIds, copy.RelatedIds);
			Assert.Equal(c.Label, copy.Label);
		}

		[Fact]
		public void IndexListIsWrittenAsAList()
		{
			// The written list starts with a looked-up resource string, followed directly by the
			// first reference.
			Assert.StartsWith(ResourceStrings.LookupString(2240) + "#3", new ReferenceIndexList { Indices = { 3, 4 } }.STPData());
		}

		[Fact]
		public void SpineThroughTwoSectionsIsACompositeCurve()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			m.CurrentModelView = ModelView.Ifc2x3Coordination;
			List<int> g = new List<int>();
			// Two profiles are placed on planes whose origins lie 3 apart along Z.
			IfcSectionedSpine spine = new IfcSectionedSpine(new List<IfcProfileDef> { new IfcRectangleProfileDef(m, "A", 0.2, 0.1), new IfcRectangleProfileDef(m, "B", 0.3, 0.1) },
				new List<Plane> { Plane.WorldXY, new Plane(new Point3d(0, 0, 3), Vector3d.ZAxis) }, g);
			Assert.NotNull(spine.SpineCurve);
			// The expected length of 3 is the distance between the two section origins. It is
			// compared to 6 decimals.
			Assert.Equal(3.0, spine.SpineCurve.getCurve().GetLength(), 6);
		}

		[Fact]
		public void RepresentationMapPlacesItsGeometryOncePerCall()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			List<int> g = new List<int>();
			IfcPolyline line = new IfcPolyline(m, new Line(0, 0, 0, 1, 0, 0), g);
			IfcRepresentationMap map = new IfcRepresentationMap(new IfcAxis2Placement3D(m, new Plane(new Point3d(5, 0, 0), Vector3d.ZAxis)), new IfcShapeRepresentation(new List<IfcRepresentationItem> { line }));
			// The line starts at the origin and the map's placement is at (5,0,0). A second call
			// that moved the stored geometry again would start at (10,0,0), so the repeated assert
			// catches placement that builds up across calls.
			Assert.Equal(new Point3d(5, 0, 0), map.getGeom().Cast<Curve>().Single().PointAtStart);
			Assert.Equal(new Point3d(5, 0, 0), map.getGeom().Cast<Curve>().Single().PointAtStart);
		}

		[Fact]
		public void SIUnitWithAPrefixReadsBack()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			string line = new IfcSIUnit(m, IfcUnitEnum.LENGTHUNIT, IfcSIPrefix.MILLI, IfcSIUnitName.METRE, new List<int>()).ToString();
			int b = line.IndexOf('(');
			// Only the text between the first '(' and the last ')' is passed to Parse, which is
			// the same field text decode would hand it.
			IfcSIUnit read = IfcSIUnit.Parse(line.Substring(b + 1, line.LastIndexOf(')') - b - 1));
			Assert.Equal(IfcSIPrefix.MILLI, read.Prefix);
			Assert.Equal(IfcSIUnitName.METRE, read.UnitName);
		}

		[Fact]
		public void MeasureDefinitionReadsItsTagBeforeItsDimension()
		{
			// The fields are name, description, a reference, the tag 'T1', the dimension 2 and
			// four flags. Reading them out of order would swap the tag and the dimension.
			MeasureDefinition d = MeasureDefinition.Parse("'Span','Clear span',#3,'T1',2,.T.,.T.,.F.,.T.");
			Assert.Equal(2, d.Dimension);
			Assert.Contains("T1", d.Tag);
		}

		[Fact]
		public void TypedSpaceReadsBack()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			IfcSpace space = new IfcSpace(TestModel.Storey(m), "Room", null, null, new List<int>()) { PredefinedType = IfcSpaceTypeEnum.INTERNAL };
			Assert.Equal(IfcSpaceTypeEnum.INTERNAL, ((IfcSpace)ReadBack("IFC4", space.ToString())).PredefinedType);
		}

		[Fact]
		public void CopiedCurveMemberKeepsItsDirection()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			IfcStructuralAnalysisModel sm = new IfcStructuralAnalysisModel(TestModel.Storey(m), "M", IfcAnalysisModelTypeEnum.IN_PLANE_LOADING_2D, new List<int>());
			IfcStructuralCurveMember member = new IfcStructuralCurveMember(sm, null, new IfcStructuralPointConnection(sm, "A", Point3d.Origin, null, null, 1),
				new Vector3d(), new IfcStructuralPointConnection(sm, "B", new Point3d(3, 0, 0), null, null, 2), new Vector3d(), IfcStructuralCurveTypeEnum.RIGID_JOINED_MEMBER, Vector3d.ZAxis, null, null, 3);
			// A zero index would mean no direction entity was written for the Z axis.
			Assert.NotEqual(0, member.DirectionIndex);
			// The copy must point at the same direction entity and not make a new one.
			Assert.Equal(member.DirectionIndex, new IfcStructuralCurveMember(member).DirectionIndex);
		}

		[Fact]
		public void CopiedShadingKeepsItsColour()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			Rhino.DocObjects.ObjectAttributes atts = new Rhino.DocObjects.ObjectAttributes();
			new IfcSurfaceStyleShading(new IfcSurfaceStyleShading(m, System.Drawing.Color.Red)).setAtts(atts);
			// The colours are compared by ARGB because Color equality also compares names.
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), atts.ObjectColor.ToArgb());
		}

		[Fact]
		public void BcfArchiveIsReleasedOnceRead()
		{
			// A unique name keeps parallel runs from clashing on the same archive.
			string path = Path.Combine(Path.GetTempPath(), "entity_test_" + Guid.NewGuid().ToString("N") + ".bcfzip");
			try
			{
				using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
				using (StreamWriter w = new StreamWriter(zip.CreateEntry(ResourceStrings.LookupString(6446)).Open()))
					w.Write("<?xml version=\"1.0\"?><A><B/></A>");
				// The loader must return an object and also release the file. The FileStream
				// opened next with FileShare.None throws IOException while any handle is still
				// open.
				Assert.NotNull(BcfArchiveLoader.OpenBcfArchive(path));
				// Saving the package again needs the file free.
				using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
			}
			finally
			{
				// Deleting in finally removes the file even when an assertion fails.
				File.Delete(path);
			}
		}
	}
}
