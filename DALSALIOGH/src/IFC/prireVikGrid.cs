/*
 * Splits a grid wrapper from the single input into its identity texts, three lists of axes and a
 * predefined-type label. After the base solve, the value is unwrapped and cast to IfcGrid. A
 * missing or empty input ends the solve with no outputs set. Text outputs are passed as GH_String
 * instances, and each axis is wrapped as a GH_IFCGridAxis in the order the grid holds it.
 */
using DALSALIO.IFC;
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry;
using Rhino.Collections;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Provides a <see cref="prireVikGrid"/> component which exposes the attributes and the axes of an <see cref="IfcGrid"/>.
	/// </summary>
	public class prireVikGrid : ggGHComp
	{
		/// <summary>
		/// Creates an instance of the <see cref="prireVikGrid"/>
		/// </summary>
		public prireVikGrid() : base("IfcGrid", "Grid", "IfcGrid", "prireVik", "dev") { Hidden = true; }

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
			pManager.AddGeometryParameter("U Axes", "UAxis", "U Axes", GH_ParamAccess.list);
			pManager.AddGeometryParameter("V Axes", "VAxis", "V Axes", GH_ParamAccess.list);
			pManager.AddGeometryParameter("W Axes", "WAxis", "W Axes", GH_ParamAccess.list);
			pManager.AddTextParameter("Predefined Type", "PredefinedType", "Predefined Type", GH_ParamAccess.item);
		}

		/// <inheritdoc />
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCGrid goo = null;
			// False means the input was absent or could not be converted to a grid wrapper, so
			// nothing is written.
			if (!DA.GetData(0, ref goo)) return;

			// An empty wrapper is treated like missing input, because the cast below needs a
			// value.
			if (goo.Value == null) return;
			IfcGrid space = (IfcGrid)goo.Value;

			// The texts are built as GH_String goo directly, so no conversion is needed when they
			// are assigned to the text outputs.
			DA.SetData(0, new GH_String(space.GlobalId));
			DA.SetData(1, new GH_String(space.Name));
			DA.SetData(2, new GH_String(space.Description));
			// The U, V and W axes map to outputs 3, 4 and 5. An axis list with no entries yields
			// an empty output list.
			DA.SetDataList(3, space.UAxes.ConvertAll(i => new GH_IFCGridAxis(i)));
			DA.SetDataList(4, space.VAxes.ConvertAll(i => new GH_IFCGridAxis(i)));
			DA.SetDataList(5, space.WAxes.ConvertAll(i => new GH_IFCGridAxis(i)));
			// For USERDEFINED, the free-text ObjectType replaces the enum name, so the output
			// carries the user's own label, which may be null. Any other member is output as its
			// enum name through ToString.
			DA.SetData(6,
				(space.PredefinedType == IfcGridTypeEnum.USERDEFINED)
				? space.ObjectType
				: (space.PredefinedType.ToString())
				);
		}

		/// <inheritdoc />
		public override Guid ComponentGuid => new Guid(new byte[] { 45, 117, 8, 27, 63, 254, 161, 65, 168, 207, 221, 120, 252, 249, 85, 50 });
		
		/// <inheritdoc />
		protected override System.Drawing.Bitmap Icon => Properties.Resources.qdk;
	}
}
