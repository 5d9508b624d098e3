/*
 * Grasshopper component that builds one IfcFootingType from a footing type value, a representation
 * map, an optional material and several text fields, and outputs it wrapped as a
 * GH_IFCTypeProduct. RegisterInputParams fixes eight inputs by position, and SolveInstance reads
 * them by the same indices, so reordering one side means reordering the other. Inputs 0, 1 and 4
 * gate the result: if any of them yields no data, nothing is output. A fresh int list goes to the
 * type's constructor and then to setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCFootingType : ggGuidComp
	{
		public ggCreateIFCFootingType() : base(aba.hwp + acf.pmp(174447), acf.pmp(174458), acf.pmp(174450), aba.hvy, aba.hwr + acf.pmp(178586))
		{
		}

		public override Grasshopper.Kernel.GH_Exposure Exposure
		{
			get
			{
				return Grasshopper.Kernel.GH_Exposure.tertiary;
			}
		}

		protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
		{
			ParamIfcFootingType ParamIfcFootingType = new ParamIfcFootingType();
			// The default GH_IFCFootingType in PersistentData gives input 0 a value even when
			// nothing is wired to it.
			ParamIfcFootingType.PersistentData.Append(new GH_IFCFootingType());
			pManager.AddParameter(ParamIfcFootingType, acf.pmp(29105), acf.pmp(29784), acf.pmp(174362), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddGenericParameter(acf.pmp(174383), acf.pmp(111861), acf.pmp(185833), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddGenericParameter(acf.pmp(186767), acf.pmp(24079), acf.pmp(186767), Grasshopper.Kernel.GH_ParamAccess.item);
			// Text inputs declared with a default of "" yield an empty string when left
			// unconnected; input 4 has no default and is not optional.
			pManager.AddTextParameter(acf.pmp(105834), acf.pmp(108821), acf.pmp(105825), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(28931), acf.pmp(29784), acf.pmp(28931), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(32408), acf.pmp(112674), acf.pmp(151532), Grasshopper.Kernel.GH_ParamAccess.item, "");
			// The chained assignment marks inputs 2, 3, 5, 6 and 7 optional, leaving 0, 1 and 4
			// required, which matches the early exits in SolveInstance.
			pManager[2].Optional = (pManager[3].Optional = (pManager[5].Optional = (pManager[6].Optional = (pManager[7].Optional = true))));
		}

		protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(acf.pmp(174368), acf.pmp(29784), acf.pmp(174368), Grasshopper.Kernel.GH_ParamAccess.item);
		}

		protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCFootingType value = new GH_IFCFootingType();
			if (!DA.GetData<GH_IFCFootingType>(0, ref value))
			{
				return;
			}
			GH_IFCRepresentationMap data = null;
			if (!DA.GetData<GH_IFCRepresentationMap>(1, ref data))
			{
				return;
			}
			DALSALIO.IFC.IfcMaterialSelect ifcMaterialSelect = null;
			GH_IFCMaterial data2 = null;
			// The material is optional: with no data, or a value that is not an IfcMaterialSelect,
			// ifcMaterialSelect stays null and MaterialSelect is assigned null.
			if (DA.GetData<GH_IFCMaterial>(2, ref data2))
			{
				ifcMaterialSelect = (data2.Value as DALSALIO.IFC.IfcMaterialSelect);
			}
			string data3 = "";
			string data4 = "";
			string data5 = "";
			string data6 = "";
			string data7 = "";
			// The return value is ignored; if nothing arrives, data3 stays "" and that is what
			// getGuid receives.
			DA.GetData<string>(3, ref data3);
			// Input 4 is the only text whose absence stops the solve; description, tag and element
			// type name fall back to empty strings.
			if (DA.GetData<string>(4, ref data4))
			{
				DA.GetData<string>(5, ref data5);
				DA.GetData<string>(6, ref data6);
				DA.GetData<string>(7, ref data7);
				List<int> list = new List<int>();
				DALSALIO.IFC.IfcRepresentationMap value2 = data.Value as DALSALIO.IFC.IfcRepresentationMap;
				// The map from input 1 becomes the single entry of RepresentationMaps, and the
				// type is built against the shared GHConstants.ifcModel.
				DALSALIO.IFC.IfcFootingType value3 = new DALSALIO.IFC.IfcFootingType(GHConstants.ifcModel, data4, value.Value, list)
				{
					Guid = getGuid(data3),
					Description = data5,
					Tag = data6,
					ElementTypeName = data7,
					MaterialSelect = ifcMaterialSelect,
					RepresentationMaps = new List<DALSALIO.IFC.IfcRepresentationMap>
					{
						value2
					}
				};
				// setData is called only after the constructor has received the list, and before
				// the output is set.
				setData(list);
				DA.SetData(0, (object)new GH_IFCTypeProduct(value3));
			}
		}

		public override Guid ComponentGuid
		{
			get
			{
				// The parsed Guid identifies this component in saved definitions, so it must not
				// change between builds.
				return new Guid(acf.pmp(174385));
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qdm;
			}
		}
	}
}
