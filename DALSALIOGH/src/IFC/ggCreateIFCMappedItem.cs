/*
 * Places an IFC representation map at a plane by wrapping it in an IfcMappedItem, with the plane
 * turned into a 3D Cartesian transformation operator. Nothing is output unless the map input
 * yields data, and the plane falls back to World XY. The operator and the mapped item share one
 * entityIds list, which is passed to setData once the item is built.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCMappedItem : ggGHComp
	{
		public ggCreateIFCMappedItem() : base(GH_IFCSchema.NamePrefix + "IFC.RepresentationItems", "MappedItem", ResourceStrings.Get(5233), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }

		/// <summary>
		/// Combining primary with hidden keeps the component in the primary group but off the
		/// toolbar.
		/// </summary>
		public override GH_Exposure Exposure { get { return GH_Exposure.primary | GH_Exposure.hidden; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFCRepresentationMap", "Geometry", "IFC.RepresentationItems", GH_ParamAccess.item);
			pManager.AddPlaneParameter("LocatedAt", "LocatedAt", "LocatedAt", GH_ParamAccess.item, Plane.WorldXY);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFCMappedItem", "MappedItem", "IFCMappedItem", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCRepresentationMap map = null;
			// Without a map the solve ends with no output and no message.
			if (DA.GetData(0, ref map))
			{
				Rhino.Geometry.Plane loc = Plane.WorldXY;
				DA.GetData(1, ref loc);
                List<int> entityIds = new List<int>();
				loc.Origin = loc.Origin;
				// map.Value is cast with as, so a value that is not an IfcRepresentationMap
				// reaches IfcMappedItem as null.
				IfcMappedItem mapped = new IfcMappedItem(map.Value as IfcRepresentationMap,new IfcCartesianTransformationOperator3D(ModelFactory.Instance,loc,entityIds),entityIds);
                GH_IFCRepresentationItem gri = new GH_IFCRepresentationItem(mapped);
                setData(entityIds);
                DA.SetData(0, gri);
            }
		}

		#region Icon
		public override Guid ComponentGuid
		{
			get { return new Guid("475ABC68-34AC-404c-968F-C23C8C691D67"); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get { return Properties.Resources.RepresentationMap; }
		}
		#endregion
	}

}
