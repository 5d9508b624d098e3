/*
 * Grasshopper component that builds an IfcElementAssemblyType in GHConstants.ifcModel from a
 * predefined-type index and text fields. It outputs the result wrapped as
 * GH_IFCElementAssemblyType, which the assembly component takes as its optional type input. After
 * construction, the entity id list handed to the constructor is passed to setData.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCElementAssemblyType : ggGuidComp
	{
		public ggCreateIFCElementAssemblyType()
			: base("DNA: IfcElementAssemblyType", "IfcElementAssemblyType", "Create a IfcElementAssemblyType Element.", "DALSALIO", "01: IfcElement")
		{
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.senary;
			}
		}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			string[] names = Enum.GetNames(typeof(IfcElementAssemblyTypeEnum));
			// The integer input defaults to 0 and carries the IfcElementAssemblyTypeEnum names so
			// a value can be chosen by name; any other integer is cast straight to the enum.
			int index1 = pManager.AddIntegerParameter("PredefinedType", "PredefinedType", "PredefinedType :\ud83d\udd12, " + ggGHBasic.ListNames(names), GH_ParamAccess.item, 0);
			Param_Integer param1 = pManager[index1] as Param_Integer;
			ggGHBasic.AddNamedValues(param1, names);
			pManager.AddTextParameter("GUID", "GUID", "GUID ", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Name", "N", "Name ", GH_ParamAccess.item);
			pManager.AddTextParameter("Description", "Description", "Description :", GH_ParamAccess.item, "");
			pManager.AddTextParameter("Tag", "Tag", "Tag :", GH_ParamAccess.item, "");
			pManager.AddTextParameter("ElementType", "Type", "Type :", GH_ParamAccess.item, "");
			// Indices 2 to 5 are Name, Description, Tag and ElementType. Name is marked optional,
			// yet SolveInstance returns with no output when it is missing.
			pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter("IfcElementAssemblyType", "IfcElementAssemblyType", "Output IfcElementAssemblyType", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			int index = 0;
			if (!DA.GetData(0, ref index))
				return;
			IfcElementAssemblyTypeEnum type = IfcElementAssemblyTypeEnum.ACCESSORY_ASSEMBLY;
			try
			{
				type = (IfcElementAssemblyTypeEnum)index;
			}
			catch (Exception)
			{
			}
			string Guid = "";
			string Name = "";
			string Description = "";
			string Tags = "";
			string ElementType = "";
			// GUID defaults to an empty string, and getGuid receives whatever text arrives, empty
			// or not.
			DA.GetData(1, ref Guid);
			if (!DA.GetData(2, ref Name))
				return;
			DA.GetData(3, ref Description);
			DA.GetData(4, ref Tags);
			DA.GetData(5, ref ElementType);
			List<int> entityIds = new List<int>();
			// Name and type go to the constructor along with the shared model and the id list;
			// GUID, description, tag and element type are set afterwards by the initializer.
			IfcElementAssemblyType result = new IfcElementAssemblyType(GHConstants.ifcModel, Name, type, entityIds)
			{
				Guid = getGuid(Guid),
				Description = Description,
				Tag = Tags,
				ElementType = ElementType
			};
			this.setData(entityIds);
			DA.SetData(0, new GH_IFCElementAssemblyType(result));
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("3727edbc-c47a-4670-9ced-17b071732ce6");
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.ifcasm;
			}
		}
	}
}
