using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DALSALIO.IFC;
using Rhino.Geometry;
using Xunit;

namespace DALSALIO.Tests
{
	public class Ifcw3Scratch
	{
		[Fact]
		public void Dump()
		{
			STPModelData m = new STPModelData(true, Schema.IFC4);
			UtilityIFC.ModelData = m; m.ModelView = ModelView.DESIGN_TRANSFER;
			IfcSite site = new IfcSite(m, "Site", new List<int>());
			IfcBuilding building = new IfcBuilding(site, "Building");
			new IfcProject(site, "Project", DALSALIO.Units.Length.m);
			IfcBuildingStorey storey = new IfcBuildingStorey(building, "Level 1", 3.0);
			IfcMaterial mat = new IfcMaterial(m, "Concrete", "", "");
			IfcMaterialLayer ml = new IfcMaterialLayer(m, mat, 0.2, false, "L", "", "", 0);
			new IfcMaterialLayerSet(ml, "W200", "");
			IfcRectangleProfileDef profile = new IfcRectangleProfileDef(m, "R", 0.3, 0.4);
			IfcColumnType t = new IfcColumnType("C", new IfcMaterialProfile(m, "C", mat, profile, 0, ""), IfcColumnTypeEnum.COLUMN, new List<int>());
			var col = new IfcColumnStandardCase(building, t, new Line(new Point3d(1, 2, 0), new Point3d(1, 2, 3)), Vector3d.Unset, IfcCardinalPointReference.MID, null);
			File.WriteAllText("/tmp/ifcw3_dbg.txt", (col.ContainedInStructure == null ? "null" : col.ContainedInStructure.ann + " " + string.Join(",", col.ContainedInStructure.RelatedIndices)) + " rels=" + building.containsRelations.Count + " id=" + col.Id + " " + col.ann);
			string path = Path.GetTempFileName();
			m.WriteFile(path);
			File.WriteAllLines("/tmp/ifcw3_dump.ifc", File.ReadAllLines(path));
		}
	}
}
