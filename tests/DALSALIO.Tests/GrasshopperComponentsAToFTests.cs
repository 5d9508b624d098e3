using System.Linq;
using DALSALIO.GH;
using DALSALIO.GH.IFC;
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
	/// Components ggCreateIFCA… to ggCreateIFCF…, each solved in a document as the host solves it:
	/// the plug-in loaded, inputs given on the component's own parameters, the output read back.
	/// </summary>
	public class GrasshopperComponentsAToFTests
	{
		static GrasshopperComponentsAToFTests()
		{
			GrasshopperHostLoad.FindGhaByName();
		}

		public GrasshopperComponentsAToFTests()
		{
			GrasshopperHostLoad.PriorityLoadOnce();
		}

		// Documents/classification/presentation: a document reference written as its STEP line.
		[Fact]
		public void DocumentReference_WritesLocationIdAndName()
		{
			string[] o = Solve(new ggCreateIFCDocumentReference(), "http://x/doc", "D1", "Doc", "about");
			Assert.Single(o);
			Assert.Contains("IFCDOCUMENTREFERENCE('http://x/doc','D1','Doc'", o[0]);
		}

		// The role index is cast to the enum; with no index the fallback 23 is used.
		[Fact]
		public void ActorRole_IndexOrFallback()
		{
			string[] o = Solve(new ggCreateIFCActorRole(), 5, "user", "a role");
			Assert.Contains("IFCACTORROLE(." + (DALSALIO.IFC.IfcRoleEnum)5 + ".,'user','a role')", o[0]);
			o = Solve(new ggCreateIFCActorRole(), null, "", "");
			Assert.Contains("IFCACTORROLE(." + (DALSALIO.IFC.IfcRoleEnum)23 + ".", o[0]);
		}

		// Measure values: an area must be greater than 0; 0 gives an error and no output.
		[Fact]
		public void AreaMeasure_RejectsZero()
		{
			ggCreateIFCAreaMeasure c = new ggCreateIFCAreaMeasure();
			Assert.Empty(Goo(c, 0.0));
			Assert.NotEmpty(c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
			IGH_Goo[] o = Goo(new ggCreateIFCAreaMeasure(), 12.5);
			Assert.Single(o);
			Assert.IsType<IfcAreaMeasure>(((GH_IFCMeasureValue)o[0]).Value);
		}

		// Spatial structure: the building is made under a new site and takes the name given.
		[Fact]
		public void BuildingSS_MakesNamedBuilding()
		{
			IGH_Goo[] o = Goo(new ggCreateIFCBuildingSS(), "B1", "first");
			DALSALIO.IFC.IfcBuilding b = (DALSALIO.IFC.IfcBuilding)((GH_IFCBuilding)o.Single()).Value;
			Assert.Equal("B1", b.Name);
			Assert.Equal("first", b.Description);
		}

		// Geometry and representation items: a mirror operator from a plane.
		[Fact]
		public void CartesianTransformationOperator3DMirror_FromPlane()
		{
			IGH_Goo[] o = Goo(new ggCreateIFCCartesianTransformationOperator3DMIRROR(), Rhino.Geometry.Plane.WorldXY);
			Assert.IsType<DALSALIO.IFC.IfcCartesianTransformationOperator3D>(((GH_IFCCartesianTransformationOperator3D)o.Single()).Value);
		}

		// Property sets: a thermal rating is kept as a positive ratio measure; with no input no set is made.
		[Fact]
		public void CurtainWallCommonPset_ThermalRatingAsPositiveRatio()
		{
			Assert.Empty(Goo(new ggCreateIFCCurtainWallCommonPset()));
			IGH_Goo[] o = Goo(new ggCreateIFCCurtainWallCommonPset(), null, null, null, null, null, 0.75);
			DALSALIO.IFC.IfcPropertySet ps = (DALSALIO.IFC.IfcPropertySet)((GH_IFCPropertySet)o.Single()).Value;
			Assert.Equal("IFCPOSITIVERATIOMEASURE(0.75)", ((DALSALIO.IFC.IfcPropertySingleValue)ps.FindProperty("Thermal Rating")).NominalValue.ToString());
		}

		// Profiles: width 100, depth 200, flange 10, web 6 give an I of those; a rectangle keeps its X and Y.
		[Fact]
		public void IAndRectangleProfiles_KeepTheirDimensions()
		{
			var i = (DALSALIO.IFC.IfcIShapeProfileDef)((GH_IFCProfileDef)Goo(new ggCreateIFCIProfileDef(), "I1", 100.0, 200.0, 10.0, 6.0).Single()).Value;
			Assert.Equal(new[] { 100.0, 200.0, 10.0, 6.0 }, new[] { i.mOverallWidth, i.mOverallDepth, i.mFlangeThickness, i.mWebThickness });
			var r = (DALSALIO.IFC.IfcRectangleProfileDef)((GH_IFCProfileDef)Goo(new ggCreateIFCRectProfile(), "R1", null, null, 300.0, 500.0).Single()).Value;
			Assert.Equal(new[] { 300.0, 500.0 }, new[] { r.mXDim, r.mYDim });
		}

		// Profiles: a closed curve of lines and an arc gives a profile over a composite curve in a new document's model.
		[Fact]
		public void ClosedCurveWithArc_IsProfileOverCompositeCurve()
		{
			PolyCurve c = new PolyCurve();
			c.Append(new Line(new Point3d(0, 0, 0), new Point3d(0.4, 0, 0)));
			c.Append(new Arc(new Point3d(0.4, 0, 0), new Point3d(0.5, 0.1, 0), new Point3d(0.4, 0.2, 0)));
			c.Append(new Line(new Point3d(0.4, 0.2, 0), new Point3d(0, 0, 0)));
			GH_Document doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			Param_Curve s = new Param_Curve(); s.PersistentData.Append(new GH_Curve(c)); doc.AddObject(s, false);
			var p = (DALSALIO.IFC.IfcArbitraryClosedProfileDef)((GH_IFCProfileDef)Goo(doc, new ggCreateIFCProfileDef(), s, "Rounded").Single()).Value;
			Instances.DocumentServer.RemoveDocument(doc);
			Assert.IsType<DALSALIO.IFC.IfcCompositeCurve>(p.BoundedCurve);
		}

		// Process/schedule/cost: schedule type, status and submitted-on come from their own inputs.
		[Fact]
		public void CostSchedule_ReadsTypeStatusAndSubmittedOn()
		{
			ggCreateIFCProjectSS p = new ggCreateIFCProjectSS();
			Goo(p, "P1");
			ggCreateIFCCostSchedule c = new ggCreateIFCCostSchedule();
			IGH_Goo[] o = Goo(c, p.Params.Output[0], null, "Sched", null, "UDT", 0, null, "Approved", "2024-03-05 10:20:30");
			Assert.Empty(c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
			var s = (IfcCostSchedule)((GH_IFCCostSchedule)o.Single()).Value;
			Assert.Equal(DALSALIO.IFC.IfcCostScheduleTypeEnum.BUDGET, s.PredefinedType);
			Assert.Equal("Approved", s.Identifier);
			Assert.IsType<StepDateReference>(s.mModel.Entities[int.Parse(s.SubmittedOn.TrimStart('#'))]);
		}

		// Property sets and quantities: a length quantity takes the value and the model's length unit; an unknown type is an error.
		[Fact]
		public void PhysicalQuantity_LengthOrUnknownType()
		{
			var q = (DALSALIO.IFC.IfcQuantityLength)((GH_IFCEntity)Goo(new ggCreateIFCPhysicalQuantity(), "Len", null, "IfcQuantityLength", 3.5).Single()).Value;
			Assert.Equal(3.5, q.Value);
			Assert.Same(q.mModel.LengthUnit, q.Unit);
			ggCreateIFCPhysicalQuantity c = new ggCreateIFCPhysicalQuantity();
			Assert.Empty(Goo(c, "X", null, "IfcQuantityFoo", 1.0));
			Assert.NotEmpty(c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
		}

		// A duct segment type of a steel circular hollow profile.
		static GH_Component DuctSegmentType(GH_Document doc)
		{
			var m = new ggCreateIFCMaterial(); Goo(doc, m, "Steel", "", "");
			var c = new ggCreateIFCCircleHollowProfileDef(); Goo(doc, c, "CH", 0.2, 0.01);
			var mp = new ggCreateIFCMaterialProfile(); Goo(doc, mp, "MP", "d", m.Params.Output[0], c.Params.Output[0]);
			var dt = new ggCreateIFCDuctSegmentType(); Goo(doc, dt, null, mp.Params.Output[0], null, "DST");
			return dt;
		}

		static Param_Curve CurveParam(params Point3d[] points)
		{
			Param_Curve c = new Param_Curve();
			c.PersistentData.Append(new GH_Curve(new PolylineCurve(points)));
			return c;
		}

		// IFC types: under IFC4 the discrete accessory type's predefined type is a field of its own.
		[Fact]
		public void DiscreteAccessoryType_Ifc4PredefinedTypeIsItsOwnField()
		{
			InDocument(doc =>
			{
				GHConstants.ifcModel.ExportFlag = DALSALIO.IFC.Schema.IFC4;
				var cyl = new ggCreateIFCRightCircularCylinder(); Goo(doc, cyl, null, 3.0);
				var map = new ggCreateIFCRepresentationMap(); Goo(doc, map, cyl.Params.Output[0]);
				Assert.EndsWith(",$,$,.BRACKET.);", Goo(doc, new ggCreateIFCDiscreteAccessoryType(), 1, map.Params.Output[0], null, "DA").Single().ToString());
			});
		}

		// Geometry and representation items: a B-spline surface lists its control points as references.
		[Fact]
		public void BSplineSurface_ControlPointsAreReferences()
		{
			string[] o = Solve(new ggCreateIFCBSplineSurface(), CurveParam(new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 3, 0), new Point3d(0, 3, 0), new Point3d(0, 0, 0)));
			Assert.Matches(@"\(1,1,\(\(#\d+,#\d+\),\(#\d+,#\d+\)\),", o.Single());
		}

		// IFC building elements: a door in a wall is outlined 0.9 wide and 2.1 high, the door type's polyline of those sizes.
		[Fact]
		public void DoorStandardCase_OutlineIsWidthByHeight()
		{
			InDocument(doc =>
			{
				var st = StoreyInBuilding(doc);
				var m = new ggCreateIFCMaterial(); Goo(doc, m, "Brick", "", "");
				var l = new ggCreateIFCMaterialLayer(); Goo(doc, l, m.Params.Output[0], 0.2);
				var set = new ggCreateIFCMaterialLayerSet(); Goo(doc, set, l.Params.Output[0], "LS");
				var wt = new ggCreateIFCWallType(); Goo(doc, wt, null, set.Params.Output[0], null, "WT");
				var w = new ggCreateIFCWallStandardCase(); Goo(doc, w, st.Params.Output[0], null, wt.Params.Output[0], 0.2, null, CurveParam(new Point3d(0, 0, 0), new Point3d(5, 0, 0)), 3.0);
				var lin = new ggCreateIFCDoorLiningProperties(); Goo(doc, lin, null, "Lin", null, 0.1, 0.05);
				var pan = new ggCreateIFCDoorPanelProperties(); Goo(doc, pan, null, "Pan", null, 0.05);
				var dt = new ggCreateIFCDoorType(); Goo(doc, dt, null, null, m.Params.Output[0], lin.Params.Output[0], pan.Params.Output[0], 0.9, 2.1, "DT", "et");
				Goo(doc, new ggCreateIFCDoorStandardCase(), w.Params.Output[0], null, dt.Params.Output[0], new Rhino.Geometry.Plane(new Point3d(1, 0, 0), Vector3d.ZAxis));
				var type = (DALSALIO.IFC.IfcDoorType)((GH_IFCDoorType)dt.Params.Output[0].VolatileData.AllData(false).Single()).Value;
				DALSALIO.IFC.IfcDoor door = GHConstants.ifcModel.Entities.OfType<DALSALIO.IFC.IfcDoor>().Last();
				Assert.Same(type.GetOrCreatePolyline(0.9, 2.1), door.GetRepresentationItems().Single());
			});
		}

		// MEP elements: a duct segment from element parameters with no id still gets an id of its own.
		[Fact]
		public void DuctSegmentSS_ParametersWithoutIdGetANewId()
		{
			InDocument(doc =>
			{
				var st = StoreyInBuilding(doc);
				var dt = DuctSegmentType(doc);
				var ep = new ggCreateIFCElementParameters(); Goo(doc, ep, null, "Duct1");
				string o = Goo(doc, new ggCreateIFCDuctSegmentSS(), st.Params.Output[0], ep.Params.Output[0], dt.Params.Output[0], CurveParam(new Point3d(0, 0, 0), new Point3d(5, 0, 0))).Single().ToString();
				Assert.DoesNotContain("'" + new string('0', 22) + "'", o);
				Assert.Contains(",$,'Duct1',", o);
			});
		}

		// IFC building elements: a beam along a sloped line is extruded along it, its box centred on the line's middle.
		[Fact]
		public void BeamStandardCase_SlopedLineIsExtrudedAlongIt()
		{
			InDocument(doc =>
			{
				var st = StoreyInBuilding(doc);
				var m = new ggCreateIFCMaterial(); Goo(doc, m, "Steel", "", "");
				var r = new ggCreateIFCRectProfile(); Goo(doc, r, "R", null, null, 0.2, 0.2);
				var mp = new ggCreateIFCMaterialProfile(); Goo(doc, mp, "MP", "d", m.Params.Output[0], r.Params.Output[0]);
				var bt = new ggCreateIFCBeamType(); Goo(doc, bt, null, mp.Params.Output[0], "BT", "");
				Goo(doc, new ggCreateIFCBeamStandardCase(), st.Params.Output[0], null, bt.Params.Output[0], CurveParam(new Point3d(0, 0, 0), new Point3d(3, 0, 3)));
				Point3d c = GHConstants.ifcModel.Entities.OfType<DALSALIO.IFC.IfcBeamStandardCase>().Last().GetBoundingBox(true).Center;
				Assert.True(c.DistanceTo(new Point3d(1.5, 0, 1.5)) < 1e-6, c.ToString());
			});
		}

		// IFC building elements: with IFC4 set by the bake switch's schema menu, a beam writes its predefined type as its ninth attribute.
		[Fact]
		public void BeamSS_Ifc4PredefinedTypeIsNinthAttribute()
		{
			InDocument(doc =>
			{
				DALSALIO.IFC.Schema schema = GHConstants.ifcModel.ExportFlag;
				DALSALIO.IFC.ModelView view = GHConstants.ifcModel.CurrentModelView;
				GHConstants.ifcModel.ExportFlag = DALSALIO.IFC.Schema.IFC2x3;
				Instances.ActiveCanvas.Document = doc;
				var menu = new System.Windows.Forms.ContextMenuStrip();
				new GH_GGBakeIFC().AppendMenuItems(menu);
				menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().First(i => i.Text == aab.hns).PerformClick();
				try
				{
					var st = StoreyInBuilding(doc);
					var cyl = new ggCreateIFCRightCircularCylinder(); Goo(doc, cyl, null, 3.0);
					string o = Goo(doc, new ggCreateIFCBeamSS(), cyl.Params.Output[0], "S", st.Params.Output[0], new GH_IFCBeamTypeEnum(DALSALIO.IFC.IfcBeamTypeEnum.LINTEL)).Single().ToString();
					Assert.Matches(@"IFCBEAM\('[^']+',\$,'S',\$,\$,#\d+,#\d+,\$,\.LINTEL\.\);$", o);
				}
				finally
				{
					GHConstants.ifcModel.ExportFlag = schema;
					GHConstants.ifcModel.CurrentModelView = view;
				}
			});
		}

		// IFC types: a beam type and a column type take the Name input as their name, not the Global ID text.
		[Fact]
		public void BeamAndColumnType_NameFromNameInput()
		{
			foreach (GH_Component t in new GH_Component[] { new ggCreateIFCBeamType(), new ggCreateIFCColumnType() })
				InDocument(doc =>
				{
					var m = new ggCreateIFCMaterial(); Goo(doc, m, "Steel", "", "");
					var r = new ggCreateIFCRectProfile(); Goo(doc, r, "R", null, null, 0.2, 0.2);
					var mp = new ggCreateIFCMaterialProfile(); Goo(doc, mp, "MP", "d", m.Params.Output[0], r.Params.Output[0]);
					Assert.Equal("T1", ((DALSALIO.IFC.IfcRoot)((GH_IFCRoot)Goo(doc, t, null, mp.Params.Output[0], "T1", "").Single()).Value).Name);
				});
		}

		// Measure values: degrees and minutes alone, the other parts left at 0, give the site's latitude.
		[Fact]
		public void CompoundPlaneAngle_PartsLeftOutAreZero()
		{
			InDocument(doc =>
			{
				var a = new ggCreateIFCCompoundPlaneAngle(); Goo(doc, a, 51, 30);
				var site = new ggCreateIFCSite(); Goo(doc, site, null, "S", null, a.Params.Output[0]);
				Assert.Equal("(51,30,0,0)", ((DALSALIO.IFC.IfcSite)((GH_IFCSite)site.Params.Output[0].VolatileData.AllData(false).Single()).Value).RefLatitudeText);
			});
		}

		// Spatial structure: a building given a body keeps it as its representation.
		[Fact]
		public void BuildingSS3_KeepsGivenGeometry()
		{
			InDocument(doc =>
			{
				var cyl = new ggCreateIFCRightCircularCylinder(); Goo(doc, cyl, null, 3.0);
				var b = (DALSALIO.IFC.IfcBuilding)((GH_IFCBuilding)Goo(doc, new ggCreateIFCBuildingSS3(), cyl.Params.Output[0], "B").Single()).Value;
				Assert.Same(((GH_IFCRepresentationItem)cyl.Params.Output[0].VolatileData.AllData(false).Single()).Value, b.GetRepresentationItems().Single());
			});
		}

		// Geometry and representation items: orienting from a plane at 0 to one at (1,2,3) moves by (1,2,3).
		[Fact]
		public void CartesianTransformationOperator3DOrient_MovesBetweenPlanes()
		{
			var op = (DALSALIO.IFC.IfcCartesianTransformationOperator3D)((GH_IFCCartesianTransformationOperator3D)Goo(new ggCreateIFCCartesianTransformationOperator3DORIENT(), Rhino.Geometry.Plane.WorldXY, new Rhino.Geometry.Plane(new Point3d(1, 2, 3), Vector3d.ZAxis)).Single()).Value;
			Assert.Equal(new Point3d(1, 2, 3), op.LocationPoint.Location);
		}

		// Documents/classification/presentation: a curve font given to the unnamed curve style is the style's font.
		[Fact]
		public void CurveStyleSS_KeepsGivenFont()
		{
			InDocument(doc =>
			{
				var font = new PresentationNamedItem(GHConstants.ifcModel, new System.Collections.Generic.List<int>());
				var c = new ggCreateIFCCurveStyleSS();
				typeof(GH_Param<IGH_Goo>).GetMethod("AppendPersistent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c.Params.Input[0], new object[] { new GH_IFCEntity(font) });
				var s = (IfcCurveStyle)((GH_IFCPresentationStyle)Goo(doc, c).Single()).Value;
				Assert.Equal(font.Index, s.SourceIndex);
			});
		}

		// Documents: purpose, scope, creation time, confidentiality and status come from their inputs.
		[Fact]
		public void DocumentInformation_ReadsPurposeScopeTimeAndEnums()
		{
			var d = (DALSALIO.IFC.IfcDocumentInformation)((GH_IFCDocumentInformation)Goo(new ggCreateIFCDocumentInformation(), "D1", "Doc", null, null, "Pu", null, "Sc",
				null, null, new GH_Time(new System.DateTime(2024, 3, 5)), null, null, null, null, 2, 1).Single()).Value;
			Assert.Equal(new[] { "Pu", "Sc", "'2024-03-05T00:00:00'" }, new[] { d.Purpose, d.Scope, d.CreationTime });
			Assert.Equal(DALSALIO.IFC.IfcDocumentConfidentialityEnum.CONFIDENTIAL, d.Confidentiality);
			Assert.Equal(DALSALIO.IFC.IfcDocumentStatusEnum.FINALDRAFT, d.Status);
		}

		// Property sets and quantities: the Length input of the L*W*H element quantity is a length quantity.
		[Fact]
		public void ElementQuantitySS_LengthIsLengthQuantity()
		{
			InDocument(doc =>
			{
				var b = new ggCreateIFCBuildingSS(); Goo(doc, b, "B1");
				var q = (DALSALIO.IFC.IfcElementQuantity)((GH_IFCEntity)Goo(doc, new ggCreateIFCElementQuantitySS(), "Q", null, 2.0, null, null, null, b.Params.Output[0]).Single()).Value;
				Assert.IsType<DALSALIO.IFC.IfcQuantityLength>(q.mModel.Entities[q.QuantityIndices.Single()]);
			});
		}

		// IFC types: the element type takes its predefined type from the predefined tag input and its description from the description input.
		[Fact]
		public void ElementType_PredefinedTypeFromTagInput()
		{
			InDocument(doc =>
			{
				var cyl = new ggCreateIFCRightCircularCylinder(); Goo(doc, cyl, null, 3.0);
				var map = new ggCreateIFCRepresentationMap(); Goo(doc, map, cyl.Params.Output[0]);
				var t = (DALSALIO.IFC.IfcWallType)((GH_IFCElementType)Goo(doc, new ggCreateIFCElementType(), "IfcWall", map.Params.Output[0], null, "About", null, null, null, "SHEAR").Single()).Value;
				Assert.Equal(DALSALIO.IFC.IfcWallTypeEnum.SHEAR, t.PredefinedType);
				Assert.Equal("About", t.Description);
			});
		}

		// Spatial structure: a building put under a project joins the project's site there, also when solved anew.
		[Fact]
		public void BuildingSS2_UnderProjectKeepsItsSite()
		{
			InDocument(doc =>
			{
				var p = new ggCreateIFCProjectSS(); Goo(doc, p, "P1");
				var rel = ((DALSALIO.IFC.IfcProject)((GH_IFCProject)p.Params.Output[0].VolatileData.AllData(false).Single()).Value).IsDecomposedBy[0];
				int site = rel.RelatedObjectIds.Single();
				var b = new ggCreateIFCBuildingSS2(); Goo(doc, b, "B1", null, null, p.Params.Output[0]);
				var building = (DALSALIO.IFC.IfcBuilding)((GH_IFCBuilding)Goo(doc, b).Single()).Value;
				Assert.Equal(new[] { site, building.StepId }, rel.RelatedObjectIds);
			});
		}

		// IFC building elements: a standard-case curtain wall takes the name and tag of its element parameters.
		[Fact]
		public void CurtainWallStandardCase_TakesElementParameters()
		{
			InDocument(doc =>
			{
				var st = StoreyInBuilding(doc);
				var t = new ggCreateIFCCurtainWallType(); Goo(doc, t, null, "CWT", "");
				var ep = new ggCreateIFCElementParameters(); Goo(doc, ep, null, "CW1", null, null, "T1");
				var w = (DALSALIO.IFC.IfcCurtainWall)((GH_IFCBuildingElement)Goo(doc, new ggCreateIFCCurtainWallStandardCase(), st.Params.Output[0], ep.Params.Output[0], t.Params.Output[0], null, null,
					CurveParam(new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 0, 3), new Point3d(0, 0, 3), new Point3d(0, 0, 0)), 0.05).Single()).Value;
				Assert.Equal(new[] { "CW1", "T1" }, new[] { w.Name, w.Tag });
			});
		}

		// Property sets: a sash operation width is kept as a positive length measure.
		[Fact]
		public void DoorWindowGlazingTypePset_SashOperationWidthIsLength()
		{
			object[] inputs = new object[18]; inputs[17] = 0.6;
			var ps = (DALSALIO.IFC.IfcPropertySet)((GH_IFCPropertySet)Goo(new ggCreateIFCDoorWindowGlazingTypePset(), inputs).Single()).Value;
			Assert.IsType<DALSALIO.IFC.IfcPositiveLengthMeasure>(((DALSALIO.IFC.IfcPropertySingleValue)ps.FindProperty("SashOperationWidth")).NominalValue);
		}

		// Geometry and representation items: a brep of more than one face is no profile; that error is shown and nothing is output.
		[Fact]
		public void ExtrudedArea_BoxIsNoProfile()
		{
			Param_Brep box = new Param_Brep();
			box.PersistentData.Append(new GH_Brep(new BoundingBox(new Point3d(0, 0, 0), new Point3d(1, 1, 1)).ToBrep()));
			ggCreateIFCExtrudedArea c = new ggCreateIFCExtrudedArea();
			Assert.Empty(Goo(c, box, Rhino.Geometry.Plane.WorldXY, 2.0));
			Assert.Contains("Profile is not a Closed Planar Curve/Brep Polygon.", c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
		}

		// An open curve, or a closed one off its plane, is no profile either: the same error is shown and nothing is output.
		[Fact]
		public void ExtrudedArea_OpenOrNonPlanarCurveIsNoProfile()
		{
			foreach (Curve crv in new Curve[] { new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 2, 0) }),
				new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 2, 1), new Point3d(0, 2, 0), new Point3d(0, 0, 0) }) })
			{
				Param_Curve profile = new Param_Curve();
				profile.PersistentData.Append(new GH_Curve(crv));
				ggCreateIFCExtrudedArea c = new ggCreateIFCExtrudedArea();
				Assert.Empty(Goo(c, profile, Rhino.Geometry.Plane.WorldXY, 2.0));
				Assert.Contains("Profile is not a Closed Planar Curve/Brep Polygon.", c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
			}
		}

		// MEP elements: a flow segment of a duct type along an arc is made, instead of failing for want of a pipe type.
		[Fact]
		public void FlowSegment_DuctTypeAlongArc()
		{
			InDocument(doc =>
			{
				var st = StoreyInBuilding(doc);
				var dt = DuctSegmentType(doc);
				var c = new ggCreateIFCFlowSegment();
				IGH_Goo[] o = Goo(doc, c, st.Params.Output[0], null, dt.Params.Output[0], new ArcCurve(new Arc(new Point3d(0, 0, 0), new Point3d(1, 1, 0), new Point3d(2, 0, 0))));
				Assert.Empty(c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
				Assert.IsType<GH_IFCFlowSegment>(o.Single());
			});
		}
	}
}
