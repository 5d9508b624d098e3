/*
 * Grasshopper component that builds an IfcPlateType whose MaterialSelect comes from input 1, which
 * may be a material layer set, a material layer, a material or a material profile. A layer is
 * wrapped in a new IfcMaterialLayerSet and a profile in a new IfcMaterialProfileSet, both named
 * and described from inputs 3 and 4, while a layer set or a material is used directly. Inputs 0, 3
 * and 1 must yield data, checked in that order; any other input type raises an error and gives no
 * output. Inputs 2, 5 and 6 are read only after the material has been resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCPlateType : ggGuidComp
	{
		public ggCreateIFCPlateType() : base(aba.hwp + acf.pmp(175039), acf.pmp(175083), acf.pmp(175028), aba.hvy, aba.hwr + acf.pmp(178586))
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
			ParamIfcPlateType ParamIfcPlateType = new ParamIfcPlateType();
			// A default enum value in PersistentData lets input 0 supply a plate type with nothing
			// connected.
			ParamIfcPlateType.PersistentData.Append(new GH_IFCPlateTypeEnum());
			pManager.AddParameter(ParamIfcPlateType, acf.pmp(29105), acf.pmp(29784), acf.pmp(174942), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddGenericParameter(acf.pmp(151538), acf.pmp(24079), acf.pmp(174957), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(105834), acf.pmp(108821), acf.pmp(108843), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(28935), acf.pmp(9244), acf.pmp(108550), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(28931), acf.pmp(29784), acf.pmp(172172), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(32408), acf.pmp(112674), acf.pmp(178594), Grasshopper.Kernel.GH_ParamAccess.item, "");
			// Inputs 2, 4, 5 and 6 are optional; input 3 has no default and stays required with 0
			// and 1.
			pManager[2].Optional = (pManager[4].Optional = (pManager[5].Optional = (pManager[6].Optional = true)));
		}

		protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(acf.pmp(176276), acf.pmp(29784), acf.pmp(176276), Grasshopper.Kernel.GH_ParamAccess.item);
		}

		protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCPlateTypeEnum value = new GH_IFCPlateTypeEnum();
			if (DA.GetData<GH_IFCPlateTypeEnum>(0, ref value))
			{
				Grasshopper.Kernel.Types.IGH_Goo data = null;
				string text3 = "";
				string data3 = "";
				string text2 = "";
				string text4 = "";
				string text = "";
				// Unlike the pile component, the name is read before input 1, so a missing name
				// skips the material checks entirely.
				if (DA.GetData<string>(3, ref data3))
				{
					DA.GetData<string>(4, ref text2);
					// Input 1 is read as IGH_Goo so that all four accepted wrapper types arrive
					// through one parameter.
					if (!DA.GetData<Grasshopper.Kernel.Types.IGH_Goo>(1, ref data))
					{
						return;
					}
					List<int> list = new List<int>();
					DALSALIO.IFC.IfcMaterialSelect ifcMaterialSelect = null;
					// Checks run in the order layer set, layer, material, profile, and the first
					// wrapper type that matches decides the branch.
					GH_IFCMaterialLayerSet gH_IFCMaterialLayerSet = data as GH_IFCMaterialLayerSet;
					if (gH_IFCMaterialLayerSet == null)
					{
						GH_IFCMaterialLayer gH_IFCMaterialLayer = data as GH_IFCMaterialLayer;
						if (gH_IFCMaterialLayer == null)
						{
							GH_IFCMaterial gH_IFCMaterial = data as GH_IFCMaterial;
							if (gH_IFCMaterial == null)
							{
								GH_IFCMaterialProfile gH_IFCMaterialProfile = data as GH_IFCMaterialProfile;
								if (gH_IFCMaterialProfile == null)
								{
									base.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, acf.pmp(174797));
									return;
								}
								// The profile set constructor takes the name, the profile and the
								// list; Description is assigned afterwards.
								ifcMaterialSelect = new DALSALIO.IFC.IfcMaterialProfileSet(data3, (DALSALIO.IFC.IfcMaterialProfile)gH_IFCMaterialProfile.Value, list)
								{
									Description = text2
								};
							}
							else
							{
								ifcMaterialSelect = (DALSALIO.IFC.IfcMaterial)gH_IFCMaterial.Value;
							}
						}
						else
						{
							// This constructor takes the layer first, then the name, the
							// description and the list, an order unlike the profile set's.
							ifcMaterialSelect = new DALSALIO.IFC.IfcMaterialLayerSet((DALSALIO.IFC.IfcMaterialLayer)gH_IFCMaterialLayer.Value, data3, text2, list);
						}
					}
					else
					{
						ifcMaterialSelect = (DALSALIO.IFC.IfcMaterialLayerSet)gH_IFCMaterialLayerSet.Value;
					}
					// The identifier text is read after material resolution; an empty input leaves
					// text3 as "" for getGuid.
					DA.GetData<string>(2, ref text3);
					DA.GetData<string>(5, ref text4);
					DA.GetData<string>(6, ref text);
					// The plate type is built against the shared GHConstants.ifcModel, and the
					// material is attached through MaterialSelect.
					DALSALIO.IFC.IfcPlateType value2 = new DALSALIO.IFC.IfcPlateType(GHConstants.ifcModel, data3, value.Value, list)
					{
						Guid = getGuid(text3),
						Description = text2,
						Tag = text4,
						ElementTypeName = text,
						MaterialSelect = ifcMaterialSelect
					};
					GH_IFCPlateType data4 = new GH_IFCPlateType(value2);
					// setData is called after every constructor that received the list has run.
					setData(list);
					DA.SetData(0, (object)data4);
				}
			}
		}

		public override Guid ComponentGuid
		{
			get
			{
				// The parsed Guid identifies the component in saved definitions and must stay
				// fixed.
				return new Guid(acf.pmp(174720));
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
