/*
 * Turns the product wrapper on its single input into a list of Rhino geometry built by the
 * product's GetGeometries(true). Nothing is output when the input is absent, the wrapper is empty,
 * or the call returns null or an empty list.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry;
using Rhino.Collections;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Provides a <see cref="prireVikProductGeometry"/> component which converts an <see cref="IfcProduct"/> to Rhino geometry.
	/// </summary>
	public class prireVikProductGeometry : ggGHComp
	{
		/// <summary>
		/// Creates an instance of the <see cref="prireVikProductGeometry"/>
		/// </summary>
		public prireVikProductGeometry() : base("IfcProductGeometry", "ProductGeom", "IfcProductGeometry", "prireVik", "dev") { Hidden = true; }

		/// <inheritdoc />
		public override GH_Exposure Exposure => GH_Exposure.tertiary;

		/// <inheritdoc />
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("IfcSpace", "IfcSpace", "IfcSpace", GH_ParamAccess.item);
		}

		/// <inheritdoc />
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("Geometry", "Geometry", "Geometry", GH_ParamAccess.list);
		}

		/// <inheritdoc />
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCProduct goo = null;
			// A missing or unconvertible input ends the solve before any geometry is built.
			if (!DA.GetData(0, ref goo)) return;
			if (goo.Value == null) return;

			IfcProduct space = (IfcProduct)goo.Value;

			// The result is plain GeometryBase objects. Grasshopper wraps them as geometry goo
			// when they are set on the output.
			List<GeometryBase> geo = space.GetGeometries(true);
			// A null result is checked before Count is read, so no null reaches SetDataList.
			if (geo == null) return;
			// An empty list is skipped as well, so output 0 stays unset rather than holding an
			// empty list.
			if (geo.Count > 0) DA.SetDataList(0, geo);
		}
		
		/// <inheritdoc />
		public override Guid ComponentGuid => new Guid(new byte[] { 110, 23, 17, 72, 202, 218, 208, 73, 151, 48, 251, 241, 33, 53, 53, 100 });
		
		/// <inheritdoc />
		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgl;
	}
}
