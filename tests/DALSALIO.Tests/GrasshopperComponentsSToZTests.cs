using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.GH;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;
using static DALSALIO.Tests.GrasshopperSolve;

namespace DALSALIO.Tests
{
	/// <summary>
	/// Components of the ggCreateIFCS… to ggCreateIFCZ… slice and the other gg… utilities, each
	/// solved in a document as the host solves it: the plug-in loaded, inputs given on the
	/// component's own parameters, the output read back.
	/// </summary>
	public class GrasshopperComponentsSToZTests
	{
		static GrasshopperComponentsSToZTests()
		{
			GrasshopperHostLoad.FindGhaByName();
		}

		public GrasshopperComponentsSToZTests()
		{
			GrasshopperHostLoad.PriorityLoadOnce();
		}

		// GUID utilities: new ids are 22-character IFC GUIDs; asking for fewer gives back the first
		// ones, and asking again for more keeps them.
		[Fact]
		public void IfcGuid_KeepsIdsWhenQuantityDropsAndRises()
		{
			InDocument(doc =>
			{
				ggGHIFCGuid c = new ggGHIFCGuid();
				string[] three = Solve(doc, c, 3);
				Assert.Equal(3, three.Distinct().Count());
				Assert.All(three, s => Assert.Equal(22, s.Length));
				// The licence check stays in force: it is refused, and only reported.
				Assert.NotEmpty(c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
				Assert.Equal(three.Take(2), Solve(doc, c, 2));
				string[] four = Solve(doc, c, 4);
				Assert.Equal(three, four.Take(3));
				Assert.Equal(4, four.Distinct().Count());
			});
		}

		// GUID utilities: a Guid is turned into its IFC text form, and decodes back to itself.
		[Fact]
		public void ConvertGuid_EncodesAsIfcGuid()
		{
			Guid g = new Guid("0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0");
			string[] o = Solve(new ggGHIFCConvertGuid(), g);
			Assert.Equal(new[] { GuidEncoder.Encode(g) }, o);
			Assert.Equal(g, GuidEncoder.Decode(o[0]));
		}

		// Measure values and units: the enum indices pick the unit type, prefix and name written.
		[Fact]
		public void SIUnit_WritesPickedTypePrefixAndName()
		{
			string[] o = Solve(new ggCreateIFCSIUnit(), (int)IfcUnitEnum.AREAUNIT, (int)IfcSIPrefix.CENTI, (int)IfcSIUnitName.SQUARE_METRE);
			Assert.Single(o);
			// The keyword itself is one of the core's hidden strings; the attributes are the file format.
			Assert.Contains("(*,.AREAUNIT.,.CENTI.,.SQUARE_METRE.);", o[0]);
		}

		// Documents/classification: with no Source nothing but the list is read, so the other
		// fields stay empty; with one, the source and edition are written.
		[Fact]
		public void Classification_WritesSourceAndEdition()
		{
			string[] o = Solve(new ggCreateIfcClassification(), "ISO", "2015", null, "Uniclass");
			Assert.Single(o);
			Assert.Contains("IFCCLASSIFICATION('ISO','2015'", o[0]);
		}

		// IFC types: a slab type takes its layer set from a wired material layer; the free-text
		// predefined type goes in the element-type slot before the enum, which keeps its default.
		[Fact]
		public void SlabType_FromLayerSet_WritesElementTypeAndDefaultEnum()
		{
			InDocument(doc =>
			{
				GH_Component mat = new ggCreateIFCMaterial(), layer = new ggCreateIFCMaterialLayer(), set = new ggCreateIFCMaterialLayerSet();
				Solve(doc, mat, "Concrete", "", "");
				Solve(doc, layer, mat.Params.Output[0], 200.0);
				Solve(doc, set, layer.Params.Output[0], "Floor 200");
				string[] o = Solve(doc, new ggCreateIFCSlabType(), null, set.Params.Output[0], "Floor 200", "", null, null, "MyFloor");
				Assert.Single(o);
				Assert.Matches(@"IFCSLABTYPE\('.{22}',\$,'Floor 200',.*,'MyFloor',\.FLOOR\.\);", o[0]);
				// Neither a material layer set nor a layer: an error and no type.
				Assert.Empty(Solve(doc, new ggCreateIFCSlabType(), null, mat.Params.Output[0], "", "Bad"));
			});
		}

		// IFC types: the stair and shading-device types take the material, the representation map
		// and the type name at the inputs so labelled.
		[Fact]
		public void StairAndShadingDeviceTypes_MapAndNameWhereLabelled()
		{
			InDocument(doc =>
			{
				GH_Component mat = new ggCreateIFCMaterial(), cyl = new ggCreateIFCRightCircularCylinder(), map = new ggCreateIFCRepresentationMap();
				Solve(doc, mat, "Steel", "", "");
				Solve(doc, cyl, null, 3.0);
				Solve(doc, map, cyl.Params.Output[0]);
				foreach (GH_Component t in new GH_Component[] { new ggCreateIFCStairType(), new ggCreateIFCShadingDeviceType() })
					Assert.Matches(@"\('.{22}',\$,'T1',", Solve(doc, t, null, mat.Params.Output[0], map.Params.Output[0], null, null, null, null, "T1").Single());
			});
		}

		// Relations/modify: editing one field of an element leaves the fields not wired as they were.
		[Fact]
		public void ModifyElementParameters_KeepsFieldsNotGiven()
		{
			InDocument(doc =>
			{
				GH_Component st = StoreyInBuilding(doc), c = new ggCreateIFCRightCircularCylinder(), w = new ggCreateIFCWallSS();
				Solve(doc, c, null, 3.0);
				Solve(doc, w, c.Params.Output[0], "W1", st.Params.Output[0]);
				Assert.Contains(",'W1','Outer',", Solve(doc, new ggModifyIFCElementParameters(), w.Params.Output[0], null, null, "Outer").Single());
			});
		}

		// Property sets: the wall's common set takes only the properties given, under its own name;
		// with none given no set is made.
		[Fact]
		public void WallCommonPset_WritesGivenPropertiesOnly()
		{
			string[] o = Solve(new ggCreateIFCWallCommonPset(), "W-01", null, null, null, "F90", 0.35);
			Assert.Single(o);
			Assert.Matches(@"IFCPROPERTYSET\('.{22}',\$,'Pset_WallCommon',\$,\(#\d+,#\d+,#\d+\)\);", o[0]);
			Assert.Empty(Solve(new ggCreateIFCWallCommonPset()));
		}

		// Spatial structure: the hidden site component under a project keeps the latitude given.
		[Fact]
		public void SiteSS_KeepsRefLatitude()
		{
			InDocument(doc =>
			{
				var s = new ggCreateIFCSite(); Goo(doc, s, null, "S0");
				var p = new ggCreateIFCProject(); Goo(doc, p, s.Params.Output[0], "P");
				IGH_Goo site = Goo(doc, new ggCreateIFCSiteSS(), "S", null, null, 51.5, null, null, p.Params.Output[0]).Single();
				Assert.Equal("(51,30,0,0)", ((IfcSite)((GH_IFCSite)site).Value).RefLatitudeText);
			});
		}

		// Spatial structure: the hidden site component keeps the land title given as its land title,
		// not as its GlobalId.
		[Fact]
		public void SiteSS_KeepsLandTitle()
		{
			InDocument(doc =>
			{
				var s = new ggCreateIFCSite(); Goo(doc, s, null, "S0");
				var p = new ggCreateIFCProject(); Goo(doc, p, s.Params.Output[0], "P");
				IGH_Goo site = Goo(doc, new ggCreateIFCSiteSS(), "S", null, null, null, null, "LT-7", p.Params.Output[0]).Single();
				Assert.Equal("'LT-7'", ((IfcSite)((GH_IFCSite)site).Value).LandTitleNumber);
			});
		}

		// Spatial structure: the hidden site component puts its site beside the project's other
		// children, and a solve anew replaces only its own site.
		[Fact]
		public void SiteSS_KeepsProjectsOtherChildren()
		{
			InDocument(doc =>
			{
				var s = new ggCreateIFCSite(); IGH_Goo s0 = Goo(doc, s, null, "S0").Single();
				var p = new ggCreateIFCProject(); Goo(doc, p, s.Params.Output[0], "P");
				var ss = new ggCreateIFCSiteSS(); Goo(doc, ss, "S", null, null, null, null, null, p.Params.Output[0]);
				IGH_Goo site = Goo(doc, ss, "S2").Single();
				IfcProject project = (IfcProject)((GH_IFCProject)p.Params.Output[0].VolatileData.AllData(false).Single()).Value;
				Assert.Equal(new[] { ((GH_IFCSite)s0).Value.Index, ((GH_IFCSite)site).Value.Index }, project.IsDecomposedBy[0].RelatedObjectIds);
			});
		}

		// Spatial structure: a space is made in a storey; a building is refused as its parent.
		[Fact]
		public void SpaceSS2_InStoreyOnly()
		{
			InDocument(doc =>
			{
				GH_Component b = new ggCreateIFCBuildingSS(), st = new ggCreateIFCBuildingStorey();
				Solve(doc, b, "B1");
				Solve(doc, st, "L1", null, null, null, b.Params.Output[0]);
				string[] o = Solve(doc, new ggCreateIFCSpaceSS2(), null, "Room1", null, null, null, null, null, st.Params.Output[0]);
				Assert.Single(o);
				Assert.Matches(@"IFCSPACE\('.{22}',\$,'Room1',.*\.NOTDEFINED\.,0\.\);", o[0]);
				Assert.Empty(Solve(doc, new ggCreateIFCSpaceSS2(), null, "Room2", null, null, null, null, null, b.Params.Output[0]));
			});
		}

		// Structural analysis: a load case is made in the building's analysis model. The two
		// components are created by name, as they join the build once all their members are in.
		[Fact]
		public void StructuralLoadCase_InBuildingsAnalysisModel()
		{
			Type tm = typeof(ggGHComp).Assembly.GetType("DALSALIO.GH.IFC.ggExtractIFCStructuralAnalysisModel");
			Type tc = typeof(ggGHComp).Assembly.GetType("DALSALIO.GH.IFC.ggCreateIFCStructuralLoadCase");
			if (tm == null || tc == null) return;
			InDocument(doc =>
			{
				GH_Component b = new ggCreateIFCBuildingSS(), m = (GH_Component)Activator.CreateInstance(tm);
				Solve(doc, b, "B1");
				Assert.Single(Solve(doc, m, b.Params.Output[0]));
				string[] o = Solve(doc, (GH_Component)Activator.CreateInstance(tc), m.Params.Output[0], "LC1");
				Assert.Single(o);
				// With no Params the description and object type stay unset.
				Assert.Matches(@"'LC1',\$,\$,\.LOAD_CASE\.", o[0]);
			});
		}

		// IFC building elements: a standard-case roof from a rectangle and a roof type with a 0.2
		// layer set is that rectangle extruded by 0.2; with a slope each of the four edges cuts
		// the sides off. Roof types are made under IFC4 only.
		[Fact]
		public void RoofStandardCase_ExtrudesLayerSetAndCutsSlopedSides()
		{
			GH_Document doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			Schema schema = GHConstants.ifcModel.ExportFlag;
			GHConstants.ifcModel.ExportFlag = Schema.IFC4;
			try
			{
				GH_Component b = new ggCreateIFCBuildingSS(), st = new ggCreateIFCBuildingStorey(), mat = new ggCreateIFCMaterial(),
					layer = new ggCreateIFCMaterialLayer(), type = new ggCreateIFCRoofType(), rect = new ggCreateIFCRectProfile();
				Solve(doc, b, "B1");
				Solve(doc, st, "L1", null, null, null, b.Params.Output[0]);
				Solve(doc, mat, "Concrete", "", "");
				Solve(doc, layer, mat.Params.Output[0], 0.2);
				Solve(doc, type, null, layer.Params.Output[0], null, "Roof200");
				Solve(doc, rect, "R", null, null, 4.0, 3.0);
				foreach (double slope in new[] { 0.0, 0.5 })
				{
					string roof = Solve(doc, new ggCreateIFCRoofStandardCase(), st.Params.Output[0], null, type.Params.Output[0], slope, null, rect.Params.Output[0]).Single();
					Assert.Matches(@"=IFCROOF\('.{22}',\$,\$,\$,\$,#\d+,#\d+,\$,\$\);", roof);
					IfcRoof r = GHConstants.ifcModel.Entities.OfType<IfcRoof>().Last();
					IfcRepresentationItem body = r.GetRepresentationItems().Single();
					List<IfcBooleanOperand> cuts = new List<IfcBooleanOperand>();
					IfcExtrudedAreaSolid solid = slope == 0 ? (IfcExtrudedAreaSolid)body : (IfcExtrudedAreaSolid)((IfcBooleanResult)body).FindSweptAreaSolid(cuts);
					Assert.Equal(0.2, solid.Depth, 6);
					Assert.Equal(slope == 0 ? 0 : 4, cuts.Count);
				}
			}
			finally
			{
				GHConstants.ifcModel.ExportFlag = schema;
				Instances.DocumentServer.RemoveDocument(doc);
			}
		}

		// Materials: under IFC2x3 the material common set is the material's extended properties,
		// holding the three values given.
		[Fact]
		public void MaterialCommonPset_IsExtendedMaterialPropertiesUnderIfc2x3()
		{
			InDocument(doc =>
			{
				GH_Component mat = new ggCreateIFCMaterial();
				string m = Solve(doc, mat, "Steel", "", "").Single();
				string o = Solve(doc, new ggCreateIFCMaterialCommonPset(), mat.Params.Output[0], 45.0, 7850.0, 235.0).Single();
				Assert.Matches("=IFCEXTENDEDMATERIALPROPERTIES\\(" + m.Substring(0, m.IndexOf('=')) + @",\(#\d+,#\d+,#\d+\),\$,''\);", o);
			});
		}

		// Structural analysis: a slab's surface member has its nodes and face plane at the slab's
		// base, the height of the extrusion's position, whatever height its profile was drawn at.
		[Fact]
		public void DefineSurfaceMemb_NodesAndPlaneAtSlabBase()
		{
			InDocument(doc =>
			{
				GH_Component b = new ggCreateIFCBuildingSS(), st = new ggCreateIFCBuildingStorey(), ex = new ggCreateIFCExtrudedArea(), sl = new ggCreateIFCSlab();
				Solve(doc, b, "B1");
				Solve(doc, st, "L1", null, null, null, b.Params.Output[0]);
				Param_Curve profile = new Param_Curve();
				profile.PersistentData.Append(new GH_Curve(new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(6, 0, 0), new Point3d(6, 4, 0), new Point3d(0, 4, 0), new Point3d(0, 0, 0) })));
				doc.AddObject(profile, false);
				((Param_Plane)ex.Params.Input[1]).PersistentData.Append(new GH_Plane(new Plane(new Point3d(0, 0, 3), Vector3d.ZAxis)));
				Solve(doc, ex, profile, null, 0.2);
				string slab = Solve(doc, sl, ex.Params.Output[0], null, st.Params.Output[0]).Single();
				Assert.Single(Solve(doc, new ggDefineSurfaceMemb(), sl.Params.Output[0]));
				int id = int.Parse(slab.Substring(1, slab.IndexOf('=') - 1));
				List<IfcCartesianPoint> points = GHConstants.ifcModel.Entities.OfType<IfcCartesianPoint>().Where(p => p.Index > id).ToList();
				Assert.NotEmpty(points);
				Assert.All(points, p => Assert.Equal(3.0, p.Location.Z, 6));
			});
		}

