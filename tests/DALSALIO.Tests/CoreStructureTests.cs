/*
 * Exercises the structure section and IFC record classes directly, with no Grasshopper document
 * solved. Section tests build meshes, outlines, copies and interpolated sections, while record
 * tests write a STEP line and read it back unchanged. Each test that makes IFC entities first
 * assigns a new STPModelData to UtilityIFC.ModelData, with the schema the test needs. Only the
 * static constructor's plug-in lookup is shared, and it runs before the first test of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
using DALSALIO.Structure;
using DALSALIO.Structure.Props;
using Rhino.Geometry;
using Xunit;

namespace DALSALIO.Tests
{
	public class CoreStructureTests
	{
		// The structure records are part of the Grasshopper plug-in, which is found by name.
		static CoreStructureTests()
		{
			GrasshopperHostLoad.FindGhaByName();
		}

		[Fact]
		public void CopiedSectionKeepsItsCappedMeshes()
		{
			StructIProperties hea200 = new StructIProperties("HEA200", 0.19, 0.2, 0.0065, 0.01, 0.018);
			hea200.genGeomXSect(0.0001);
			// A capped request gives more faces than the open one, with or without fillets.
			Assert.True(hea200.getMesh(InsertPoint.DEFAULT, true, true).Faces.Count > hea200.getMesh(InsertPoint.DEFAULT, false, true).Faces.Count);
			Assert.True(hea200.getMesh(InsertPoint.DEFAULT, true, false).Faces.Count > hea200.getMesh(InsertPoint.DEFAULT, false, false).Faces.Count);
			StructIProperties copy = new StructIProperties(hea200);
			// The copy is not given genGeomXSect before its capped mesh is read and compared with
			// the original's.
			Assert.Equal(hea200.getMesh(InsertPoint.DEFAULT, true, false).Faces.Count, copy.getMesh(InsertPoint.DEFAULT, true, false).Faces.Count);
		}

		[Fact]
		public void SpaceHeaterTypeWrittenByTheModelReadsBack()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			SpaceHeaterType heater = new SpaceHeaterType(m, "Heater", new List<int>()) { PredefinedType = IfcSpaceHeaterTypeEnum.CONVECTOR };
			string line = heater.ToString();
			// The predefined type is written as the line's last attribute, in dotted enum form.
			Assert.EndsWith(",.CONVECTOR.);", line);
			STPModelData read = new STPModelData();
			// The decoded list holds only a minimal header and the one data line. The lookup by
			// the heater's StepId shows the id written in the line is the key on reading.
			read.decode(new List<string> { "HEADER;", "FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;", line });
			Assert.Equal(line, read.Entities[heater.StepId].ToString());
		}

		[Fact]
		public void ElasticMaterialRecordReadsBackWithItsNameAndDescription()
		{
			StructMaterialElasticIso steel = new StructMaterialElasticIso(3, "S355", 2.1e11, 0.3, 8e10, 7850, 1.2e-5, 0.02) { mDescription = "Grade" };
			string record = steel.ToString();
			// Replacing '(' with ',' before splitting puts the text before the first parenthesis
			// into a field of its own. The round trip must rebuild the identical string, name and
			// description included.
			Assert.Equal(record, StructMaterialElasticIso.parseFields(record.Replace('(', ',').Split(',')).ToString());
		}

		[Fact]
		public void RotatedProfileBoxesHoldAllFourCorners()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			m.CurrentModelView = ModelView.Ifc2x3Coordination;
			UtilityIFC.ModelData = m;
			// Rotating by π/4 maps a corner (x, y) to x·cos45° − y·sin45°. For the corner (0.1,
			// −0.2) that is (0.1 + 0.2)/√2 ≈ 0.2121.
			Transform quarter = Transform.Rotation(Math.PI / 4, Point3d.Origin);
			// A 0.2 by 0.4 outline turned by 45 degrees reaches 0.3/sqrt(2) on both axes.
			IfcProfileDef[] profiles = {
				new IfcTShapeProfileDef(m, "T", 0.4, 0.2, 0.01, 0.02, new List<int>()),
				new IfcIShapeProfileDef(m, "I", 0.4, 0.2, 0.01, 0.02, 0.0),
				new IfcRectangleProfileDef(m, "R", 0.4, 0.2, new List<int>()) };
			foreach (IfcProfileDef p in profiles)
				Assert.Equal(0.3 / Math.Sqrt(2), p.GetBoundingBox(false, quarter).Max.X, 9);
		}

		[Fact]
		public void Ifc2x3ProfileRecordsReadTheirLastFields()
		{
			UtilityIFC.ModelData = new STPModelData(true, Schema.IFC2x3);
			// An IFC2x3 I-shape has no flange edge radius or slope, so the top flange comes next.
			Assert.Equal(0.15, AsymmetricIShapeProfile.Parse(".AREA.,'A',#5,0.2,0.4,0.01,0.02,0.005,0.15,0.015,0.004").TopFlangeWidth);
			// The last field is a typed value, IFCPLANEANGLEMEASURE(90.), and its number is read
			// as the magnitude 90.
			Assert.Equal(90.0, ProfileAssociation.Parse("'0a',#2,$,$,(#5),#6,$,IFCPLANEANGLEMEASURE(90.)").Magnitude);
		}

		[Fact]
		public void ProfileSetFromAListOwnsItsProfiles()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m;
			IfcMaterialProfile p = new IfcMaterialProfile(m, "P", null, null, 0, "");
			IfcMaterialProfileSet s = new IfcMaterialProfileSet("S", new List<IfcMaterialProfile> { p }, new List<int>());
			// Building the set from the list sets each listed profile's ProfileSet back to that
			// set.
			Assert.Same(s, p.ProfileSet);
			// A profile already in a set cannot be put in a second one; the constructor throws.
			Assert.ThrowsAny<Exception>(() => new IfcMaterialProfileSet("T", new List<IfcMaterialProfile> { p }, new List<int>()));
		}

		[Fact]
		public void SectionsInterpolateTowardASecondSection()
		{
			// At factor 0.5 each size lies halfway: h is (0.25 + 0.5)/2 = 0.375 and b is (0.125 +
			// 0.25)/2 = 0.1875. Both section kinds give the same values.
			StructChannelProperties c = (StructChannelProperties)new StructChannelProperties("", 0.25, 0.125, 0.006, 0.01).extrapSect2d(new StructChannelProperties("", 0.5, 0.25, 0.006, 0.01), 0.5);
			StructZProperties z = (StructZProperties)new StructZProperties("", 0.25, 0.125, 0.006, 0.01, 0, 0).extrapSect2d(new StructZProperties("", 0.5, 0.25, 0.006, 0.01, 0, 0), 0.5);
			Assert.Equal(new[] { 0.375, 0.1875, 0.375, 0.1875 }, new[] { c.h, c.b, z.h, z.b });
		}

		[Fact]
		public void InterpolatedInuFlangeSectionsHaveClosedOutlines()
		{
			// Square flanges: fillet point 1 ends the root arc, 2 ends the flange's inner face, 3 and 4
			// are the middle and end of the toe arc on the flange tip.
			StructINUFlange a = new StructINUFlange(0.2, 0.1, 0.01, 0.015, 0.01, 0.005, 0.15, 0.0225) { FilletPointY1 = 0.015, FilletPointZ1 = 0.085, FilletPointY2 = 0.045, FilletPointZ2 = 0.085, FilletPointY3 = 0.0485355, FilletPointZ3 = 0.0864645, FilletPointY4 = 0.05, FilletPointZ4 = 0.09 };
			StructINUFlange b = new StructINUFlange(0.3, 0.15, 0.01, 0.015, 0.01, 0.005, 0.25, 0.035) { FilletPointY1 = 0.015, FilletPointZ1 = 0.135, FilletPointY2 = 0.07, FilletPointZ2 = 0.135, FilletPointY3 = 0.0735355, FilletPointZ3 = 0.1364645, FilletPointY4 = 0.075, FilletPointZ4 = 0.14 };
			// Both forms are checked: toward section b at 0.5, and the one-argument form with
			// factor 1.5.
			foreach (StructBaseProperties s in new[] { a.extrapSect2d(b, 0.5), a.extrapSect2d(1.5) })
			{
				s.genGeomXSect(0.0001);
				Assert.True(s.mGeom.OuterCurves[0].IsValid && s.mGeom.OuterCurves[0].IsClosed);
			}
			// Fillet points are interpolated too, so Y2 lies halfway between 0.045 and 0.07,
			// giving 0.0575.
			Assert.Equal(0.0575, ((StructINUFlange)a.extrapSect2d(b, 0.5)).FilletPointY2, 9);
		}

		[Fact]
		public void ZSectionFilletsAreArcsOfTheirRadii()
		{
			StructZProperties z = new StructZProperties("", 0.2, 0.1, 0.01, 0.01, 0.012, 0.005);
			z.genGeomXSect(0.0001);
			// Keeping only the arcs of the exploded outline gives the fillets in outline order,
			// two of each radius, alternating. Rounding to 9 places absorbs floating-point error
			// in the radii.
			Assert.Equal(new[] { 0.012, 0.005, 0.012, 0.005 }, ((PolyCurve)z.mGeom.OuterCurves[0]).Explode().OfType<ArcCurve>().Select(a => Math.Round(a.Radius, 9)));
		}

		[Fact]
		public void MembraneStress2DRecordCarriesItsOwnTag()
		{
			// The tag is followed by a tab, which separates it from the record's fields.
			Assert.StartsWith("STRESS:SOAP:2D\t", new StructSoapStress2D(1, "S", 2, 3).ToString());
		}

		[Fact]
		public void CopiedChannelKeepsItsSlopedFlanges()
		{
			StructChannelProperties c = new StructChannelProperties("U200", new[] { 0.2, 0.075, 0.0085, 0.0115, 0.0115, 0.006, 8.0, 0.04 });
			StructChannelProperties copy = (StructChannelProperties)c.Duplicate();
			// The last two array values, 8.0 and 0.04, become flangeSlope and slopeOriginY.
			// Duplicate returns a base type, hence the cast.
			Assert.Equal(new[] { 8.0, 0.04 }, new[] { copy.flangeSlope, copy.slopeOriginY });
		}
	}
}
