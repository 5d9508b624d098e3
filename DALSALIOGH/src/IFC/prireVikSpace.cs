/*
 * Lays out a space wrapper from the single input as identity texts, the products contained in it,
 * its long name, its predefined type and the object it decomposes. SolveInstance stops with the
 * outputs unset when the input is missing or wraps nothing. Otherwise it hands plain values to
 * Grasshopper, which converts them to the declared text or geometry output types.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Provides a <see cref="prireVikSpace"/> component which relate an <see cref="IfcSpace"/> with its containing elements.
	/// Also assigned to it is the building storey in which it is contained.
	/// </summary>
	public class prireVikSpace : ggGHComp
	{
		/// <summary>
		/// Creates an instance of the <see cref="prireVikSpace"/>
		/// </summary>
		public prireVikSpace() : base("IfcSpace", "Space", "IfcSpace", "prireVik", "dev") { Hidden = true; }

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
			pManager.AddTextParameter("GlobalId", "Id", "GlobalId", GH_ParamAccess.item);
			pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item);
			pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
			pManager.AddGeometryParameter("Containing Products", "Products", "Containing Products", GH_ParamAccess.list);
			pManager.AddTextParameter("Long Name", "LongName", "Long Name", GH_ParamAccess.item);
			pManager.AddTextParameter("Predefined Type", "PredefinedType", "Predefined Type", GH_ParamAccess.item);
			pManager.AddTextParameter("Relates To Building Storey", "Building", "Relates To Building Storey", GH_ParamAccess.item);
		}

		/// <inheritdoc />
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCSpace goo = null;
			// False from GetData means no usable space wrapper arrived, so no outputs are written.
			if (!DA.GetData(0, ref goo)) return;

			// An empty wrapper ends the solve before the cast, which needs a value.
			if (goo.Value == null) return;
			IfcSpace space = (IfcSpace)goo.Value;

			DA.SetData(0, space.GlobalId);
			DA.SetData(1, space.Name);
			DA.SetData(2, space.Description);
			// Each contained product is wrapped through GH_IFCProduct.newGoo, and the collection's
			// order is kept.
			DA.SetDataList(3, space.CollectContainedProducts().ConvertAll(i => GH_IFCProduct.newGoo(i)));
			DA.SetData(4, space.LongName);
			// Unlike the grid component, USERDEFINED is not swapped for ObjectType here, so the
			// enum name is output for every value.
			DA.SetData(5, space.PredefinedType.ToString());
			// Decomposes is null for a space that is not part of a whole. The conditional then
			// writes null instead of dereferencing it. Otherwise it passes the relating object
			// without wrapping it.
			DA.SetData(6, space.Decomposes == null ? null : space.Decomposes.RelatingObject);
		}

		/// <inheritdoc />
		public override Guid ComponentGuid => new Guid(new byte[] { 197, 172, 78, 210, 12, 181, 137, 76, 138, 156, 56, 25, 119, 42, 252, 136 });
		
		/// <inheritdoc />
		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgi;
	}
}
