using System.Linq;
using DALSALIO.GH;
using DALSALIO.GH.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;

namespace DALSALIO.Tests
{
	/// <summary>
	/// Components ggCreateIFCG… to ggCreateIFCR…, solved in a document as the host solves it: the
	/// plug-in loaded, inputs given on the components' own parameters or wired from another
	/// component, the output read back.
	/// </summary>
	public class GrasshopperComponentsGToRTests
	{
		static GrasshopperComponentsGToRTests()
		{
			GrasshopperHostLoad.FindGhaByName();
		}

		public GrasshopperComponentsGToRTests()
		{
			GrasshopperHostLoad.PriorityLoadOnce();
		}

		/// <summary>
		/// Puts the components in one document, gives each input (component, index, value) its
		/// value as GrasshopperSolve.Give does, solves, and returns the last component's output 0.
		/// </summary>
		static string[] Solve(GH_Component[] cs, params object[] inputs)
		{
			IGH_Param last = cs[cs.Length - 1].Params.Output[0];
			return GrasshopperSolve.SolveAll(cs, inputs, () => GrasshopperSolve.Text(last.VolatileData.AllData(false)));
		}

		static IGH_Param Out(GH_Component c) { return c.Params.Output[0]; }

		// Measure values and units: a positive length measure keeps its number.
		[Fact]
		public void PositiveLengthMeasure_KeepsValue()
		{
			var m = new ggCreateIFCPositiveLengthMeasure();
			string[] o = Solve(new GH_Component[] { m }, m, 0, 3.5);
			Assert.Single(o);
			Assert.Contains("3.5", o[0]);
		}

		// Property sets and quantities: a single value property written as its STEP line, the value
		// wired from a measure component.
		[Fact]
		public void PropertySingleValue_WritesNameDescriptionAndValue()
		{
			var m = new ggCreateIFCPositiveLengthMeasure();
			var p = new ggCreateIFCPropertySingleValue();
			string[] o = Solve(new GH_Component[] { m, p }, m, 0, 3.5, p, 0, "Width", p, 1, "w", p, 2, Out(m));
			Assert.Single(o);
			Assert.Contains("IFCPROPERTYSINGLEVALUE('Width','w',", o[0]);
			Assert.Contains("3.5", o[0]);
		}

		// Geometry and representation items: a right circular cylinder is a CSG solid.
		[Fact]
		public void RightCircularCylinder_IsCsgSolid()
		{
			var c = new ggCreateIFCRightCircularCylinder();
			string[] o = Solve(new GH_Component[] { c }, c, 1, 3.0, c, 2, 0.2);
			Assert.Single(o);
			Assert.Contains("IFCCSGSOLID(", o[0]);
		}

		// IFC building elements: a roof in a storey, with no type input, is NOTDEFINED.
		[Fact]
		public void RoofSS_InStorey_IsNotDefined()
		{
			var b = new ggCreateIFCBuildingSS();
			var s = new ggCreateIFCBuildingStorey();
			var c = new ggCreateIFCRightCircularCylinder();
			var r = new ggCreateIFCRoofSS();
			string[] o = Solve(new GH_Component[] { b, s, c, r }, b, 0, "B1", s, 0, "L1", s, 4, Out(b), c, 1, 3.0, r, 0, Out(c), r, 1, "R1", r, 2, Out(s));
			Assert.Single(o);
			Assert.Contains("IFCROOF(", o[0]);
			Assert.Contains("'R1'", o[0]);
			Assert.EndsWith(".NOTDEFINED.);", o[0]);
		}

		// IFC building elements: without a container the roof solve stops and nothing is output.
		[Fact]
		public void RoofSS_WithoutContainer_OutputsNothing()
		{
			var c = new ggCreateIFCRightCircularCylinder();
			var r = new ggCreateIFCRoofSS();
			string[] o = Solve(new GH_Component[] { c, r }, c, 1, 3.0, r, 0, Out(c), r, 1, "R1");
			Assert.Empty(o);
		}

		// MEP elements: an outlet placed in a storey takes the given name.
		[Fact]
		public void OutletElement_TakesName()
		{
			var b = new ggCreateIFCBuildingSS();
			var s = new ggCreateIFCBuildingStorey();
			var c = new ggCreateIFCRightCircularCylinder();
			var e = new ggCreateIFCOutletElement();
			string[] o = Solve(new GH_Component[] { b, s, c, e }, b, 0, "B1", s, 0, "L1", s, 4, Out(b), c, 1, 1.0, e, 0, Out(c), e, 1, "Out1", e, 2, Out(s));
			Assert.Single(o);
			Assert.Contains("'Out1'", o[0]);
		}