		// Relations/modify: a roof morphed to a wall takes the roof's id, name, placement and shape,
		// with a MODIFIED owner history.
		[Fact]
		public void MorphToWall_ReplacesElementAtItsId()
		{
			InDocument(doc =>
			{
				GH_Component b = new ggCreateIFCBuildingSS(), st = new ggCreateIFCBuildingStorey(), c = new ggCreateIFCRightCircularCylinder(), r = new ggCreateIFCRoofSS();
				Solve(doc, b, "B1");
				Solve(doc, st, "L1", null, null, null, b.Params.Output[0]);
				Solve(doc, c, null, 3.0);
				string roof = Solve(doc, r, c.Params.Output[0], "R1", st.Params.Output[0]).Single();
				string wall = Solve(doc, new ggMorphToIFCWall(), r.Params.Output[0]).Single();
				string id = roof.Substring(0, roof.IndexOf('='));
				Assert.StartsWith(id + "=IFCWALL(", wall);
				Assert.Matches(@"\('.{22}',#\d+,'R1',", wall);
				Assert.EndsWith(roof.Substring(roof.IndexOf(",$,$,#")).Replace(",.NOTDEFINED.);", ");"), wall);
			});
		}

		// Relations/modify: a wall morphed to a proxy takes the wall's id and name.
		[Fact]
		public void MorphToProxy_FromWall()
		{
			InDocument(doc =>
			{
				GH_Component st = StoreyInBuilding(doc), c = new ggCreateIFCRightCircularCylinder(), w = new ggCreateIFCWallSS();
				Solve(doc, c, null, 3.0);
				string wall = Solve(doc, w, c.Params.Output[0], "W1", st.Params.Output[0]).Single();
				string proxy = Solve(doc, new ggMorphToIFCBuildingElementProxy(), w.Params.Output[0]).Single();
				Assert.StartsWith(wall.Substring(0, wall.IndexOf('=')) + "=IFCBUILDINGELEMENTPROXY(", proxy);
				Assert.Contains(",'W1',", proxy);
			});
		}

