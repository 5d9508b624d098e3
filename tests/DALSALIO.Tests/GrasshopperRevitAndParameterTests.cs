using System;
using System.Linq;
using System.Windows.Forms;
using DALSALIO.GH;
using DALSALIO.GH.Revit;
using DALSALIO.IFC;
using DALSALIO.Structure;
using DALSALIO.Structure.Props;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;
using static DALSALIO.Tests.GrasshopperSolve;

namespace DALSALIO.Tests
{
	/// <summary>
	/// Revit-target components and the enum-picker parameters, solved in a document as the host
	/// solves them: the plug-in loaded, inputs given on the component's own parameters, the output
	/// read back. Classes still held out of the build are made by name, so this file compiles
	/// either way; their tests pass once the classes are in.
	/// </summary>
	public class GrasshopperRevitAndParameterTests
	{
		static GrasshopperRevitAndParameterTests()
		{
			GrasshopperHostLoad.FindGhaByName();
		}

		public GrasshopperRevitAndParameterTests()
		{
			GrasshopperHostLoad.PriorityLoadOnce();
		}

		/// <summary>A brep parameter holding a 1 by 2 by 3 box, the shape given to the type components.</summary>
		static Grasshopper.Kernel.Parameters.Param_Brep BoxShape()
		{
			var shape = new Grasshopper.Kernel.Parameters.Param_Brep();
			SetPersistent(shape, new GH_Brep(new Box(new BoundingBox(0, 0, 0, 1, 2, 3)).ToBrep()));
			return shape;
		}

		/// <summary>An instance of the plug-in's class of that full name.</summary>
		static T New<T>(string name)
		{
			Type t = typeof(ggGHComp).Assembly.GetType(name);
			Assert.True(t != null, name + " is not in the build");
			return (T)Activator.CreateInstance(t);
		}

		// Revit-target components: a material takes name, category and the picked class's name.
		[Fact]
		public void RevitMaterial_WritesNameCategoryAndClass()
		{
			IGH_Goo[] o = Goo(new ggCreateRevitMaterial(), "Concrete", "Structure", (int)RevitMaterialClass.Concrete);
			Assert.IsType<GH_RvtMaterial>(o.Single());
			IfcMaterial m = (IfcMaterial)o[0].ScriptVariable();
			Assert.Equal("Concrete", m.Name);
			Assert.Contains("IFCMATERIAL('Concrete'", o[0].ToString());
		}

		// Without a name nothing is built.
		[Fact]
		public void RevitMaterial_NeedsName()
		{
			Assert.Empty(Goo(new ggCreateRevitMaterial()));
		}

