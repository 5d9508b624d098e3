/*
 * Builds an IfcRoofType from Grasshopper inputs and outputs it wrapped in GH_IFCRoofType.
 * SolveInstance first rejects the IFC2x3 schema held by IFCCore.Instance. It then reads the roof
 * enum, a material-or-map input and five text inputs by fixed index, so the registration order in
 * RegisterInputParams must stay in step with those indices. The object on input 1 picks the
 * branch: an IfcMaterialLayer becomes a one-layer IfcMaterialLayerSet set as MaterialSelect, and
 * an IfcRepresentationMap becomes the single entry of RepresentationMaps. One id list is passed to
 * every constructor in a branch and then handed to setData.
 */
using DALSALIO.IFC;
using DALSALIO.Properties;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// getGuid and setData come from ggGuidComp, and each successful branch calls each of them
	/// once.
	/// </summary>
	public class ggCreateIFCRoofType : ggGuidComp
	{
		/// <summary>
		/// Category and subcategory strings come from ggHelper; the subcategory is three of its
		/// fields joined together.
		/// </summary>
		public ggCreateIFCRoofType() : base("Create IFC RoofType", "IfcRoofType", "Create a RoofType", ggHelper.plugin_name, ggHelper.subgroup4 + ggHelper.obj_instance + ggHelper.subgroup4_order1) { }

		public override GH_Exposure Exposure => GH_Exposure.quarternary;

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			//GH_IFCRoofTypeEnum
			{
				// The enum input holds one default GH_IFCRoofTypeEnum in persistent data, so input
				// 0 has a value even when nothing is wired to it.
				ParamIfcRoofType param = new ParamIfcRoofType();
				param.PersistentData.Append(new GH_IFCRoofTypeEnum());
				int index = pManager.AddParameter(param, "IfcRoofTypeEnum.", "T", "", GH_ParamAccess.item);
			}
			//GH_IFCMaterial
			int ShadingDevice_index = pManager.AddGenericParameter("Layer/Constituent/(Profile if ShapeAspectStyleclipping off)", "M", "", GH_ParamAccess.item);
			{
				int RepresentationContext_index = pManager.AddTextParameter("GUID Text", "ID", "", GH_ParamAccess.item, "");
				// Type name has no default and is not marked optional, so it must be supplied for
				// the solve to go on.
				pManager.AddTextParameter("Type Name Text", "N", "Type Name Text", GH_ParamAccess.item);
				pManager.AddTextParameter("Description Text", "D", "", GH_ParamAccess.item, "");
				pManager.AddTextParameter("Tag Text", "Tg", "Tag Text", GH_ParamAccess.item, "");
			}
			int Name_index = pManager.AddTextParameter("ElementType Text", "ET", "", GH_ParamAccess.item, "");
			// Indices 2, 4, 5 and 6 are optional, which leaves 0, 1 and 3 required.
			pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcRoofType", "T", "IfcRoofType", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			Schema schema = IFCCore.Instance.schema;
			// This check runs before base.SolveInstance and before any input is read, so under
			// IFC2x3 nothing is built and the output stays empty.
			if (schema == Schema.IFC2x3)
			{
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggHelper.RuntimeMessageText);
				return;
			}
			//输入
			base.SolveInstance(DA);
			GH_IFCRoofTypeEnum type = new GH_IFCRoofTypeEnum();
			// A failed read of a required input returns with no output and adds no message of its
			// own.
			bool type_b = DA.GetData(0, ref type); if (!type_b) return;

			GH_IFCEntity material = null;
			bool material_value = DA.GetData(1, ref material); if (!material_value) return;
			string Name = "";
			string typeName = "";
			string Description = "";
			string Tag = "";
			string elementType = "";
			// Results of the optional text reads are ignored, so an empty input keeps its
			// empty-string start value.
			DA.GetData(2, ref Name);
			bool name_value = DA.GetData(3, ref typeName); if (!name_value) return;
			DA.GetData(4, ref Description);
			DA.GetData(5, ref Tag);
			DA.GetData(6, ref elementType);
			//获取entityIds
			List<int> entityIds = new List<int>();
			//输出
			IfcMaterialLayer activeLayer = material.Value as IfcMaterialLayer;
			// In the layer branch, MaterialSelect gets a set holding only this layer, named after
			// the layer, and RepresentationMaps is left unset.
			if (activeLayer != null)
			{
				IfcMaterialLayerSet layerSetSelect = new IfcMaterialLayerSet(activeLayer, activeLayer.Name, "", entityIds);
				IfcRoofType IfcWallType = new IfcRoofType(IFCCore.Instance, typeName, type.Value, entityIds)
				{
					Guid = getGuid(Name),
					Description = Description,
					Tag = Tag,
					ElementType = elementType,
					MaterialSelect = layerSetSelect
				};
				GH_IFCRoofType GH_IFCWallType = new GH_IFCRoofType(IfcWallType);
				// setData receives the same entityIds list that the constructors were given, after
				// the type object is built.
				setData(entityIds);
				DA.SetData(0, GH_IFCWallType);
				return;
			}
			// In the map branch, MaterialSelect is left unset; a layer never reaches this point
			// because the layer branch returns first.
			IfcRepresentationMap activeRepMap = material.Value as IfcRepresentationMap;
			if (activeRepMap != null)
			{
				IfcRoofType IfcWallType = new IfcRoofType(IFCCore.Instance, typeName, type.Value, entityIds)
				{
					Guid = getGuid(Name),
					Description = Description,
					Tag = Tag,
					ElementType = elementType,
					RepresentationMaps = new List<IfcRepresentationMap> { activeRepMap }
				};
				GH_IFCRoofType GH_IFCWallType = new GH_IFCRoofType(IfcWallType);
				setData(entityIds);
				DA.SetData(0, GH_IFCWallType);
				return;
			}
			// Any other object on input 1 ends here with an error built from ggHelper strings and
			// both expected type names, and no output is set.
			AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggHelper.Expectation + GH_IFCRepresentationMap.NAME + ggHelper.Or + GH_IFCMaterialLayer.NAME + ggHelper.ConnectCorrectly);
		}

		/// <summary>
		/// Grasshopper uses this fixed identifier to match saved definitions to the component, so
		/// it must not change.
		/// </summary>
		public override Guid ComponentGuid => new Guid("5BEFBBF3-AF92-442E-850A-96410D365DB4");

		protected override System.Drawing.Bitmap Icon => Resources.qdl;
	}
}
