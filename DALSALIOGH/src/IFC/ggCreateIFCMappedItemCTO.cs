/*
 * Builds an IfcMappedItem from a representation map and a ready-made Cartesian transformation
 * operator, rather than deriving the operator from a plane. Output is produced only when both
 * GetData calls succeed; otherwise the output stays empty and no message is raised. The new item
 * is wrapped as a GH_IFCRepresentationItem and its entity ids are passed to setData before the
 * output is set.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCMappedItemCTO : ggGHComp
	{
		public ggCreateIFCMappedItemCTO() : base(GH_IFCSchema.NamePrefix + "IFC.RepresentationItems", "MappedItem", ResourceStrings.Get(5233), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }

		public override GH_Exposure Exposure { get { return GH_Exposure.primary | GH_Exposure.hidden; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFCRepresentationMap", "Geometry", "IFC.RepresentationItems", GH_ParamAccess.item);
			pManager.AddGenericParameter("IFCCartesianTransformationOperator", "CTO","IFCCartesianTransformationOperator", GH_ParamAccess.item);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFCMappedItem", "MappedItem", "IFCMappedItem", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCRepresentationMap map = null;
			if (DA.GetData(0, ref map))
			{
				GH_IFCCartesianTransformationOperator cto = null;
				// The operator is read only after a map has been found.
				if (DA.GetData(1, ref cto))
				{
					List<int> entityIds = new List<int>();
					// Both values are cast with as, so entities of the wrong type reach
					// IfcMappedItem as null instead of throwing here.
					IfcMappedItem mapped = new IfcMappedItem(map.Value as IfcRepresentationMap, cto.Value as IfcCartesianTransformationOperator, entityIds);
					GH_IFCRepresentationItem gri = new GH_IFCRepresentationItem(mapped);
					setData(entityIds);
					DA.SetData(0, gri);
				}
			}
		}

		#region Icon
		/// <summary>
		/// Grasshopper identifies the component in saved files by this GUID, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("C5B9A5E6-DDAE-498b-8B39-080EB991ACC9"); }
		}

		protected override System.Drawing.Bitmap Icon
		{
			get { return Properties.Resources.RepresentationMap; }
		}
		#endregion
	}

}
