/*
 * Grasshopper component that builds an IFC type object for a burner from a representation map and
 * text attributes. The IFC class depends on the schema of the shared IFCSingleFile instance: under
 * IFC2X3 it creates an IfcGasTerminalType and tries to read the ObjectType text as an enum member,
 * and under any other schema it creates an IfcBurnerType. The result is wrapped in
 * GH_IFCTypeProduct and sent to the single output. The entity id list given to the constructor is
 * passed to setData afterwards.
 */
using DALSALIO.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.IFC;
using System.Runtime.InteropServices;
using Grasshopper.GUI;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel;
using DALSALIO.GH.IFC;
using Grasshopper.Kernel.Data;
using Grasshopper;
using Rhino.Geometry;
using Rhino;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCBurnerType : ggGuidComp
	{
		public ggCreateIFCBurnerType() : base("CreateBurnerType", "BurnerType", "Burner type.", "IFC", "")
		{
			// Hidden switches off this component's viewport preview by default.
			Hidden = true;
		}


		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.quarternary;
			}
		}

		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
			pManager.AddGenericParameter("Representation", "R", "", GH_ParamAccess.item);
			pManager.AddTextParameter("Guid", "G", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Name", "N", "", GH_ParamAccess.item);
			pManager.AddTextParameter("Description", "D", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Tag", "T", "", GH_ParamAccess.item, "");
			pManager.AddTextParameter("ObjectType", "O", "", GH_ParamAccess.item, "");
			// Guid, Description, Tag and ObjectType fall back to their empty-string defaults,
			// while Representation and Name stay required.
			pManager[1].Optional = true;
			pManager[3].Optional = true;
			pManager[4].Optional = true;
			pManager[5].Optional = true;
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("Type", "T", "", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCRepresentationMap ifcrepresentationMap = null;
			// Without a representation map the solve ends here and the output stays empty.
			if (!DA.GetData<GH_IFCRepresentationMap>(0, ref ifcrepresentationMap))
			{
				return;
			}
			IfcMaterial ifc_material = null;
			string element_guid = "";
			string name = "";
			string description = "";
			string tag = "";
			string object_type = "";
			DA.GetData<string>(1, ref element_guid);
			// Name has no default, so a missing Name also ends the solve with no output.
			if (!DA.GetData<string>(2, ref name))
			{
				return;
			}
			DA.GetData<string>(3, ref description);
			DA.GetData<string>(4, ref tag);
			DA.GetData<string>(5, ref object_type);
			List<int> entityIds = new List<int>();
			IfcTypeProduct apply_product = null;
			if (IFCSingleFile.GetInstance().SchemaVersion == Schema.IFC2X3)
			{
				// Starting kind: NOTDEFINED for empty ObjectType text, USERDEFINED otherwise.
				IfcGasTerminalTypeEnum apply_type = string.IsNullOrEmpty(object_type) ? IfcGasTerminalTypeEnum.NOTDEFINED : IfcGasTerminalTypeEnum.USERDEFINED;
				try
				{
					// If the text is an exact member name, e.g. "USERDEFINED", it becomes the kind
					// and ElementType ends up empty. Empty or unknown text makes Enum.Parse throw,
					// so the catch keeps the starting kind and ElementType keeps the text.
					apply_type = (IfcGasTerminalTypeEnum)Enum.Parse(typeof(IfcGasTerminalTypeEnum), object_type);
					object_type = "";
				}
				catch (Exception)
				{
				}
				apply_product = new IfcGasTerminalType(IFCSingleFile.GetInstance(), name, apply_type, entityIds)
				{
					Guid = getGuid(element_guid),
					Description = description,
					Tag = tag,
					ElementType = object_type,
					MaterialSelect = ifc_material,
					RepresentationMaps = new List<IfcRepresentationMap>()
					{
						(IfcRepresentationMap)ifcrepresentationMap.Value
					}
				};
			}
			else
			{
				// Here the text is never parsed: any non-empty ObjectType gives USERDEFINED and is
				// kept as ElementType.
				IfcBurnerTypeEnum apply_type2 = string.IsNullOrEmpty(object_type) ? IfcBurnerTypeEnum.NOTDEFINED : IfcBurnerTypeEnum.USERDEFINED;
				apply_product = new IfcBurnerType(IFCSingleFile.GetInstance(), name, apply_type2, entityIds)
				{
					Guid = getGuid(element_guid),
					Description = description,
					Tag = tag,
					ElementType = object_type,
					MaterialSelect = ifc_material,
					RepresentationMaps = new List<IfcRepresentationMap>()
					{
						(IfcRepresentationMap)ifcrepresentationMap.Value
					}
				};
			}
			GH_IFCTypeProduct type_product = new GH_IFCTypeProduct(apply_product);
			setData(entityIds);
			DA.SetData(0, type_product);
		}

		public override Guid ComponentGuid
		{
			get
			{
				// Grasshopper identifies saved instances of this component by this fixed id, so
				// changing it breaks existing definitions.
				return new Guid("BC52FF73-3FEA-4109-BA3D-E5B41617E109");
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qgb;
			}
		}
	}
}
