/*
 * Grasshopper component that wraps an incoming IFC product into an IfcElementAssembly and outputs
 * it as a GH_IFCElement. SolveInstance reads the product, optional element parameters, an optional
 * assembly type and an assembly place. It copies the identity fields from the parameters onto the
 * new assembly, then passes the entity id list given to the constructor to setData before writing
 * the output.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCElementAssembly : ggCreateIFCElementGeneric
	{
		public ggCreateIFCElementAssembly()
			: base("DNA: IfcElementAssembly", "IfcElementAssembly", "Create a IfcElementAssembly Element.", "DALSALIO", "01: IfcElement")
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
			pManager.AddGeometryParameter("Geometry", "Geometry", "Geometry", GH_ParamAccess.item);
			int index = pManager.AddGenericParameter("Parameters", "Parameters", "IfcElement Parameters", GH_ParamAccess.item);
			pManager.AddGenericParameter("IfcElementAssemblyType", "IfcElementAssemblyType", "Output IfcElementAssemblyType", GH_ParamAccess.item);
			string[] names = Enum.GetNames(typeof(IfcAssemblyPlaceEnum));
			// The place is an integer input with default 1, decorated with the
			// IfcAssemblyPlaceEnum names so users can pick by name; pManager[3] is this same
			// parameter.
			int index1 = pManager.AddIntegerParameter("AssemblyPlace", "AssemblyPlace", "Assembly places where the assemblage shall be assembled 🔒:" + ggGHBasic.ListNames(names), GH_ParamAccess.item, 1);
			ggGHBasic.AddNamedValues(pManager[3] as Param_Integer, names);
			// Chained assignment marks inputs 1 and 2 optional; the geometry input stays required
			// and the place input falls back to its default.
			pManager[1].Optional = pManager[2].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IfcElement 0", "IfcElement", "IfcElement Geometry", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCProduct input = null;
			if (!DA.GetData(0, ref input))
				return;
			GH_IFCElemParams gh = new GH_IFCElemParams();
			// When no parameters are wired, or their Guid is null or empty, gh is replaced by the
			// result of WithGuid given getGuid with an empty argument.
			if (!DA.GetData(1, ref gh) || string.IsNullOrEmpty(gh.Value.Guid))
				gh = gh.WithGuid(getGuid(""));
			GH_IFCElementAssemblyType input2 = null;
			DA.GetData(2, ref input2);
			int index = 0;
			// FACTORY is used only if input 3 yields no data.
			IfcAssemblyPlaceEnum type = IfcAssemblyPlaceEnum.FACTORY;
			if (DA.GetData(3, ref index))
			{
				try
				{
					type = (IfcAssemblyPlaceEnum)index;
				}
				catch (Exception)
				{
				}
			}
			List<int> entityIds = new List<int>();
			IfcElementAssembly result = new IfcElementAssembly((IfcProduct)input.Value, input2 == null ? null : (IfcElementAssemblyType)input2.Value, IfcElementAssemblyTypeEnum.NOTDEFINED, entityIds)
			{
				AssemblyPlace = type,
				Guid = gh.Value.GlobalId,
				Name = gh.Value.Name,
				Description = gh.Value.Description,
				ObjectType = gh.Value.ObjectType,
				Tag = gh.Value.Tag
			};
			if (result == null)
				return;
			this.setData(entityIds);
			DA.SetData(0, new GH_IFCElement(result));
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("9a22667d-aeaf-47c1-a462-6ce3d39fab23");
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
