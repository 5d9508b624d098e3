using System;
using System.IO;
using System.Linq;
using DALSALIO.GH;
using DALSALIO.GH.IFC;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Xunit;

namespace DALSALIO.Tests
{
	/// <summary>
	/// Components ggCreateIFCA… to ggCreateIFCF…, each solved in a document as the host solves it:
	/// the plug-in loaded, inputs given on the component's own parameters, the output read back.
	/// </summary>
	public class GrasshopperComponentsAToFTests
	{
		static bool s_loaded;

		/// <summary>The plug-in's file ends in .gha, so it is found by name as the host finds it.</summary>
		static GrasshopperComponentsAToFTests()
		{
			string gha = Path.Combine(Path.GetDirectoryName(new Uri(typeof(GrasshopperComponentsAToFTests).Assembly.CodeBase).LocalPath), "DALSALIOGH.gha");
			AppDomain.CurrentDomain.AssemblyResolve += (s, e) => e.Name.StartsWith("DALSALIOGH,") ? System.Reflection.Assembly.LoadFrom(gha) : null;
		}

		public GrasshopperComponentsAToFTests()
		{
			if (s_loaded) return;
			Load();
			s_loaded = true;
		}

		/// <summary>Runs the plug-in's priority loaders, as the host does before any component.</summary>
		static void Load()
		{
			GrasshopperHostLoad.PriorityLoadOnce();
		}

		/// <summary>Gives input i the value inputs[i] (null leaves it empty; text or a number for any other input comes from a wired parameter), solves, and returns output 0's items.</summary>
		static string[] Solve(GH_Component c, params object[] inputs)
		{
			return Goo(c, inputs).Select(g => g == null ? "null" : g.ToString()).ToArray();
		}

		static IGH_Goo[] Goo(GH_Component c, params object[] inputs)
		{
			GH_Document doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			doc.AddObject(c, false);
			for (int i = 0; i < inputs.Length; i++)
			{
				object v = inputs[i];
				IGH_Param p = c.Params.Input[i];
				if (v == null) continue;
				if (p is Param_Integer) { ((Param_Integer)p).PersistentData.Clear(); ((Param_Integer)p).PersistentData.Append(new GH_Integer((int)v)); }
				else if (p is Param_String) { ((Param_String)p).PersistentData.Clear(); ((Param_String)p).PersistentData.Append(new GH_String((string)v)); }
				else if (p is Param_Number) { ((Param_Number)p).PersistentData.Clear(); ((Param_Number)p).PersistentData.Append(new GH_Number((double)v)); }
				else if (p is Param_Plane) { ((Param_Plane)p).PersistentData.Clear(); ((Param_Plane)p).PersistentData.Append(new GH_Plane((Rhino.Geometry.Plane)v)); }
				else if (v is string) { Param_String s = new Param_String(); s.PersistentData.Append(new GH_String((string)v)); doc.AddObject(s, false); p.AddSource(s); }
				else if (v is double) { Param_Number s = new Param_Number(); s.PersistentData.Append(new GH_Number((double)v)); doc.AddObject(s, false); p.AddSource(s); }
				else p.AddSource((IGH_Param)v);
			}
			doc.NewSolution(false);
			IGH_Goo[] items = c.Params.Output[0].VolatileData.AllData(false).ToArray();
			Instances.DocumentServer.RemoveDocument(doc);
			return items;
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
			Assert.IsType<StepDateReference>(s.anr.ahd[int.Parse(s.SubmittedOn.TrimStart('#'))]);
		}

		// Property sets and quantities: a length quantity takes the value and the model's length unit; an unknown type is an error.
		[Fact]
		public void PhysicalQuantity_LengthOrUnknownType()
		{
			var q = (DALSALIO.IFC.IfcQuantityLength)((GH_IFCEntity)Goo(new ggCreateIFCPhysicalQuantity(), "Len", null, "IfcQuantityLength", 3.5).Single()).Value;
			Assert.Equal(3.5, q.Value);
			Assert.Same(q.anr.aem, q.Unit);
			ggCreateIFCPhysicalQuantity c = new ggCreateIFCPhysicalQuantity();
			Assert.Empty(Goo(c, "X", null, "IfcQuantityFoo", 1.0));
			Assert.NotEmpty(c.RuntimeMessages(GH_RuntimeMessageLevel.Error));
		}
	}
}
