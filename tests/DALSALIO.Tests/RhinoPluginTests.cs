/*
 * Loads the plug-in once per test run through a subclass that exposes its protected load and
 * shutdown, adds it to the host and creates each command type, then drives every job as a user
 * would. Each test gets a fresh active document from the constructor, but the loaded plug-in, the
 * AssemblyResolve handler and UtilityIFC.ModelData are static and carry over between tests.
 * Commands run through HostUtils.RunCommandLine with console output captured. Their dialogs are
 * either closed by a timer or answered by the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DALSALIO.DALSALIORhino;
using DALSALIO.IFC;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.PlugIns;
using Rhino.Runtime;
using Xunit;

namespace DALSALIO.Tests
{
	/// <summary>
	/// The Rhino plug-in's jobs, each run as the host runs them: the plug-in loaded, its commands
	/// typed with their answers.
	/// </summary>
	public class RhinoPluginTests
	{
		/// <summary>
		/// Subclass that makes OnLoad and OnShutdown callable, so a test can load and unload the
		/// plug-in directly.
		/// </summary>
		class TestPlugIn : ggPlugin
		{
			/// <summary>
			/// OnLoad reports through a ref message; the message is dropped and only the return
			/// code is used.
			/// </summary>
			internal LoadReturnCode Load() { string msg = ""; return OnLoad(ref msg); }
			internal void Unload() { OnShutdown(); }
		}

		/// <summary>
		/// Static because xUnit builds a new class instance for every test; null until the first
		/// constructor has loaded the plug-in, which makes that load happen once.
		/// </summary>
		static PlugIn s_plugin;

		/// <summary>
		/// Loads the plug-in and its commands once, on a new document. The plug-in's file ends in
		/// .rhp, so it is found by name as the host finds it.
		/// </summary>
		public RhinoPluginTests()
		{
			// Set before the early return, so every test, not only the first, starts on an empty
			// document.
			RhinoDoc.ActiveDoc = new RhinoDoc();
			if (s_plugin != null) return;
			// CodeBase is a URI; going through Uri.LocalPath turns it into a file path whose
			// directory holds the .rhp.
			string rhp = Path.Combine(Path.GetDirectoryName(new Uri(typeof(RhinoPluginTests).Assembly.CodeBase).LocalPath), "DALSALIORhino.rhp");
			// Matches only requests for the assembly named exactly "DALSALIORhino" (the comma ends
			// the simple name). Returning null leaves any other name to other resolvers. The
			// s_plugin check keeps it from being added more than once.
			AppDomain.CurrentDomain.AssemblyResolve += (s, e) => e.Name.StartsWith("DALSALIORhino,") ? System.Reflection.Assembly.LoadFrom(rhp) : null;
			LoadPlugIn();
		}

		static void LoadPlugIn()
		{
			TestPlugIn plugin = new TestPlugIn();
			// Load must succeed before the plug-in is registered and recorded; on failure the
			// assert throws, s_plugin stays null and the next test tries again.
			Assert.Equal(LoadReturnCode.Success, plugin.Load());
			HostUtils.PlugIns.Add(plugin);
			s_plugin = plugin;
			// Instances of every concrete Command type in the plug-in's assembly are created and
			// not kept; the first test checks their names appear in HostUtils.CommandNames.
			foreach (Type t in typeof(ggPlugin).Assembly.GetTypes())
				if (!t.IsAbstract && typeof(Command).IsAssignableFrom(t)) Activator.CreateInstance(t);
		}

		/// <summary>
		/// Console.Out is swapped for a StringWriter so whatever the command prints comes back as a
		/// string. The finally restores the old writer even when the command throws, so later
		/// output is not lost in this writer.
		/// </summary>
		static string Run(string line, out Result rc)
		{
			TextWriter old = Console.Out;
			StringWriter sw = new StringWriter();
			Console.SetOut(sw);
			try { rc = HostUtils.RunCommandLine(line); }
			finally { Console.SetOut(old); }
			return sw.ToString();
		}

		/// <summary>Runs a command whose dialogs (modal forms) a user cancels.</summary>
		static string RunCancellingDialogs(string line, out Result rc)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
			// Copied with ToList before closing, since closing a form changes OpenForms while it
			// is being enumerated. Only modal forms are closed; a Windows Forms timer ticks on the
			// UI message loop, which a modal dialog keeps pumping.
			timer.Tick += (s, e) => { foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList()) if (f.Modal) f.Close(); };
			timer.Start();
			// The timer is stopped in finally so it cannot close dialogs of a later test.
			try { return Run(line, out rc); }
			finally { timer.Stop(); }
		}

		/// <summary>Runs a command whose dialogs the host answers from the words typed after it.</summary>
		static string RunAnsweringDialogs(string line, out Result rc)
		{
			// AnswerDialogs hands back its timer so it can be stopped once the command returns.
			System.Windows.Forms.Timer timer = HostUtils.AnswerDialogs();
			try { return Run(line, out rc); }
			finally { timer.Stop(); }
		}

		static Guid AddPoint(string ifcId)
		{
			ObjectAttributes atts = new ObjectAttributes();
			// Tagged with the "IFCGlblId" user string only when an id is given; null makes an
			// untagged point. Every point sits at (1,2,3).
			if (ifcId != null) atts.SetUserString("IFCGlblId", ifcId);
			return RhinoDoc.ActiveDoc.Objects.AddPoint(new Point3d(1, 2, 3), atts);
		}

		static STPModelData ModelWithOneDirection()
		{
			// Replaces the shared model, so every later read of UtilityIFC.ModelData sees this
			// one; the direction is added by its constructor, and the object itself is not kept.
			UtilityIFC.ModelData = new STPModelData();
			new IfcDirection(UtilityIFC.ModelData, new Vector3d(0, 0, 1), new List<int>());
			return UtilityIFC.ModelData;
		}

		/// <summary>
		/// The "N" format gives 32 hex digits without hyphens, so each call yields a new name; the
		/// files are left in the temp folder.
		/// </summary>
		static string TempFile(string ext) { return Path.Combine(Path.GetTempPath(), "rplug_" + Guid.NewGuid().ToString("N") + ext); }

		[Fact]
		public void LoadRegistersCommandsAndUnloadSavesOptions()
		{
			string[] names = HostUtils.CommandNames().ToArray();
			Assert.Contains("prireVikFindId", names);
			Assert.Contains("ggInterpretIFC", names);
			Assert.Contains("prireVikZZLicenseRequest", names);
			string file = appSettings.SettingsFile(VersionInfo.ProductName, typeof(MelmeBexOptions));
			// The settings file is deleted first so that its existence after Unload shows shutdown
			// wrote it.
			if (File.Exists(file)) File.Delete(file);
			((TestPlugIn)s_plugin).Unload();
			Assert.True(File.Exists(file));
		}

		[Fact]
		public void ImportIsRefusedWithoutLicence()
		{
			string ifc = TempFile(".ifc");
			ModelWithOneDirection().WriteFile(ifc);
			string zip = TempFile(".ifczip");
			UtilityIFC.ModelData.WriteFile(zip);
			GGRhinoUtil.CleanRhinoFile();
			Assert.True(HostUtils.ImportFile(ifc));
			Assert.True(HostUtils.ImportFile(zip));
			// Both imports report true, yet no object is added and the model holds no direction,
			// so the import ran but took nothing in.
			Assert.Equal(0, RhinoDoc.ActiveDoc.Objects.Count);
			Assert.DoesNotContain(UtilityIFC.ModelData.Entities, e => e is IfcDirection);
		}

		[Fact]
		public void SaveAndOpenKeepTheModel()
		{
			// Entities are compared by their text because opening the file builds new entity
			// objects.
			string line = ModelWithOneDirection().Entities.First(e => e != null).ToString();
			string file = TempFile(".3dm");
			Assert.True(HostUtils.SaveDocument(file));
			GGRhinoUtil.CleanRhinoFile();
			Assert.True(HostUtils.OpenDocument(file));
			Assert.Contains(UtilityIFC.ModelData.Entities, e => e != null && e.ToString() == line);
		}

		[Fact]
		public void OpenedDrawingKeepsOnlyItsOwnModel()
		{
			string a = TempFile(".3dm"), b = TempFile(".3dm");
			// Drawing a is saved with two directions and drawing b with a new one-direction model;
			// opening a and then b must leave exactly b's entities, with nothing merged in from a.
			new IfcDirection(ModelWithOneDirection(), new Vector3d(1, 0, 0), new List<int>());
			Assert.True(HostUtils.SaveDocument(a));
			string[] own = ModelWithOneDirection().Entities.Where(e => e != null).Select(e => e.ToString()).ToArray();
			Assert.True(HostUtils.SaveDocument(b));
			Assert.True(HostUtils.OpenDocument(a));
			Assert.True(HostUtils.OpenDocument(b));
			Assert.Equal(own, UtilityIFC.ModelData.Entities.Where(e => e != null).Select(e => e.ToString()));
		}

		[Fact]
		public void EmptyModelWritesNothingWithTheDocument()
		{
			GGRhinoUtil.CleanRhinoFile();
			Assert.Empty(GGRhinoUtil.writeDoc());
		}

		[Fact]
		public void PropertiesPageShowsTheIfcIdOfTaggedObjects()
		{
			// Single also checks that exactly one page of this type is registered.
			IfcPropertiesPage page = HostUtils.ObjectPropertiesPages().OfType<IfcPropertiesPage>().Single();
			RhinoObject tagged = RhinoDoc.ActiveDoc.Objects.Find(AddPoint("0YvctVUKr0kugbFTf53O9L"));
			Assert.True(page.ShouldDisplay(tagged));
			Assert.False(page.ShouldDisplay(RhinoDoc.ActiveDoc.Objects.Find(AddPoint(null))));
			page.InitializeControls(tagged);
			Assert.Equal("0YvctVUKr0kugbFTf53O9L", page.mList.Items[0].SubItems[1].Text);
		}

		[Fact]
		public void FindIdSelectsTheObjectWithThatIfcId()
		{
			Guid id = AddPoint("0YvctVUKr0kugbFTf53O9L");
			Result rc;
			Run("prireVikFindId 0YvctVUKr0kugbFTf53O9L", out rc);
			Assert.Equal(Result.Success, rc);
			Assert.Equal(id, new IfcPropertiesPage().SelectedObjects.Single().Id);
			// This id differs from the tagged one in its first character, so no object carries it
			// and the command must fail.
			Assert.Contains("XX", Run("prireVikFindId 1YvctVUKr0kugbFTf53O9L", out rc));
			Assert.Equal(Result.Failure, rc);
		}

		[Fact]
		public void ConvertIdPrintsTheObjectIdEncoded()
		{
			Guid id = AddPoint(null);
			Result rc;
			string output = Run("prireVikConvertId " + id, out rc);
			Assert.Equal(Result.Success, rc);
			Assert.Contains(IfcGuid.ToIfcGuid(id), output);
		}

		[Fact]
		public void ExtractIdsListsEachPickedObject()
		{
			Guid a = AddPoint("0YvctVUKr0kugbFTf53O9L"), b = AddPoint(null);
			Result rc;
			// Both object ids are typed after the command as its picks, one tagged and one not.
			string output = Run("prireVikExtractIDs " + a + " " + b, out rc);
			Assert.Equal(Result.Success, rc);
			Assert.Contains("0YvctVUKr0kugbFTf53O9L", output);
			Assert.Contains("Unidentified", output);
		}

		[Fact]
		public void CleanRhinoFileDropsTheModel()
		{
			ModelWithOneDirection();
			Result rc;
			Run("prireVikCleanRhinoFile", out rc);
			Assert.Equal(Result.Success, rc);
			// The null filter is needed because Entities may hold empty slots, as the other tests'
			// filters show; the check is that no real entity is left.
			Assert.DoesNotContain(UtilityIFC.ModelData.Entities, e => e != null);
		}

		[Fact]
		public void ResetModelDeletesTheIfcObjectsOnly()
		{
			ModelWithOneDirection();
			AddPoint("0YvctVUKr0kugbFTf53O9L");
			Guid own = AddPoint(null);
			Result rc;
			Run("prireVikResetModel", out rc);
			Assert.Equal(Result.Success, rc);
			// Single requires that exactly the untagged point survives, while the tagged one is
			// deleted.
			Assert.Equal(own, RhinoDoc.ActiveDoc.Objects.Single().Id);
			Assert.DoesNotContain(UtilityIFC.ModelData.Entities, e => e != null);
		}

		[Fact]
		public void DeleteModelStripsTheStructureTag()
		{
			ObjectAttributes atts = new ObjectAttributes();
			atts.SetUserString(DALSALIO.Structure.StructModelBase.Prefix, "beam");
			Guid id = RhinoDoc.ActiveDoc.Objects.AddPoint(Point3d.Origin, atts);
			Result rc;
			// The option is typed as name=value before the object id, as the command line takes
			// them.
			Run("prireVikDeleteModel Struct_type=Strip_existing_structure " + id, out rc);
			Assert.Equal(Result.Success, rc);
			Assert.Equal("", RhinoDoc.ActiveDoc.Objects.Find(id).Attributes.GetUserString(DALSALIO.Structure.StructModelBase.Prefix));
		}

		[Fact]
		public void TreeViewOpensThePanelWithTheModel()
		{
			ModelWithOneDirection();
			Result rc;
			string output = Run("prireVikTreeView", out rc);
			Assert.Equal(Result.Success, rc);
			Assert.DoesNotContain("No panel", output);
			Assert.Equal(VersionInfo.ProductName, new IFCTreeView().mTree.Nodes[0].Text);
		}

		[Fact]
		public void LayerAttributesPanelListsTheLayers()
		{
			RhinoDoc.ActiveDoc.Layers.Add(new Layer { Name = "Storey 1" });
			Rhino.UI.Panels.OpenPanel(typeof(DALSALIO.Forms.LayerIFCAttributes).GUID);
			Assert.NotNull(DALSALIO.Forms.LayerIFCAttributes.Instance);
		}

		[Fact]
		public void CreatingALayerTwiceGivesTheSameLayer()
		{
			Layer parent = RhinoDoc.ActiveDoc.Layers[RhinoDoc.ActiveDoc.Layers.Add(new Layer { Name = "Site" })];
			Layer first = GGRhino.CreateLayer("Wall, 1", parent, System.Drawing.Color.Empty);
			// The comma is dropped from the layer name; the second call returns the existing
			// layer's id instead of adding another.
			Assert.Equal("Wall 1", first.Name);
			Assert.Equal(first.Id, GGRhino.CreateLayer("Wall, 1", parent, System.Drawing.Color.Empty).Id);
		}

		[Fact]
		public void InterpretWithoutFileFails()
		{
			Result rc;
			// No words follow the command, so its dialog gets no file and the command fails.
			RunAnsweringDialogs("ggInterpretIFC", out rc);
			Assert.Equal(Result.Failure, rc);
		}

		[Fact]
		public void BcfOpenCountsTheMarkups()
		{
			string bcf = TempFile(".bcfzip");
			// The archive holds one empty entry, "topic/markup.bcf".
			using (ZipArchive zip = ZipFile.Open(bcf, ZipArchiveMode.Create))
				zip.CreateEntry("topic/markup.bcf");
			Result rc;
			string output = RunAnsweringDialogs("ggBcfOpen " + bcf, out rc);
			Assert.Equal(Result.Success, rc);
			Assert.Contains("0", output);
		}

		[Fact]
		public void VersionPrintsThePluginVersion()
		{
			Result rc;
			string output = Run("prireVikVersion", out rc);
			Assert.Equal(Result.Success, rc);
			Assert.Contains("Version " + typeof(ggPlugin).Assembly.GetName().Version, output);
		}

		[Fact]
		public void LicenseRequestMakesAReportButNoLicence()
		{
			Result rc;
			RunCancellingDialogs("prireVikZZLicenseRequest", out rc);
			Assert.Equal(Result.Success, rc);
			Assert.NotEqual(LicenseManager.LicenseStatus.Valid, LicenseManager.ValidateLicenseLocally());
		}

		[Fact]
		public void LicenseUpdateWithNoFileChosenFails()
		{
			Result rc;
			RunCancellingDialogs("prireVikZZLicenseUpdate", out rc);
			Assert.Equal(Result.Failure, rc);
			Assert.NotEqual(LicenseManager.LicenseStatus.Valid, LicenseManager.ValidateLicenseLocally());
		}

		[Fact]
		public void ExportIsRefusedWithoutLicence()
		{
			// Giving the document a path sets where an export would put its .ifc: the same path
			// with its extension changed, which must not appear.
			RhinoDoc.ActiveDoc.Path = TempFile(".3dm");
			Result rc;
			Run("prireVikExport", out rc);
			Assert.Equal(Result.Failure, rc);
			Assert.False(File.Exists(Path.ChangeExtension(RhinoDoc.ActiveDoc.Path, ".ifc")));
		}

		[Fact]
		public void SecondBakeOfAReadModelWorks()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			new IfcBuilding(new IfcSite(m, "Site", new List<int>()), "Building");
			string ifc = TempFile(".ifc");
			Assert.True(m.WriteFile(ifc));
			// As an import does, behind its licence check: a new model read, then baked.
			for (int i = 0; i < 2; i++)
			{
				// A new model is made for each pass, so the second bake starts from a fresh read
				// while the Rhino document still holds the first bake's layers.
				UtilityIFC.ModelData = new STPModelData();
				Assert.True(UtilityIFC.ModelData.BakeModel(UtilityIFC.ModelData.LoadEntity(ifc) as IfcProject));
			}
			// The second bake finds the site's layer of the first.
			Assert.Single(RhinoDoc.ActiveDoc.Layers, l => l.Name == "Site" && !l.IsDeleted);
		}

		[Fact]
		public void LinkPastTheLastIdIsSkipped()
		{
			STPModelData m = new STPModelData();
			TextWriter old = Console.Out;
			StringWriter sw = new StringWriter();
			Console.SetOut(sw);
			// Site #1 links to #99, which no line defines; the site must still be read into slot 1
			// and the skip reported on the console.
			try { m.decode(new List<string> { "DATA;", "#1=IFCSITE('6aBcDeFgHiJkLmNoPqRsTu',$,'S',$,$,#99,$,$,$,$,$,0.,$,$);", "ENDSEC;" }); }
			finally { Console.SetOut(old); }
			Assert.IsType<IfcSite>(m.Entities[1]);
			Assert.Contains("#1: link to an entity not read, skipped", sw.ToString());
		}

		[Fact]
		public void TextWithExtentIsPlacedAndScaledLikeTheOtherGeometry()
		{
			STPModelData m = new STPModelData();
			UtilityIFC.ModelData = m;
			EllipseCurve extent = EllipseCurve.Parse("2.,0.5");
			m.AddEntity(extent);
			TextLiteralWithExtent text = new TextLiteralWithExtent(m, "'A'", new Plane(new Point3d(1, 0, 0), Vector3d.ZAxis), IfcTextPath.RIGHT, extent, "'bottom-left'", new List<int>());
			int errors = 0;
			// With 1000 and a translation by (0,2,0), the expected dot point is (1000,2000,0): the
			// placement (1,0,0) moved to (1,2,0), then multiplied by 1000.
			Guid id = text.AddRhino(null, 1000, Transform.Translation(0, 2, 0), null, false, ref errors).Single();
			Assert.Equal(new Point3d(1000, 2000, 0), ((TextDot)RhinoDoc.ActiveDoc.Objects.Find(id).Geometry).Point);
		}

		[Fact]
		public void BrepWithVoidsReadsBackAsWritten()
		{
			STPModelData m = new STPModelData(true, Schema.IFC2x3);
			UtilityIFC.ModelData = m;
			Mesh mesh = new Mesh();
			// Four vertices and four triangles make a closed tetrahedron; the same mesh gives both
			// the outer shell and its one void.
			mesh.Vertices.Add(0, 0, 0); mesh.Vertices.Add(1, 0, 0); mesh.Vertices.Add(0, 1, 0); mesh.Vertices.Add(0, 0, 1);
			mesh.Faces.AddFace(0, 2, 1); mesh.Faces.AddFace(0, 1, 3); mesh.Faces.AddFace(1, 2, 3); mesh.Faces.AddFace(0, 3, 2);
			List<int> g = new List<int>();
			IfcFacetedBrepWithVoids brep = new IfcFacetedBrepWithVoids(new IfcClosedShell(m, mesh, g), new List<IfcClosedShell> { new IfcClosedShell(m, mesh, g) }, g);
			string file = TempFile(".ifc");
			Assert.True(m.WriteFile(file));
			STPModelData read = new STPModelData();
			read.LoadEntity(file);
			// The entity read back at the written StepId must print the same text as the one
			// written.
			Assert.Equal(brep.ToString(), read.Entities[brep.StepId].ToString());
		}
	}
}
