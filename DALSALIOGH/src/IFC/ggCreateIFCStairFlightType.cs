/*
 * Builds an IfcStairFlightType and outputs it as a GH_IFCTypeProduct. The flow follows the shading
 * device component: the enum and the representation map on index 2 are required, the material on
 * index 1 is optional, and five text inputs are read by index. Index 3 feeds getGuid, 4 feeds
 * ElementType, 5 feeds Description, 6 feeds Tag and 7 feeds the type name, so registration order
 * and the read indices must change together.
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
	/// getGuid runs in the object initializer and setData runs after construction, both within one
	/// solve.
	/// </summary>
	public class ggCreateIFCStairFlightType : ggGuidComp
	{
		public ggCreateIFCStairFlightType() : base("Create IFC StairFlightType", "IfcStairFlightType", "Create a StairFlightType", ggHelper.plugin_name, ggHelper.subgroup4 + ggHelper.obj_instance + ggHelper.subgroup4_order1) { }

		public override GH_Exposure Exposure => GH_Exposure.quarternary;

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			//GH_IFCStairFlightType
			{
				// Persistent data holds a default GH_IFCStairFlightType, so input 0 yields a value
				// with nothing connected.
				ParamIfcStairFlightType param = new ParamIfcStairFlightType();
				param.PersistentData.Append(new GH_IFCStairFlightType());
				int index = pManager.AddParameter(param, "IfcStairFlightTypeEnum.", "T", "", GH_ParamAccess.item);
			}
			//GH_IFCMaterial
			int ShadingDevice_index = pManager.AddGenericParameter("(Layer/Constituent)/Profile if ShapeAspectStyleclipping off", "M", "", GH_ParamAccess.item);
			//GH_IFCRepresentationMap
			int IfcRepresentationMap_index = pManager.AddGenericParameter("IfcRepresentationMap", "Rm", "IfcRepresentationMap", GH_ParamAccess.item);
			{
				int RepresentationContext_index = pManager.AddTextParameter("Context Name Text", "ID", "", GH_ParamAccess.item, "");
				pManager.AddTextParameter("Context Type Text", "T", "Context Type Text", GH_ParamAccess.item);
				pManager.AddTextParameter("Representation Identifier Text", "Ri", "", GH_ParamAccess.item, "");
				pManager.AddTextParameter("Representation Type Text", "T", "Representation Type Text", GH_ParamAccess.item, "");
			}
			// This is index 7, which SolveInstance reads as the type name passed to the
			// constructor.
			int Name_index = pManager.AddTextParameter("Name Text", "ID", "", GH_ParamAccess.item, "");
			// The material (1) and indices 3 to 7 are optional; input 7 is read as the type name in
			// SolveInstance.
			pManager[1].Optional = true;
			for (int i = 3; i < 8; i++) pManager[i].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcStairFlightType", "T", "IfcStairFlightType", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			//输入
			base.SolveInstance(DA);
			GH_IFCStairFlightType type = new GH_IFCStairFlightType();
			// If the enum read fails, the solve returns with no output and no message added here.
			bool type_b = DA.GetData(0, ref type); if (!type_b) return;

			GH_IFCRepresentationMap IfcRepresentationMap = null;
			// Index 2 must hold a representation map; if it is empty, the component returns
			// without output or message.
			bool IfcRepresentationMap_value = DA.GetData(2, ref IfcRepresentationMap);
			if (!IfcRepresentationMap_value) return;
			IfcMaterialSelect material = null;
			GH_IFCMaterial shadingDevice = null;
			// When input 1 is empty or not an IfcMaterialSelect, material stays null and is
			// assigned as it is.
			if (DA.GetData(1, ref shadingDevice)) material = shadingDevice.Value as IfcMaterialSelect;
			string Name = "";
			string typeName = "";
			string Description = "";
			string Tag = "";
			string elementType = "";
			DA.GetData(3, ref Name);
			// This read is the only text input that can stop the solve; the others keep their
			// empty-string start values when empty.
			bool name_value = DA.GetData(7, ref typeName); if (!name_value) return;
			// Indices 5, 6 and 4 fill Description, Tag and ElementType respectively.
			DA.GetData(5, ref Description);
			DA.GetData(6, ref Tag);
			DA.GetData(4, ref elementType);
			//获取entityIds
			List<int> entityIds = new List<int>();
			//输出
			IfcRepresentationMap activeRepMap = IfcRepresentationMap.Value as IfcRepresentationMap;
			// The constructor gets typeName, the enum value and the shared id list; Guid comes
			// from getGuid applied to the text on input 3.
			IfcStairFlightType IfcStairFlightType = new IfcStairFlightType(IFCCore.Instance, typeName, type.Value, entityIds)
			{
				Guid = getGuid(Name),
				Description = Description,
				Tag = Tag,
				ElementType = elementType,
				MaterialSelect = material,
				RepresentationMaps = new List<IfcRepresentationMap> { activeRepMap }
			};
			// The id list passed to the constructor is handed to setData once the type exists.
			setData(entityIds);
			DA.SetData(0, new GH_IFCTypeProduct(IfcStairFlightType));
		}

		/// <summary>
		/// Saved definitions use this identifier to locate the component, so it must not change.
		/// </summary>
		public override Guid ComponentGuid => new Guid("8748b7e6-acc6-48f8-a600-446a80fd187e");

		protected override System.Drawing.Bitmap Icon => Resources.qdn;
	}
}
