using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DALSALIO.GH;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Xunit;

namespace DALSALIO.Tests
{
	/// <summary>
	/// The bake switches and the model extract, run as a user runs them: a wall solved in a
	/// document, then the switch double-clicked and its file dialog answered.
	/// </summary>
	public class GrasshopperBakeTests
	{
		static GrasshopperBakeTests()
		{
			GrasshopperHostLoad.FindGhaByName();
		}

		/// <summary>Solves site, project, building and a wall; returns the wall's entity.</summary>
		private static IfcWall SolveWall(GH_Document doc)
		{
			GrasshopperSolve.WallInBuilding(doc, out _);
			doc.NewSolution(true);
			return GHConstants.ifcModel.Entities.OfType<IfcWall>().Single();
		}

		private static GH_Document LoadAndAddDocument()
		{
			GrasshopperHostLoad.PriorityLoadOnce();
			var doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			// The document on the canvas, as the host has it: the bake looks there for the components.
			Instances.ActiveCanvas.Document = doc;
			return doc;
		}

		/// <summary>Double-clicks the switch and answers its save dialog with the path, as the host does.</summary>
		private static void DoubleClickAndSave(IGH_DocumentObject bakeSwitch, string path)
		{
			Timer timer = Rhino.Runtime.HostUtils.AnswerDialogs(() => path);
			try
			{
				Assert.Equal(GH_ObjectResponse.Handled, bakeSwitch.Attributes.RespondToMouseDoubleClick(Instances.ActiveCanvas, new GH_CanvasMouseEvent(MouseButtons.Left)));
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		[Fact]
		public void IfcBakeSwitchWritesThePart21File()
		{
			GH_Document doc = LoadAndAddDocument();
			IfcWall wall = SolveWall(doc);
			var bake = new GH_GGBakeIFC();
			doc.AddObject(bake, false);
			string path = Path.Combine(Path.GetTempPath(), "bake_" + Guid.NewGuid().ToString("N") + ".ifc");

			DoubleClickAndSave(bake, path);

			string text = File.ReadAllText(path);
			File.Delete(path);
			Assert.StartsWith("ISO-10303-21;", text);
			Assert.Contains("FILE_NAME('" + Path.GetFileName(path) + "'", text);
			Assert.Contains(wall.ToString(), text);
			Assert.Contains("IFCWALL(", text);
			Assert.EndsWith("END-ISO-10303-21;", text.TrimEnd());
		}

		[Fact]
		public void IfcBakeToIfczipHoldsOneIfcEntry()
		{
			GH_Document doc = LoadAndAddDocument();
			IfcWall wall = SolveWall(doc);
			var bake = new GH_GGBakeIFC();
			doc.AddObject(bake, false);
			string name = "bake_" + Guid.NewGuid().ToString("N");
			string path = Path.Combine(Path.GetTempPath(), name + ".ifczip");

			DoubleClickAndSave(bake, path);

			using (ZipArchive zip = ZipFile.OpenRead(path))
			{
				ZipArchiveEntry entry = zip.Entries.Single();
				Assert.Equal(name + ".ifc", entry.FullName);
				using (StreamReader reader = new StreamReader(entry.Open()))
					Assert.Contains(wall.ToString(), reader.ReadToEnd());
			}
			File.Delete(path);
		}

		// An id a wall no longer uses is written as one deleted proxy, also when baked a second time.
		[Fact]
		public void IfcBakeTwiceWritesAnUnusedIdOnce()
		{
			GH_Document doc = LoadAndAddDocument();
			var wall = (ggCreateIFCWall)GrasshopperSolve.WallInBuilding(doc, out _);
			doc.NewSolution(true);
			var ep = new ggCreateIFCElementParameters();
			doc.AddObject(ep, false);
			wall.Params.Input[1].AddSource(ep.Params.Output[0]);
			doc.NewSolution(true);
			string id = wall.GetExportIds().Single();
			var bake = new GH_GGBakeIFC();
			doc.AddObject(bake, false);
			string path = Path.Combine(Path.GetTempPath(), "bake_" + Guid.NewGuid().ToString("N") + ".ifc");
			DoubleClickAndSave(bake, path);
			DoubleClickAndSave(bake, path);
			string text = File.ReadAllText(path);
			File.Delete(path);
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, "IFCBUILDINGELEMENTPROXY\\('" + System.Text.RegularExpressions.Regex.Escape(id) + "'"));
		}

		[Fact]
		public void IfcBakeSwitchReadSetsTheStoredAngleUnit()
		{
			GH_Document doc = LoadAndAddDocument();
			var bake = new GH_GGBakeIFC();
			doc.AddObject(bake, false);
			bool radians = GH_GGBakeIFC.useRadians;
			try
			{
				// Saved in degrees, then read into a model in radians.
				GHConstants.ifcModel.PlaneAngleFactor = Math.PI / 180;
				var chunk = new GH_IO.Serialization.GH_Chunk("bake");
				bake.Write(chunk);
				GHConstants.ifcModel.PlaneAngleFactor = 1;
				bake.Read(chunk);
				Assert.Equal(Math.PI / 180, GHConstants.ifcModel.PlaneAngleFactor, 12);
			}
			finally
			{
				GH_GGBakeIFC.useRadians = radians;
				GHConstants.ifcModel.PlaneAngleFactor = radians ? 1 : Math.PI / 180;
			}
		}

		[Fact]
		public void ModelExtractOutputsTheModelsTextOnlyWhenToggled()
		{
			GH_Document doc = LoadAndAddDocument();
			SolveWall(doc);
			var extract = new ggModelExtract();
			doc.AddObject(extract, false);
			Param_Boolean toggle = (Param_Boolean)extract.Params.Input[0];

			doc.NewSolution(true);
			Assert.Empty(extract.Params.Output[0].VolatileData.AllData(true));

			toggle.PersistentData.Clear();
			toggle.PersistentData.Append(new GH_Boolean(true));
			doc.NewSolution(true);

			// Each solution makes the wall anew, so its line is taken from the model as it is now.
			string text = ((GH_String)extract.Params.Output[0].VolatileData.AllData(true).Single()).Value;
			// The header's time stamp is the time of writing, which may have moved on a second since.
			Func<string, string> untimed = t => System.Text.RegularExpressions.Regex.Replace(t, @"'\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d'", "''");
			Assert.Equal(untimed(GHConstants.ifcModel.ToString()), untimed(text));
			Assert.Contains(GHConstants.ifcModel.Entities.OfType<IfcWall>().Single().ToString(), text);
		}
	}
}
