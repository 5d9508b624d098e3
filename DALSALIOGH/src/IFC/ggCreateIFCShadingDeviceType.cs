/*
 * Builds an IfcShadingDeviceType from an enum, a required representation map, an optional material
 * and five text inputs, and outputs it as a GH_IFCTypeProduct. The text inputs are read by index,
 * not by label: 3 goes to getGuid, 4 to ElementType, 5 to Description, 6 to Tag and 7 to the type
 * name, so any change to registration order must be matched in SolveInstance. There is no schema
 * check here, and material and map are both set on the same object.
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
	/// getGuid is called inside the object initializer and setData after the object exists, both
	/// within one solve.
	/// </summary>
	public class ggCreateIFCShadingDeviceType : ggGuidComp
	{
		public ggCreateIFCShadingDeviceType() : base("Create IFC ShadingDeviceType", "IfcShadingDeviceType", "Create a ShadingDeviceType", ggHelper.plugin_name, ggHelper.subgroup4 + ggHelper.obj_instance + ggHelper.subgroup4_order1) { }

		public override GH_Exposure Exposure => GH_Exposure.quarternary;

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			//GH_IFCShadingDeviceType
			{
				// A default GH_IFCShadingDeviceType in persistent data gives input 0 a value with
				// no wire attached.
				ParamIfcShadingDeviceType param = new ParamIfcShadingDeviceType();
				param.PersistentData.Append(new GH_IFCShadingDeviceType());
				int index = pManager.AddParameter(param, "IfcShadingDeviceTypeEnum.", "T", "", GH_ParamAccess.item);
			}
			//GH_IFCMaterial
			int ShadingDevice_index = pManager.AddGenericParameter("(Layer/Constituent)/Profile if ShapeAspectStyleclipping off", "M", "", GH_ParamAccess.item);
			//GH_IFCRepresentationMap
			int IfcRepresentationMap_index = pManager.AddGenericParameter("IfcRepresentationMap", "Rm", "IfcRepresentationMap", GH_ParamAccess.item);
			{
				int RepresentationContext_index = pManager.AddTextParameter("Context Name Text", "ID", "", GH_ParamAccess.item, "");
				// This is index 4, read as elementType; it has no default of its own but is made
				// optional by the loop below.
				pManager.AddTextParameter("Context Type Text", "T", "Context Type Text", GH_ParamAccess.item);
				pManager.AddTextParameter("Representation Identifier Text", "Ri", "", GH_ParamAccess.item, "");
				pManager.AddTextParameter("Representation Type Text", "T", "Representation Type Text", GH_ParamAccess.item, "");
			}
			// This is index 7, read as typeName; despite its empty-string default, SolveInstance
			// stops if reading it fails.
			int Name_index = pManager.AddTextParameter("Name Text", "ID", "", GH_ParamAccess.item, "");
			// The material (1) and indices 3 to 7 are optional; input 7 is read as the type name in
			// SolveInstance.
			pManager[1].Optional = true;
			for (int i = 3; i < 8; i++) pManager[i].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcShadingDeviceType", "T", "IfcShadingDeviceType", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			//输入
			base.SolveInstance(DA);
			GH_IFCShadingDeviceType type = new GH_IFCShadingDeviceType();
			// If the enum cannot be read, the solve returns with no output and no message of its
			// own.
			bool type_b = DA.GetData(0, ref type); if (!type_b) return;

			GH_IFCRepresentationMap IfcRepresentationMap = null;
			// Index 2 is read as the representation map and is required; an empty input ends the
			// solve silently.
			bool IfcRepresentationMap_value = DA.GetData(2, ref IfcRepresentationMap);
			if (!IfcRepresentationMap_value) return;
			IfcMaterialSelect material = null;
			GH_IFCMaterial shadingDevice = null;
			// Material stays null when input 1 is empty or its value is not an IfcMaterialSelect,
			// and null is passed through to the type.
			if (DA.GetData(1, ref shadingDevice)) material = shadingDevice.Value as IfcMaterialSelect;
			string Name = "";
			string typeName = "";
			string Description = "";
			string Tag = "";
			string elementType = "";
			DA.GetData(3, ref Name);
			// A failed read here stops the solve after the map and material have already been
			// fetched.
			bool name_value = DA.GetData(7, ref typeName); if (!name_value) return;
			// Description, Tag and ElementType are taken from indices 5, 6 and 4, and their read
			// results are ignored.
			DA.GetData(5, ref Description);
			DA.GetData(6, ref Tag);
			DA.GetData(4, ref elementType);
			//获取entityIds
			List<int> entityIds = new List<int>();
			//输出
			IfcRepresentationMap activeRepMap = IfcRepresentationMap.Value as IfcRepresentationMap;
			// The constructor takes typeName, the enum value and the new id list; the initializer
			// then fills Guid from the text on input 3 and sets the other fields.
			IfcShadingDeviceType shadingDeviceType = new IfcShadingDeviceType(IFCCore.Instance, typeName, type.Value, entityIds)
			{
				Guid = getGuid(Name),
				Description = Description,
				Tag = Tag,
				ElementType = elementType,
				MaterialSelect = material,
				RepresentationMaps = new List<IfcRepresentationMap> { activeRepMap }
			};
			setData(entityIds);
			// The output uses the general GH_IFCTypeProduct wrapper, as the stair components do.
			DA.SetData(0, new GH_IFCTypeProduct(shadingDeviceType));
		}

		/// <summary>
		/// Saved definitions find this component by this identifier, so it must stay fixed.
		/// </summary>
		public override Guid ComponentGuid => new Guid("2921e052-56a5-4c3a-b458-240b22fac328");

		protected override System.Drawing.Bitmap Icon => Resources.qdm;
	}
}