		// MEP elements: a mapped part of a light fixture type is a distribution element, wrapped as one.
		[Fact]
		public void MappedPart_OfLightFixtureType_IsDistributionElement()
		{
			var b = new ggCreateIFCBuildingSS();
			var c = new ggCreateIFCRightCircularCylinder();
			var m = new ggCreateIFCRepresentationMap();
			var t = new ggCreateIFCLightFixtureType();
			var p = new ggCreateIFCMappedPart();
			Solve(new GH_Component[] { b, c, m, t, p }, b, 0, "B1", m, 0, Out(c), t, 1, Out(m), t, 4, "LF1", p, 0, Out(b), p, 1, Out(t), p, 2, new GH_Plane(Plane.WorldXY));
			Assert.IsType<GH_IFCDistributionElement>(Out(p).VolatileData.AllData(false).Single());
		}

		// MEP elements: copies of a mapped part placed on a list of planes, with element parameters
		// that give no guid, each get their own GlobalId.
		[Fact]
		public void MappedPart_OnTwoPlanes_GivesEachCopyItsOwnGlobalId()
		{
			string[] o = GrasshopperSolve.InDocument(doc =>
			{
				var b = new ggCreateIFCBuildingSS(); var c = new ggCreateIFCRightCircularCylinder(); var m = new ggCreateIFCRepresentationMap();
				var t = new ggCreateIFCLightFixtureType(); var e = new ggCreateIFCElementParameters(); var p = new ggCreateIFCMappedPart();
				var pl = new Grasshopper.Kernel.Parameters.Param_Plane();
				pl.PersistentData.Append(new GH_Plane(Plane.WorldXY));
				pl.PersistentData.Append(new GH_Plane(new Plane(new Point3d(5, 0, 0), Vector3d.ZAxis)));
				doc.AddObject(pl, false);
				GrasshopperSolve.Goo(doc, b, "B1");
				GrasshopperSolve.Goo(doc, c);
				GrasshopperSolve.Goo(doc, m, Out(c));
				GrasshopperSolve.Goo(doc, t, null, Out(m), null, null, "LF1");
				GrasshopperSolve.Goo(doc, e, null, "Lamp");
				return GrasshopperSolve.Solve(doc, p, Out(b), Out(t), pl, Out(e));
			});
			Assert.Equal(2, o.Length);
			Assert.NotEqual(o[0].Split('\'')[1], o[1].Split('\'')[1]);
		}

		// Materials: a layer with no material keeps its thickness and is not ventilated.
		[Fact]
		public void MaterialLayer_WritesThickness()
		{
			var l = new ggCreateIFCMaterialLayer();
			string[] o = Solve(new GH_Component[] { l }, l, 1, 0.25);
			Assert.Single(o);
			Assert.Contains("IFCMATERIALLAYER($,0.25,.F.)", o[0]);
		}

		// Documents/classification/presentation: a library reference keeps location, id and name.
		[Fact]
		public void LibraryReference_KeepsLocationIdAndName()
		{
			var l = new ggCreateIFCLibraryReference();
			string[] o = Solve(new GH_Component[] { l }, l, 0, "http://lib/x", l, 1, "L1", l, 2, "Lib");
			Assert.Single(o);
			Assert.Contains("'http://lib/x','L1','Lib'", o[0]);
		}

		// IFC types: a plate type built from one material layer keeps its name and predefined type.
		[Fact]
		public void PlateType_KeepsNameAndKind()
		{
			var l = new ggCreateIFCMaterialLayer();
			var t = new ggCreateIFCPlateType();
			string[] o = Solve(new GH_Component[] { l, t }, l, 1, 0.25, t, 0, new GH_IFCPlateTypeEnum(DALSALIO.IFC.IfcPlateTypeEnum.SHEET), t, 1, Out(l), t, 3, "PT1");
			Assert.Single(o);
			Assert.Contains("'PT1'", o[0]);
			Assert.Contains("SHEET", o[0]);
		}