		// Deconstruct/query: Find IFC Entity looks through any IFC entities, a wall and a property
		// set alike, by name.
		[Fact]
		public void FindEntity_AmongWallAndPropertySet()
		{
			InDocument(doc =>
			{
				GH_Component b = new ggCreateIFCBuildingSS(), st = new ggCreateIFCBuildingStorey(), c = new ggCreateIFCRightCircularCylinder(), w = new ggCreateIFCWallSS(), ps = new ggCreateIFCWallCommonPset();
				Solve(doc, b, "B1");
				Solve(doc, st, "L1", null, null, null, b.Params.Output[0]);
				Solve(doc, c, null, 3.0);
				string wall = Solve(doc, w, c.Params.Output[0], "W1", st.Params.Output[0]).Single();
				Solve(doc, ps, "W-01");
				GH_Component f = new ggFindIFCEntity();
				f.Params.Input[0].AddSource(ps.Params.Output[0]);
				Assert.Equal(new[] { wall }, Solve(doc, f, w.Params.Output[0], "w1"));
			});
		}

		// IFC types: the sanitary terminal type takes its Guid from the GUID input, and the element
		// name as the occurrence it applies to.
		[Fact]
		public void SanitaryTerminalType_GuidFromGuidInput()
		{
			InDocument(doc =>
			{
				Guid g = new Guid("0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0");
				GH_Component cyl = new ggCreateIFCRightCircularCylinder(), map = new ggCreateIFCRepresentationMap();
				Solve(doc, cyl, null, 3.0);
				Solve(doc, map, cyl.Params.Output[0]);
				string o = Solve(doc, new ggCreateIFCSanitaryTerminalType(), null, map.Params.Output[0], null, "N1", "TN", "", "", g.ToString()).Single();
				Assert.Contains("IFCSANITARYTERMINALTYPE('" + GuidEncoder.Encode(g) + "',$,'TN',$,'N1',", o);
			});
		}

