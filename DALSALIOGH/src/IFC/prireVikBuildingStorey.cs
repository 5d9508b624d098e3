/*
 * Unpacks a building storey wrapper from the single input into seven outputs: its name, its
 * elevation, spaces, contained products, grids, description and global id. SolveInstance runs the
 * base solve, then unwraps the value and casts it to IfcBuildingStorey. It stops quietly, leaving
 * every output unset, when no data arrives or the wrapper is empty. Each list output wraps every
 * domain object in its Grasshopper goo type so that downstream components can use it.
 */
using DALSALIO.IFC;
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Provides a <see cref="prireVikBuildingStorey"/> component which relates an <see cref="IfcBuildingStorey"/> with its containing spaces, products and grids.
	/// </summary>
	public class prireVikBuildingStorey : ggGHComp
	{
		/// <summary>
		/// Creates an instance of the <see cref="prireVikBuildingStorey"/>
		/// </summary>
		public prireVikBuildingStorey() : base("IfcBuildingStorey", "BuildingStorey", "IfcBuildingStorey", "prireVik", "dev") { Hidden = true; }

		/// <inheritdoc />
		public override GH_Exposure Exposure => GH_Exposure.secondary;

		/// <inheritdoc />
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("Point or Plane", "Point", "Point or Plane", GH_ParamAccess.item);
		}

		/// <inheritdoc />
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item);
			pManager.AddTextParameter("Bound Building", "Building", "Bound Building", GH_ParamAccess.item);
			pManager.AddGeometryParameter("Containing Spaces", "Spaces", "Containing Spaces", GH_ParamAccess.list);
			pManager.AddGeometryParameter("Containing Products", "Products", "Containing Products", GH_ParamAccess.list);
			pManager.AddGeometryParameter("Containing Grids", "Grids", "Containing Grids", GH_ParamAccess.list);
			pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
			pManager.AddTextParameter("GlobalId", "Id", "GlobalId", GH_ParamAccess.item);
		}

		/// <inheritdoc />
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCBuildingStorey goo = null;
			// GetData returns false when the input holds nothing or cannot be converted to the
			// storey wrapper; returning here skips all outputs for this iteration.
			if (!DA.GetData(0, ref goo)) return;

			// A wrapper can exist with no storey inside, and the cast below needs a value, so the
			// solve ends here instead.
			if (goo.Value == null) return;
			IfcBuildingStorey bldgStrey = (IfcBuildingStorey)goo.Value;

			DA.SetData(0, bldgStrey.Name);
			DA.SetData(1, bldgStrey.Elevation);
			// ConvertAll keeps the order and count of GetSpaces, so a storey without spaces gives
			// an empty list rather than a missing one.
			DA.SetDataList(2, bldgStrey.GetSpaces().ConvertAll(i => new GH_IFCSpace(i)));
			// Unlike spaces and grids, products are wrapped through the newGoo factory instead of
			// a constructor, one goo per contained product.
			DA.SetDataList(3, bldgStrey.CollectContainedProducts().ConvertAll(i => GH_IFCProduct.newGoo(i)));

			// Grids follow the same pattern as spaces, each wrapped in a new GH_IFCGrid in the
			// order GetGrids returns them.
			DA.SetDataList(4, bldgStrey.GetGrids().ConvertAll(i => new GH_IFCGrid(i)));
			DA.SetData(5, bldgStrey.Description);

			DA.SetData(6, bldgStrey.GlobalId);
		}

		/// <inheritdoc />
		public override Guid ComponentGuid => new Guid(new byte[] { 141, 28, 221, 43, 218, 234, 122, 75, 147, 6, 240, 229, 92, 107, 164, 133 });

		/// <inheritdoc />
		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgi;
	}
}