		// Geometric models: a sub-context takes the projection and scale given on its inputs.
		[Fact]
		public void GeometricRepresentationSubContext_TakesProjectionAndScale()
		{
			GrasshopperSolve.InDocument(doc =>
			{
				var pr = new ParamIfcGeometricProjection();
				pr.PersistentData.Append(new GH_IFCGeometricProjection(DALSALIO.IFC.IfcGeometricProjectionEnum.PLAN_VIEW));
				doc.AddObject(pr, false);
				var c = (global::IfcGeometricRepresentationSubContext)((GH_IFCEntity)GrasshopperSolve.Goo(doc, new ggCreateIFCGeometricRepresentationSubContext(), "Body", null, null, null, null, pr, 0.5).Single()).Value;
				Assert.Equal(DALSALIO.IFC.IfcGeometricProjectionEnum.PLAN_VIEW, c.Projection);
				Assert.Equal(0.5, c.ScaleFactor);
			});
		}

		// IFC types: a mechanical fastener type takes its kind from its type input, NOTDEFINED by default.
		[Fact]
		public void MechanicalFastenerType_TakesKind()
		{
			var t = (global::IfcMechanicalFastenerType)((GH_IFCMechanicalFastenerType)GrasshopperSolve.Goo(new ggCreateIFCMechanicalFastenerType(), null, null, null, null, null, "MF1").Single()).Value;
			Assert.Equal(DALSALIO.IFC.IfcMechanicalFastenerTypeEnum.NOTDEFINED, t.PredefinedType);
			t = (global::IfcMechanicalFastenerType)((GH_IFCMechanicalFastenerType)GrasshopperSolve.Goo(new ggCreateIFCMechanicalFastenerType(), new GH_IFCMechanicalFastenerTypeEnum(DALSALIO.IFC.IfcMechanicalFastenerTypeEnum.BOLT), null, null, null, null, "MF2").Single()).Value;
			Assert.Equal(DALSALIO.IFC.IfcMechanicalFastenerTypeEnum.BOLT, t.PredefinedType);
		}

		// Property sets: a bounded value keeps the unit wired to its unit input.
		[Fact]
		public void PropertyBoundedValue_KeepsUnit()
		{
			var u = new ggCreateIFCSIUnit();
			var m = new ggCreateIFCPositiveLengthMeasure();
			var b = new ggCreateIFCPropertyBoundedValue();
			GrasshopperSolve.InDocument(doc =>
			{
				GrasshopperSolve.Goo(doc, u, (int)DALSALIO.IFC.IfcUnitEnum.LENGTHUNIT, (int)DALSALIO.IFC.IfcSIPrefix.MILLI, (int)DALSALIO.IFC.IfcSIUnitName.METRE);
				GrasshopperSolve.Goo(doc, m, 3.5);
				var v = (DALSALIO.IFC.IfcPropertyBoundedValue)((GH_IFCPropertyBoundedValue)GrasshopperSolve.Goo(doc, b, "Width", null, null, Out(m), null, Out(u)).Single()).Value;
				Assert.Equal(DALSALIO.IFC.UtilityIFC.Options.FormatRefValue(((DALSALIO.IFC.STPEntity)((GH_IFCNamedUnit)Out(u).VolatileData.AllData(false).Single()).Value).StepId), v.Fields[2]);
			});
		}

		// Wall info: the Angle output gives the wall's layer offset, not its thickness.
		[Fact]
		public void WallInfo_AngleIsLayerOffset()
		{
			GrasshopperSolve.InDocument(doc =>
			{
				var m = new ggCreateIFCMaterial(); GrasshopperSolve.Goo(doc, m, "Brick", "", "");
				var l = new ggCreateIFCMaterialLayer(); GrasshopperSolve.Goo(doc, l, Out(m), 0.25);
				var set = new ggCreateIFCMaterialLayerSet(); GrasshopperSolve.Goo(doc, set, Out(l), "LS");
				var type = new ggCreateIFCWallType(); GrasshopperSolve.Goo(doc, type, null, Out(set), null, "WT");
				var wall = new ggCreateIFCWallStandardCase(); GrasshopperSolve.Goo(doc, wall, Out(GrasshopperSolve.StoreyInBuilding(doc)), null, Out(type), -0.1, null, new LineCurve(new Point3d(0, 0, 0), new Point3d(5, 0, 0)), 3.0);
				var info = new prireVikWall(); GrasshopperSolve.Goo(doc, info, Out(wall));
				Assert.Equal("-0.1", info.Params.Output[7].VolatileData.AllData(false).Single().ToString());
			});
		}

		// Spatial structure and project: a project is made around a fresh site in the document's model.
		[Fact]
		public void ProjectSS_MakesProject()
		{
			var p = new ggCreateIFCProjectSS();
			string[] o = Solve(new GH_Component[] { p }, p, 0, "Prj1", p, 1, "desc");
			Assert.Single(o);
			Assert.Contains("'Prj1','desc'", o[0]);
		}