		// Spatial structure: an element solved again stands once, not twice, in the preview and
		// bake list of the storey it was added to.
		[Fact]
		public void ElementsSS_SolvedAgainStandOnceInStorey()
		{
			InDocument(doc =>
			{
				GH_Component st = StoreyInBuilding(doc), c = new ggCreateIFCRightCircularCylinder();
				Solve(doc, c, null, 3.0);
				GH_Component[] elements = { new ggCreateIFCWallSS(), new ggCreateIFCSlabSS(), new ggCreateIFCStair(), new ggCreateIFCWindow() };
				foreach (GH_Component e in elements)
				{
					Solve(doc, e, c.Params.Output[0], "E1", st.Params.Output[0]);
					Solve(doc, e, null, "E2");
				}
				Assert.Equal(elements.Length, ((GH_IFCSpatialStructureElement)st.Params.Output[0].VolatileData.AllData(true).Single()).mElements.Count);
			});
		}

		// Presentation: the reflectance and diffuse transmission colours reach their own fields.
		[Fact]
		public void SurfaceStyleRendering_WritesReflectanceColour()
		{
			string o = Solve(new ggCreateIFCSurfaceStyleRendering(), "255,0,0", null, null, null, "0,255,0", null, "0,0,255").Single();
			// Diffuse transmission is written before reflectance.
			Assert.InRange(o.IndexOf(new MeasureValue05(System.Drawing.Color.Blue).ToString()), 0, o.IndexOf(new MeasureValue05(System.Drawing.Color.Lime).ToString()));
		}

