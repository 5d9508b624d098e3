/*
 * Runs the plug-in the way the host does and checks the per-document IFC and Revit models it
 * keeps. Each test first calls the priority loaders, which run once for the whole test run, then
 * adds a new document to the document server. Adding that document makes GHConstants.ifcModel the
 * model recorded under the document's RuntimeID. Components placed in the document then write
 * their entities into that model when it is solved, and take them out again when their data is
 * cleared.
 */
using System.Linq;
using DALSALIO.GH;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Xunit;
using static DALSALIO.Tests.GrasshopperSolve;

namespace DALSALIO.Tests
{
	/// <summary>
	/// The Grasshopper plug-in's start and the bases its components stand on, run as the host runs
	/// them: the priority loader, then documents added and solved.
	/// </summary>
	public class GrasshopperPluginTests
	{
		static GrasshopperPluginTests()
		{
			// Registers the resolver for the .gha before any test's instance is built, so
			// DALSALIO.GH types load when a test first touches them.
			GrasshopperHostLoad.FindGhaByName();
		}

		private static GH_Document LoadAndAddDocument()
		{
			// Runs only on the first call; after that it returns at once, so the loaders are never
			// run twice even if tests from several classes share the process.
			GrasshopperHostLoad.PriorityLoadOnce();
			var doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			return doc;
		}

		[Fact]
		public void PluginLoadCreatesTheDocumentsModel()
		{
			GH_Document doc = LoadAndAddDocument();

			ModelDataEntry entry = ggGHInit.ggiGreceptor.ggiGdistinctIFCDocuments[doc.RuntimeID];
			Assert.Same(entry.ModelData, GHConstants.ifcModel);
			Assert.True(ggGHInit.ggiGreceptor.ggiGDistinctRVTDocuments.ContainsKey(doc.RuntimeID));
		}

		[Fact]
		public void EachDocumentGetsItsOwnModelAndRemovingItDropsIt()
		{
			GH_Document first = LoadAndAddDocument();
			// The model is captured before the second document is added, because adding that
			// document replaces GHConstants.ifcModel, as the next assertion checks.
			STPModelData firstModel = GHConstants.ifcModel;
			GH_Document second = LoadAndAddDocument();

			Assert.NotSame(firstModel, GHConstants.ifcModel);
			Instances.DocumentServer.RemoveDocument(second);
			Assert.False(ggGHInit.ggiGreceptor.ggiGdistinctIFCDocuments.ContainsKey(second.RuntimeID));
			Assert.True(ggGHInit.ggiGreceptor.ggiGdistinctIFCDocuments.ContainsKey(first.RuntimeID));
		}

		[Fact]
		public void SolveAddsItsEntitiesToTheModelAndClearDataRemovesThem()
		{
			GH_Document doc = LoadAndAddDocument();
			STPModelData model = GHConstants.ifcModel;
			var comp = new ggCreateIFCMaterial();
			doc.AddObject(comp, false);
			Give(comp, 0, "Concrete");

			// Passing true expires every object before solving, so the component runs even though
			// nothing has marked it as changed.
			doc.NewSolution(true);

			IfcMaterial material = model.Entities.OfType<IfcMaterial>().Single();
			Assert.Same(material, ((GH_IFCMaterial)comp.Params.Output[0].VolatileData.AllData(true).First()).Value);

			// The entity is removed from the model captured above, not from the current
			// GHConstants.ifcModel.
			comp.ClearData();
			Assert.DoesNotContain(material, model.Entities);
		}

		[Fact]
		public void SolveWithoutTheRequiredNameAddsNothing()
		{
			GH_Document doc = LoadAndAddDocument();
			// Only non-null entries are counted, both here and after the solve, so equal counts
			// mean the solve added no entity.
			int count = GHConstants.ifcModel.Entities.Count(e => e != null);
			var comp = new ggCreateIFCMaterial();
			doc.AddObject(comp, false);

			doc.NewSolution(true);

			Assert.Equal(count, GHConstants.ifcModel.Entities.Count(e => e != null));
		}

		[Fact]
		public void WallAndProjectSolveIntoTheDocumentsModel()
		{
			GH_Document doc = LoadAndAddDocument();
			STPModelData model = GHConstants.ifcModel;
			GH_Component project;
			GH_Component wall = WallInBuilding(doc, out project);

			doc.NewSolution(true);

			IfcWall made = model.Entities.OfType<IfcWall>().Single();
			Assert.Same(made, ((GH_IFCBuildingElement)wall.Params.Output[0].VolatileData.AllData(true).Single()).Value);
			// An entity's text is its step line, opening with "#", its index and "=".
			Assert.StartsWith("#" + made.Index + "=IFCWALL(", made.ToString());
			Assert.Same(((GH_IFCProject)project.Params.Output[0].VolatileData.AllData(true).Single()).Value, model.Context);
		}

		[Fact]
		public void WallInfoGivesTheWallsThicknessNotItsHeight()
		{
			GH_Document doc = LoadAndAddDocument();
			var m = new ggCreateIFCMaterial(); Goo(doc, m, "Brick", "", "");
			var l = new ggCreateIFCMaterialLayer(); Goo(doc, l, m.Params.Output[0], 0.25);
			var set = new ggCreateIFCMaterialLayerSet(); Goo(doc, set, l.Params.Output[0], "LS");
			var type = new ggCreateIFCWallType(); Goo(doc, type, null, set.Params.Output[0], null, "WT");
			// The wall gets the storey as input 0 and the type as input 2, then a 5-unit line and
			// a height of 3.0.
			var wall = new ggCreateIFCWallStandardCase(); Goo(doc, wall, StoreyInBuilding(doc).Params.Output[0], null, type.Params.Output[0], null, null, new LineCurve(new Point3d(0, 0, 0), new Point3d(5, 0, 0)), 3.0);
			var info = new prireVikWall(); Goo(doc, info, wall.Params.Output[0]);
			// Output 6 must show the layer's 0.25, not the wall's height of 3.0.
			Assert.Equal("0.25", info.Params.Output[6].VolatileData.AllData(false).Single().ToString());
		}

		[Fact]
		public void ASecondProjectInOneModelIsRefused()
		{
			GH_Document doc = LoadAndAddDocument();
			var building = new ggCreateIFCBuildingSS();
			var project = new ggCreateIFCProject();
			doc.AddObject(building, false);
			doc.AddObject(project, false);
			Give(building, 0, "B");
			Give(project, 2, "P");
			// Wiring the building into input 0 makes it solve before the project, so the project
			// component's own IfcProject is the second one in the model.
			project.Params.Input[0].AddSource(building.Params.Output[0]);

			doc.NewSolution(true);

			Assert.Single(GHConstants.ifcModel.Entities.OfType<IfcProject>());
			// A refused project puts nothing on its output.
			Assert.Empty(project.Params.Output[0].VolatileData.AllData(true));
			Assert.Contains("There is second IfcProject", project.RuntimeMessages(GH_RuntimeMessageLevel.Error));
		}
	}
}
