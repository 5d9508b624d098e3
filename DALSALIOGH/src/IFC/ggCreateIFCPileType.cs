/*
 * Grasshopper component that builds an IfcPileType around an IfcMaterialProfileSet taken from
 * input 1: a material profile is wrapped in a new profile set, and an existing profile set is used
 * directly. Inputs 0, 1 and 3 must yield data; the name from input 3 names both the new profile
 * set and the pile type, and the description from input 4 is applied to both. Any other value type
 * on input 1 raises an error and produces no output. One int list is handed to the profile set
 * constructor, to the pile type constructor and then to setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCPileType : ggGuidComp
	{
		public ggCreateIFCPileType() : base(aba.hwp + acf.pmp(175069), acf.pmp(175083), acf.pmp(175075), aba.hvy, aba.hwr + acf.pmp(178586))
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
			ParamIfcPileType ParamIfcPileType = new ParamIfcPileType();
			// The default enum value in PersistentData lets input 0 supply a pile type with
			// nothing connected.
			ParamIfcPileType.PersistentData.Append(new GH_IFCPileTypeEnum());
			pManager.AddParameter(ParamIfcPileType, acf.pmp(29105), acf.pmp(29784), acf.pmp(175094), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddGenericParameter(acf.pmp(172414), acf.pmp(24079), acf.pmp(172414), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(105834), acf.pmp(108821), acf.pmp(105825), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(28931), acf.pmp(29784), acf.pmp(28931), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(32408), acf.pmp(112674), acf.pmp(178594), Grasshopper.Kernel.GH_ParamAccess.item, "");
			// Inputs 2, 4, 5 and 6 are optional; input 3 has no default and stays required.
			pManager[2].Optional = (pManager[4].Optional = (pManager[5].Optional = (pManager[6].Optional = true)));
		}

		protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(acf.pmp(176431), acf.pmp(29784), acf.pmp(176431), Grasshopper.Kernel.GH_ParamAccess.item);
		}

		protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCPileTypeEnum value = new GH_IFCPileTypeEnum();
			if (!DA.GetData<GH_IFCPileTypeEnum>(0, ref value))
			{
				return;
			}
			DALSALIO.IFC.IfcMaterialProfileSet ifcMaterialProfileSet = null;
			Grasshopper.Kernel.Types.IGH_Goo data = null;
			// Reading input 1 as IGH_Goo accepts any value; its type is checked only after the
			// text inputs are read.
			if (!DA.GetData<Grasshopper.Kernel.Types.IGH_Goo>(1, ref data))
			{
				return;
			}
			string data3 = "";
			string text2 = "";
			string text3 = "";
			string text4 = "";
			string text = "";
			DA.GetData<string>(2, ref data3);
			// All further work, including the type check on input 1, is skipped when no name
			// arrives.
			if (DA.GetData<string>(3, ref text2))
			{
				DA.GetData<string>(4, ref text3);
				DA.GetData<string>(5, ref text4);
				DA.GetData<string>(6, ref text);
				List<int> list = new List<int>();
				// The test is on the wrapper type GH_IFCMaterialProfile, whereas the member type
				// component tests the unwrapped Value.
				GH_IFCMaterialProfile gH_IFCMaterialProfile = data as GH_IFCMaterialProfile;
				if (gH_IFCMaterialProfile != null)
				{
					DALSALIO.IFC.IfcMaterialProfile ifcMaterialProfile = gH_IFCMaterialProfile.Value as DALSALIO.IFC.IfcMaterialProfile;
					// As in the member type component, a profile with pyl set is rebuilt from its
					// fields when GHConstants.ifcModel.ExportFlag is non-zero.
					if (ifcMaterialProfile.ProfileSet != null && (int)GHConstants.ifcModel.ExportFlag != 0)
					{
						ifcMaterialProfile = new DALSALIO.IFC.IfcMaterialProfile(ifcMaterialProfile.mModel, ifcMaterialProfile.Name, ifcMaterialProfile.Material, ifcMaterialProfile.Profile, ifcMaterialProfile.Priority, ifcMaterialProfile.Category);
					}
					// The new profile set holds the single profile, takes the pile type's name
					// from input 3, and shares the list with the pile type constructor.
					ifcMaterialProfileSet = new DALSALIO.IFC.IfcMaterialProfileSet(text2, ifcMaterialProfile, list)
					{
						Description = text3
					};
				}
				else
				{
					GH_IFCMaterialProfileSet gH_IFCMaterialProfileSet = data as GH_IFCMaterialProfileSet;
					if (gH_IFCMaterialProfileSet == null)
					{
						base.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, acf.pmp(178511));
						return;
					}
					// An incoming profile set is used as received, and its Description is not
					// replaced with input 4.
					ifcMaterialProfileSet = (gH_IFCMaterialProfileSet.Value as DALSALIO.IFC.IfcMaterialProfileSet);
				}
				DALSALIO.IFC.IfcPileType value2 = new DALSALIO.IFC.IfcPileType(text2, ifcMaterialProfileSet, value.Value, list)
				{
					Guid = getGuid(data3),
					Description = text3,
					Tag = text4,
					ElementTypeName = text
				};
				GH_IFCPileType data4 = new GH_IFCPileType(value2);
				// setData runs after both constructors have received the list.
				setData(list);
				DA.SetData(0, (object)data4);
			}
		}

		public override Guid ComponentGuid
		{
			get
			{
				// The parsed Guid identifies the component in saved definitions and must stay
				// fixed.
				return new Guid(acf.pmp(174982));
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qgj;
			}
		}
	}
}