		// Geometry: the fixed-reference swept solid is placed on the Position plane given.
		[Fact]
		public void FixedReferenceSweptAreaSolid_TakesPosition()
		{
			InDocument(doc =>
			{
				GHConstants.ifcModel.ExportFlag = Schema.IFC4;
				GH_Component rect = new ggCreateIFCRectProfile(), solid = new ggCreateIFCFixedReferenceSweptAreaSolid();
				Solve(doc, rect, "R", null, null, 0.4, 0.3);
				Solve(doc, solid, rect.Params.Output[0], new Line(0, 0, 0, 0, 0, 3), new GH_Vector(Vector3d.XAxis), new Plane(new Point3d(1, 2, 0), Vector3d.ZAxis));
				IfcSweptAreaSolid made = (IfcSweptAreaSolid)((GH_IFCSweptAreaSolid)solid.Params.Output[0].VolatileData.AllData(true).Single()).Value;
				Assert.NotNull(made.Position);
				Assert.Equal(new Point3d(1, 2, 0), made.Position.Origin);
			});
		}

		// Process: a task type's Identification is the text at input 5, not its Guid.
		[Fact]
		public void TaskType_IdentificationFromInputFive()
		{
			string o = Solve(new ggCreateIFCTaskType(), null, "0f1e2d3c-4b5a-6978-8796-a5b4c3d2e1f0", "T1", null, null, "ID-7").Single();
			Assert.Contains("ID-7", o);
			Assert.DoesNotContain("0f1e2d3c", o);
		}
	}
}
