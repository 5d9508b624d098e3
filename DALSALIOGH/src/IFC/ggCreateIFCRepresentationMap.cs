/*
 * Turns a list of geometry into one IFC representation map. Each input takes the first route that
 * works. An item that is already a GH_IFCRepresentationItem is used as is. Referenced Rhino
 * geometry is converted from its document object. Anything else is cast to a Brep: solids are
 * converted as Breps, and open Breps are meshed into a triangulated face set. One item becomes a
 * map directly, several are merged by CreateFromItems, and every conversion shares one entityIds
 * list handed to setData.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.DocObjects;
using Rhino.Geometry;
using System;
using System.Collections.Generic;


namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCRepresentationMap : ggGHComp
	{
		#region Members
		#endregion
		#region Constructors
		public ggCreateIFCRepresentationMap() : base(GH_IFCSchema.NamePrefix + "IFC.RepresentationItems", "RepMap", ResourceStrings.Get(9128), GH_IFCSchema.Category, GH_IFCSchema.SubCategoryPrefix + "Visualisation") { }
		#endregion
		#region Properties
		public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }
		#endregion
		#region Methods
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// List access lets one solve gather all the geometry into a single map.
			pManager.AddGeometryParameter("Geoemtry", "Geometry", "Input Geometry", GH_ParamAccess.list);
		}
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFCRepresentationMap", "RepMap", "IFCRepresentationMap", GH_ParamAccess.item);
		}
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			List<IGH_GeometricGoo> geometry = new List<IGH_GeometricGoo>();
			if (DA.GetDataList(0, geometry))
			{
				List<int> entityIds = new List<int>();
				List<IfcRepresentationItem> items = new List<IfcRepresentationItem>();
				foreach (IGH_GeometricGoo goo in geometry)
				{
					IGH_GeometricGoo val = goo;
					// Null entries are skipped without a message.
					if (val == null)
						continue;
					GH_IFCRepresentationItem geom = goo as GH_IFCRepresentationItem;
					if (geom != null)
					{
						items.Add(geom.Value as IfcRepresentationItem);
						continue;
					}
					Guid objectId = Guid.Empty;
					bool foundName = false;
					// For geometry referenced from the active Rhino document, the object found by
					// ReferenceID is converted, and its id is kept on the resulting item.
					if (goo.IsReferencedGeometry)
					{
						objectId = goo.ReferenceID;
						var rhObj = Rhino.RhinoDoc.ActiveDoc.Objects.Find(objectId);
						if (rhObj != null)
						{
							var rosObj = rhObj.Geometry.Duplicate();
							// The tolerance argument is 1000 times the model tolerance under
							// IFC2X3 and 0 under any other schema; a tolerance of 0.001 gives 1.
							IfcRepresentationItem item = ModelFactory.Instance.ConvertRhinoObject(rhObj, ModelFactory.Instance.IFCSchema == Schema.IFC2X3 ? 1000 * ModelFactory.Instance.Tolerance : 0, null, true, "", entityIds);
							if (item != null)
							{
								items.Add(item);
								item.RhinoObjectId = objectId;
								foundName = true;
							}
						}
					}
					// If the referenced object was not found or its conversion gave null, the
					// input falls through to the Brep path.
					if (foundName)
						continue;
					Brep brep = null;
					goo.CastTo<Brep>(out brep);
					// One input that cannot be cast to a Brep stops the whole solve with an error,
					// so no map is output even when other items already converted.
					if (brep == null)
					{
						AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid geometry");
						return;
					}
					brep = brep.DuplicateBrep();
					// objectId here is Guid.Empty unless the input was referenced but not
					// resolved. Solids use the same schema-dependent tolerance as above. Open
					// Breps are meshed at 1000 times the model tolerance under every schema.
					if (brep.IsSolid)
					{
						IfcRepresentationItem item = IfcGeometricRepresentationItem.FromBrep(ModelFactory.Instance, brep, ModelFactory.Instance.IFCSchema == Schema.IFC2X3 ? 1000 * ModelFactory.Instance.Tolerance : 0, null, true, "", entityIds);
						items.Add(item);
						item.RhinoObjectId = objectId;
						continue;
					}
					else
					{
						var faceSet = IfcTriangulatedFaceSet.FromMesh(ModelFactory.Instance, DALSALIO.DALSALIORhino.GGRhino.BrepToMesh(brep, 1000 * ModelFactory.Instance.Tolerance), entityIds);
						items.Add(faceSet);
						faceSet.RhinoObjectId = objectId;
						continue;
					}
				}
				// With no converted items, for example when every input was null, nothing is
				// output.
				if (items.Count == 0)
					return;
				// One item builds a map directly; two or more are combined by CreateFromItems.
				IfcRepresentationMap map = items.Count > 1 ? IfcRepresentationMap.CreateFromItems(items, entityIds) : new IfcRepresentationMap(items[0], entityIds);
                GH_IFCRepresentationMap ghmap = new GH_IFCRepresentationMap(map);
                setData(entityIds);

				DA.SetData(0, ghmap);
			}
		}
		#endregion
		#region Overrides
		public override Guid ComponentGuid
		{
			get { return new Guid("2FC66F1E-3180-4a6f-9B54-E9B7C47D987E"); }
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