		// Spatial structure and project: a second project in the same document is refused.
		[Fact]
		public void ProjectSS_SecondProjectRefused()
		{
			var p1 = new ggCreateIFCProjectSS();
			var p2 = new ggCreateIFCProjectSS();
			string[] o = Solve(new GH_Component[] { p1, p2 }, p1, 0, "Prj1", p2, 0, "Prj2");
			Assert.Empty(o);
		}

		// Read IFC text: the materials read are handed to the project and listed on its Materials output.
		[Fact]
		public void ReadFile_ListsMaterialsRead()
		{
			var p = new ggCreateIFCProjectSS();
			var r = new prireVikReadFile();
			string[] o = GrasshopperSolve.SolveAll(new GH_Component[] { p, r }, new object[] { p, 0, "P", r, 0, "#1=IFCMATERIAL('Oak');" },
				() => GrasshopperSolve.Text(r.Params.Output[1].VolatileData.AllData(false)));
			Assert.Single(o);
			Assert.Contains("IFCMATERIAL('Oak')", o[0]);
		}

		// Spatial structure and project: the project and the grid take name, description, long name and
		// object type from the inputs of those names.
		[Fact]
		public void ProjectAndGrid_TakeTextInputsAsLabelled()
		{
			var s = new ggCreateIFCSite(); var p = new ggCreateIFCProject();
			string[] o = Solve(new GH_Component[] { s, p }, p, 0, Out(s), p, 1, "P", p, 2, "D", p, 3, "L", p, 4, "O");
			Assert.Single(o);
			Assert.Contains("'P','D','O','L'", o[0]);
			var b = new ggCreateIFCBuildingSS(); var g = new ggCreateIFCGrid();
			o = Solve(new GH_Component[] { b, g }, b, 0, "B1", g, 0, Out(b), g, 1, "G", g, 2, "D", g, 3, "O",
				g, 5, new LineCurve(new Point3d(0, 0, 0), new Point3d(10, 0, 0)), g, 7, new LineCurve(new Point3d(0, 0, 0), new Point3d(0, 10, 0)));
			Assert.Single(o);
			Assert.Contains("'G','D','O'", o[0]);
		}

		// Profiles: a hollow rectangle given no fillet radii gets an outer radius of inner plus thickness.
		[Fact]
		public void RectangleHollowProfile_OuterRadiusIsInnerPlusThickness()
		{
			var r = (DALSALIO.IFC.IfcRectangleHollowProfileDef)((GH_IFCProfileDef)GrasshopperSolve.Goo(new ggCreateIFCRectangleHollowProfileDef(), null, 0.3, 0.2, 0.01).Single()).Value;
			Assert.Equal(0.01, r.mOuterFilletRadius, 9);
		}

		// Spatial structure: a grid axis keeps its tag.
		[Fact]
		public void GridAxis_KeepsTag()
		{
			var g = new ggCreateIFCGridAxisSS();
			string[] o = Solve(new GH_Component[] { g }, g, 0, "A", g, 1, new LineCurve(new Point3d(0, 0, 0), new Point3d(10, 0, 0)));
			Assert.Single(o);
			Assert.Contains("A", o[0]);
		}

		// Spatial structure and project: solved again with a new name, the project is made anew with that name.
		[Fact]
		public void ProjectSS_SolvedAgainTakesNewName()
		{
			GrasshopperSolve.InDocument(doc =>
			{
				var p = new ggCreateIFCProjectSS();
				GrasshopperSolve.Goo(doc, p, "Prj1");
				Assert.Contains("'Prj2'", GrasshopperSolve.Solve(doc, p, "Prj2").Single());
			});
		}

		// Structural analysis: the analysis model takes the type given on its type input.
		[Fact]
		public void StructuralAnalysisModel_TakesGivenType()
		{
			GrasshopperSolve.InDocument(doc =>
			{
				var b = new ggCreateIFCBuildingSS(); GrasshopperSolve.Goo(doc, b, "B1");
				var m = (DALSALIO.IFC.IfcStructuralAnalysisModel)((GH_IFCStructuralAnalysisModel)GrasshopperSolve.Goo(doc, new ggCreateIFCStructuralAnalysisModel(), "IN_PLANE_LOADING_2D", "M", null, Out(b)).Single()).Value;
				Assert.Equal(DALSALIO.IFC.IfcAnalysisModelTypeEnum.IN_PLANE_LOADING_2D, m.AnalysisModelType);
			});
		}
	}
}
