/*
 * Builds an IfcStairType and outputs it as a GH_IFCTypeProduct, following the same pattern as the
 * stair flight and shading device components. The enum and the representation map on index 2 must
 * be present, and the material on index 1 is used only if it is an IfcMaterialSelect. Text inputs
 * are read by position: 3 for getGuid, 4 for ElementType, 5 for Description, 6 for Tag and 7 for
 * the type name. Reordering registrations without updating these indices would send values to the
 * wrong fields.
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
	/// getGuid and setData come from ggGuidComp; the first is called while the object is
	/// initialized, the second after it exists.
	/// </summary>
	public class ggCreateIFCStairType : ggGuidComp
	{
		public ggCreateIFCStairType() : base("Create IFC StairType", "IfcStairType", "Create a StairType", ggHelper.plugin_name, ggHelper.subgroup4 + ggHelper.obj_instance + ggHelper.subgroup4_order1) { }

		public override GH_Exposure Exposure => GH_Exposure.quarternary;

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			//GH_IFCStairType
			{
				// Input 0 carries a default GH_IFCStairType in persistent data, so it reads
				// successfully when unwired.
				ParamIfcStairType param = new ParamIfcStairType();
				param.PersistentData.Append(new GH_IFCStairType());
				int index = pManager.AddParameter(param, "IfcStairTypeEnum.", "T", "", GH_ParamAccess.item);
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
			// This is index 7, used as typeName; its empty-string default does not stop
			// SolveInstance from checking the read.
			int Name_index = pManager.AddTextParameter("Name Text", "T", "", GH_ParamAccess.item, "");
			// The material (1) and indices 3 to 7 are marked optional; input 7 is still checked in
			// SolveInstance and an empty value stops the solve.
			pManager[1].Optional = true;
			for (int i = 3; i < 8; i++) pManager[i].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcStairType", "T", "IfcStairType", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			//输入
			base.SolveInstance(DA);
			GH_IFCStairType type = new GH_IFCStairType();
			// If reading the enum fails, the solve returns with no output and no message added
			// here.
			bool type_b = DA.GetData(0, ref type); if (!type_b) return;

			GH_IFCRepresentationMap IfcRepresentationMap = null;
			// The representation map at index 2 is required; a missing value returns silently with
			// no output.
			bool IfcRepresentationMap_value = DA.GetData(2, ref IfcRepresentationMap);
			if (!IfcRepresentationMap_value) return;
			IfcMaterialSelect material = null;
			GH_IFCMaterial shadingDevice = null;
			// Material is optional; it stays null unless input 1 holds an IfcMaterialSelect.
			if (DA.GetData(1, ref shadingDevice)) material = shadingDevice.Value as IfcMaterialSelect;
			string Name = "";
			string typeName = "";
			string Description = "";
			string Tag = "";
			string elementType = "";
			DA.GetData(3, ref Name);
			// Of the five text inputs, only this read can end the solve; the rest keep their
			// empty-string start values.
			bool name_value = DA.GetData(7, ref typeName); if (!name_value) return;
			// Description, Tag and ElementType come from indices 5, 6 and 4 respectively.
			DA.GetData(5, ref Description);
			DA.GetData(6, ref Tag);
			DA.GetData(4, ref elementType);
			//获取entityIds
			List<int> entityIds = new List<int>();
			//输出
			IfcRepresentationMap activeRepMap = IfcRepresentationMap.Value as IfcRepresentationMap;
			// The constructor takes typeName, the enum value and the id list; the initializer sets
			// Guid from the text on input 3 and fills the remaining fields.
			IfcStairType IfcStairType = new IfcStairType(IFCCore.Instance, typeName, type.Value, entityIds)
			{
				Guid = getGuid(Name),
				Description = Description,
				Tag = Tag,
				ElementType = elementType,
				MaterialSelect = material,
				RepresentationMaps = new List<IfcRepresentationMap> { activeRepMap }
			};
			// setData gets the same id list the constructor filled, after the object is
			// created.
			setData(entityIds);
			DA.SetData(0, new GH_IFCTypeProduct(IfcStairType));
		}

		/// <summary>
		/// Grasshopper matches saved files to this component through this fixed identifier.
		/// </summary>
		public override Guid ComponentGuid => new Guid("49da9a4c-1145-41f3-8b00-f3ff0929f46a");

		/// <summary>
		/// This icon resource is the same qdn used by the stair flight component.
		/// </summary>
		protected override System.Drawing.Bitmap Icon => Resources.qdn;
	}
}
