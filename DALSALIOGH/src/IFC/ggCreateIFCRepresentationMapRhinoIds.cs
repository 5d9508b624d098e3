/*
 * Builds one IFC representation map from a list of Rhino object ids, leaving the lookup and
 * conversion of each id to IfcRepresentationMap.FromObjects. The ids come from a generic list
 * input and are read as Guid values. The resulting map is wrapped as a GH_IFCRepresentationMap and
 * output after its entity ids are passed to setData.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Render;
using System;
using System.Collections.Generic;


namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCRepresentationMapRhinoIds : ggGHComp
	{
		#region Members
		#endregion
		#region Constructors
		public ggCreateIFCRepresentationMapRhinoIds() : base(GH_IFCSchema.NamePrefix + "IFC.RepresentationItems", "RepMap", ResourceStrings.Get(24485), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }
		#endregion
		#region Properties
		/// <summary>
		/// Combining primary with hidden keeps the component in the primary group but off the
		/// toolbar.
		/// </summary>
		public override GH_Exposure Exposure { get { return GH_Exposure.primary | GH_Exposure.hidden; } }
		#endregion
		#region Methods
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// Each entry must convert to a Guid for the GetDataList call in SolveInstance.
			pManager.AddGenericParameter("RhinoId", "RhinoId", "", GH_ParamAccess.list);
		}
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFCRepresentationMap", "RepMap", "IFCRepresentationMap", GH_ParamAccess.item);
		}
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			List<Guid> geometry = new List<Guid>();
			// When the id list cannot be read, no map is built and the output stays unset.
			if (DA.GetDataList(0, geometry))
			{
				List<int> entityIds = new List<int>();
				// All resolution and conversion of the ids happens inside the factory, which
				// records into the entityIds list.
				IfcRepresentationMap map = IfcRepresentationMap.FromObjects
					(ModelFactory.Instance, geometry, entityIds);
				GH_IFCRepresentationMap ghmap = new GH_IFCRepresentationMap(map);
				// Entity ids are recorded before the output is set.
				setData(entityIds);
				DA.SetData(0, ghmap);
			}
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Grasshopper identifies the component in saved files by this GUID, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("C3EB869A-C69B-46ec-8D0C-20A90F0BF327"); }
		}
		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return Properties.Resources.RepresentationMap;
			}
		}
		#endregion
	}
}