		// A level is a storey of the document's default building at the elevation given.
		[Fact]
		public void RevitLevel_StoreyAtElevation()
		{
			IGH_Goo[] o = Goo(New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitLevel"), "L1", 3000.0);
			IfcBuildingStorey s = (IfcBuildingStorey)o.Single().ScriptVariable();
			Assert.Equal("L1", s.Name);
			Assert.Contains("IFCBUILDINGSTOREY(", o[0].ToString());
			Assert.Contains(",3000.);", o[0].ToString());
		}

		// Grid axes tagged with a whole number go to the U axes, other tags to the V axes.
		[Fact]
		public void RevitGrid_NumberTagsAreUAxes()
		{
			IfcGridAxis u = (IfcGridAxis)Goo(New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitGrid"), "1", new Line(0, 0, 0, 0, 10, 0)).Single().ScriptVariable();
			IfcGridAxis v = (IfcGridAxis)Goo(New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitGrid"), "A", new Line(0, 0, 0, 10, 0, 0)).Single().ScriptVariable();
			Assert.NotNull(u.UAxisOwner);
			Assert.Null(u.VAxisOwner);
			Assert.NotNull(v.VAxisOwner);
		}

		// A material layer is ventilated only when its function is the thermal air layer, whatever
		// the ventilation input says.
		[Fact]
		public void RevitMaterialLayer_VentilatedOnlyAsAirLayer()
		{
			GH_Component mat = new ggCreateRevitMaterial();
			Goo(mat, "Concrete", "Structure", (int)RevitMaterialClass.Concrete);
			string structure = Goo(New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitMaterialLayer"), mat, 200.0, (int)RevitMaterialLayerFunction.Structure).Single().ToString();
			string air = Goo(New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitMaterialLayer"), mat, 50.0, (int)RevitMaterialLayerFunction.ThermalAirLayer).Single().ToString();
			Assert.Contains("IFCMATERIALLAYER(", structure);
			Assert.EndsWith(",200.,.F.);", structure);
			Assert.EndsWith(",50.,.T.);", air);
		}

		// A floor type's layer set holds the layers of every group given, structure and core alike.
		[Fact]
		public void RevitFloorType_LayersOfEveryGroup()
		{
			InDocument(doc =>
			{
				GH_Component mat = new ggCreateRevitMaterial(), l1 = New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitMaterialLayer"), l2 = New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitMaterialLayer");
				Goo(doc, mat, "Concrete", "Structure", (int)RevitMaterialClass.Concrete);
				Goo(doc, l1, mat, 200.0);
				Goo(doc, l2, mat, 50.0);
				IfcSlabType t = (IfcSlabType)Goo(doc, New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitFloorType"), "F1", l1, l2).Single().ScriptVariable();
				Assert.Equal(2, ((IfcTypeObject)t).GetMaterialLayerSet().Layers.Count);
			});
		}

		// Pipe-fitting types write the Name input as their name and the GUID input as their id.
		[Fact]
		public void PipeFittingTypes_NameAndGuidWhereLabelled()
		{
			string bend = Solve(New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCPipeFittingTypeBend"), 100.0, 1.5708, null, "Bend 90", "2O2Fr$t4X7Zf8NOew3FLOH").Single();
			string conn = Solve(New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCPipeFittingTypeConnector"), null, "Conn", "1hOSvn6df7F8_7GcBWlRGQ").Single();
			Assert.Contains("('2O2Fr$t4X7Zf8NOew3FLOH',$,'Bend 90',", bend);
			Assert.Contains("('1hOSvn6df7F8_7GcBWlRGQ',$,'Conn',", conn);
		}

		// The Revit I profile and the T profile write depth, widths and thicknesses as labelled.
		[Fact]
		public void RevitIAndTProfiles_DimensionsWhereLabelled()
		{
			IfcIShapeProfileDef i = (IfcIShapeProfileDef)Goo(New<GH_Component>("DALSALIO.GH.Revit.GH_RvtIProfileDef"), "IPE300", 150.0, 300.0, 7.1, 10.7).Single().ScriptVariable();
			string t = Solve(New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCTProfileDef"), "T1", 120.0, 121.0, 140.0, 11.0, null, null, null, null, null, null, Plane.WorldXY).Single();
			Assert.Equal(300, i.mOverallDepth);
			Assert.Equal(150, i.mOverallWidth);
			Assert.Contains("'T1'", t);
			Assert.Contains(",140.,120.,11.,121.,", t);
		}

		// An adaptive family type takes the shape given as its representation map, and the
		// description given.
		[Fact]
		public void RevitAdaptiveFamily_ShapeAndDescription()
		{
			var shape = BoxShape();
			IfcTypeProduct t = (IfcTypeProduct)InDocument(doc => { doc.AddObject(shape, false); return Goo(doc, New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitArchAdaptiveComponentFamily"), 7, "Fam1", shape, "T1", "Desc1"); }).Single().ScriptVariable();
			Assert.Single(t.RepresentationMaps);
			Assert.Equal("Desc1", t.Description);
			Assert.Equal("T1", t.Tag);
		}

		// The hidden generic-model component writes the tag and the description each where given.
		[Fact]
		public void RevitGenericModelSS_TagAndDescription()
		{
			var shape = BoxShape();
			IfcTypeProduct t = (IfcTypeProduct)InDocument(doc => { doc.AddObject(shape, false); return Goo(doc, New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitArchGenericModelSS"), 8, "GM1", shape, "T1", "Desc1"); }).Single().ScriptVariable();
			Assert.Equal("T1", t.Tag);
			Assert.Equal("Desc1", t.Description);
		}

		// A mass type takes the description given.
		[Fact]
		public void RevitMass_Description()
		{
			var shape = BoxShape();
			IfcTypeProduct t = (IfcTypeProduct)InDocument(doc => { doc.AddObject(shape, false); return Goo(doc, New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitMass"), "Mass1", shape, null, "T1", "Desc1"); }).Single().ScriptVariable();
			Assert.Equal("Desc1", t.Description);
		}

		// A roof solved anew from a closed curve leaves only the new solve's property set.
		[Fact]
		public void RevitRoofFromCurve_ResolveDropsOldParameters()
		{
			InDocument(doc =>
			{
				GH_Component mat = new ggCreateRevitMaterial(), layer = New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitMaterialLayer"), type = New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitRoofType"),
					parameter = New<GH_Component>("DALSALIO.GH.Revit.ggCreateParameterBoolean"), roof = New<GH_Component>("DALSALIO.GH.Revit.ggCreateRevitRoof");
				var outline = new Grasshopper.Kernel.Parameters.Param_Curve();
				SetPersistent(outline, new GH_Curve(new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 3, 0), new Point3d(0, 0, 0) })));
				doc.AddObject(outline, false);
				Goo(doc, mat, "Concrete", "Structure", (int)RevitMaterialClass.Concrete);
				Goo(doc, layer, mat, 200.0);
				Goo(doc, type, "R1", layer);
				Goo(doc, parameter, "P", true);
				int first = GHConstants.rvtModel.Entities.Count;
				Goo(doc, roof, type, outline, "Roof1", parameter);
				STPEntity set = GHConstants.rvtModel.Entities.Skip(first).OfType<IfcPropertySet>().Single();
				Goo(doc, roof);
				Assert.DoesNotContain(set, GHConstants.rvtModel.Entities);
			});
		}

		// Enum-picker controls: picking an entry in the parameter's menu and pressing Enter leaves
		// exactly that value.
		[Fact]
		public void BeamTypePicker_EnterStoresChoice()
		{
			GH_DocumentObject p = New<GH_DocumentObject>("DALSALIO.GH.IFC.ParamIfcBeamType");
			GH_Document doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			doc.AddObject(p, false);
			ContextMenuStrip menu = new ContextMenuStrip();
			p.AppendMenuItems(menu);
			ToolStripMenuItem item = menu.Items.OfType<ToolStripMenuItem>().First(i => i.DropDownItems.OfType<ToolStripControlHost>().Any(h => h.Tag is GH_MenuCustomControl));
			GH_MenuCustomControl picker = (GH_MenuCustomControl)item.DropDownItems.OfType<ToolStripControlHost>().First(h => h.Tag is GH_MenuCustomControl).Tag;
			ListBox list = picker.Control.Controls.OfType<ListBox>().Single();
			list.SelectedIndex = (int)IfcBeamTypeEnum.JOIST;
			picker.OnKeyDown(new KeyEventArgs(Keys.Enter));
			doc.NewSolution(false);
			IGH_Goo[] data = ((IGH_Param)p).VolatileData.AllData(false).ToArray();
			Instances.DocumentServer.RemoveDocument(doc);
			Assert.Equal("JOIST", data.Single().ToString());
		}

		// The built-in section library: a section found by denomination and name, and by its name
		// typed as text.
		[Fact]
		public void SectionLibrary_FindsByDenominationAndName()
		{
			StructIProperties s = (StructIProperties)StructModelBase.mCatalogue.FindSectionInLibrary("HEA", "HEA200", false);
			Assert.Equal(0.19, s.h, 6);
			Assert.Equal(0.2, s.b, 6);
			Assert.Equal(0.018, s.FilletRadius, 6);
			Assert.Same(s, StructBaseProperties.Parse("HEA 200"));
		}

		// The catalogue parameter gives its first section; a section picked in its menu reaches the
		// profile of the component wired to it.
		[Fact]
		public void CatalogueProfile_PickReachesProfile()
		{
			GH_DocumentObject p = New<GH_DocumentObject>("DALSALIO.GH.IFC.GH_IFCCatalogueProfile");
			GH_Component mp = New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCMaterialProfile");
			GH_Document doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			doc.AddObject(p, false);
			doc.AddObject(mp, false);
			mp.Params.Input[3].AddSource((IGH_Param)p);
			doc.NewSolution(false);
			Assert.Equal("HEA100", ((IfcProfileDef)((IGH_Param)p).VolatileData.AllData(false).Single().ScriptVariable()).Name);
			ContextMenuStrip menu = new ContextMenuStrip();
			p.AppendMenuItems(menu);
			GH_MenuCustomControl picker = (GH_MenuCustomControl)menu.Items.OfType<ToolStripControlHost>().First(h => h.Tag is GH_MenuCustomControl).Tag;
			ComboBox serial = picker.Control.Controls.OfType<ComboBox>().First(c => c.FindStringExact("HEA300") >= 0);
			serial.SelectedIndex = serial.FindStringExact("HEA300");
			picker.OnKeyDown(new KeyEventArgs(Keys.Enter));
			doc.NewSolution(false);
			IfcMaterialProfile m = (IfcMaterialProfile)mp.Params.Output[0].VolatileData.AllData(false).Single().ScriptVariable();
			Instances.DocumentServer.RemoveDocument(doc);
			IfcIShapeProfileDef prof = (IfcIShapeProfileDef)m.Profile;
			Assert.Equal("HEA300", prof.Name);
			Assert.Equal(0.29, prof.mOverallDepth, 6);
			Assert.Equal(0.3, prof.mOverallWidth, 6);
			Assert.Equal(0.014, prof.mFlangeThickness, 6);
		}

		// Profiles and materials are resource objects: an external reference relationship relates
		// them, written as references to the library reference and to each of them.
		[Fact]
		public void ExternalReferenceRelationship_RelatesProfileAndMaterial()
		{
			GH_Document doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			Schema schema = GHConstants.ifcModel.ExportFlag;
			GHConstants.ifcModel.ExportFlag = Schema.IFC4;
			try
			{
				GH_Component rect = New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCRectProfile"), lib = New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCLibraryReference"),
					rel = New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCExternalReferenceRelationship"), mat = New<GH_Component>("DALSALIO.GH.IFC.ggCreateIFCMaterial");
				foreach (GH_Component c in new[] { rect, mat, lib, rel })
					doc.AddObject(c, false);
				SetPersistent(rect.Params.Input[0], new GH_String("R"));
				SetPersistent(rect.Params.Input[3], new GH_Number(4.0));
				SetPersistent(rect.Params.Input[4], new GH_Number(3.0));
				SetPersistent(mat.Params.Input[0], new GH_String("Concrete"));
				SetPersistent(lib.Params.Input[0], new GH_String("http://x"));
				rel.Params.Input[2].AddSource(lib.Params.Output[0]);
				rel.Params.Input[3].AddSource(rect.Params.Output[0]);
				rel.Params.Input[3].AddSource(mat.Params.Output[0]);
				doc.NewSolution(false);
				STPEntity profile = (STPEntity)rect.Params.Output[0].VolatileData.AllData(false).Single().ScriptVariable();
				STPEntity material = (STPEntity)mat.Params.Output[0].VolatileData.AllData(false).Single().ScriptVariable();
				STPEntity reference = (STPEntity)lib.Params.Output[0].VolatileData.AllData(false).Single().ScriptVariable();
				string text = rel.Params.Output[0].VolatileData.AllData(false).Single().ToString();
				Assert.EndsWith(",#" + reference.Index + ",(#" + profile.Index + ",#" + material.Index + "));", text);
			}
			finally
			{
				GHConstants.ifcModel.ExportFlag = schema;
				Instances.DocumentServer.RemoveDocument(doc);
			}
		}
	}
}
