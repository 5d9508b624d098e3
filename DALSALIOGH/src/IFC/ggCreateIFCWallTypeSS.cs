/*
 * Grasshopper component that builds an IfcWallType from a wall type enum and a material layer set,
 * and wraps a single IfcMaterialLayer in a new set when one is given instead. Inputs 0, 3 and 1
 * must yield data, checked in that order, and any other value on input 1 raises an error with no
 * output. The name from input 3 and the description from input 4 go to both a newly built layer
 * set and the wall type. A fresh int list passes through the layer set constructor, the wall type
 * constructor and then setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCWallTypeSS : ggGuidComp
	{
		public ggCreateIFCWallTypeSS() : base(aba.hwp + acf.pmp(175626), acf.pmp(106431), acf.pmp(175616), aba.hvy, aba.hwr + acf.pmp(178586))
		{
		}

		public override Grasshopper.Kernel.GH_Exposure Exposure
		{
			get
			{
				// Hidden exposure keeps this component off the toolbar, though it still loads in
				// existing definitions.
				return Grasshopper.Kernel.GH_Exposure.hidden;
			}
		}

		protected override void RegisterInputParams(Grasshopper.Kernel.GH_Component.GH_InputParamManager pManager)
		{
			ParamIfcWallType ParamIfcWallType = new ParamIfcWallType();
			// The default enum value in PersistentData lets input 0 supply a wall type with
			// nothing connected.
			ParamIfcWallType.PersistentData.Append(new GH_IFCWallTypeEnum());
			pManager.AddParameter(ParamIfcWallType, acf.pmp(29105), acf.pmp(29784), acf.pmp(174502), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddGenericParameter(acf.pmp(186259), acf.pmp(24079), acf.pmp(172268), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(105834), acf.pmp(108821), acf.pmp(105825), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(28931), acf.pmp(29784), acf.pmp(28931), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(32408), acf.pmp(112674), acf.pmp(151532), Grasshopper.Kernel.GH_ParamAccess.item, "");
			// Inputs 2, 4, 5 and 6 are optional; input 3 has no default and stays required with 0
			// and 1.
			pManager[2].Optional = (pManager[4].Optional = (pManager[5].Optional = (pManager[6].Optional = true)));
		}

		protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(acf.pmp(191510), acf.pmp(29784), acf.pmp(191510), Grasshopper.Kernel.GH_ParamAccess.item);
		}

		protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCWallTypeEnum value = new GH_IFCWallTypeEnum();
			if (!DA.GetData<GH_IFCWallTypeEnum>(0, ref value))
			{
				return;
			}
			Grasshopper.Kernel.Types.IGH_Goo data = null;
			string text2 = "";
			string data3 = "";
			string text3 = "";
			string text4 = "";
			string text = "";
			// The name is read before input 1, so a missing name skips the material checks.
			if (DA.GetData<string>(3, ref data3))
			{
				DA.GetData<string>(4, ref text3);
				if (!DA.GetData<Grasshopper.Kernel.Types.IGH_Goo>(1, ref data))
				{
					return;
				}
				DALSALIO.IFC.IfcMaterialLayerSet ifcMaterialLayerSet = null;
				List<int> list = new List<int>();
				// A layer set is tested first and used as received; its name and description are
				// not replaced.
				GH_IFCMaterialLayerSet gH_IFCMaterialLayerSet = data as GH_IFCMaterialLayerSet;
				if (gH_IFCMaterialLayerSet != null)
				{
					ifcMaterialLayerSet = (DALSALIO.IFC.IfcMaterialLayerSet)gH_IFCMaterialLayerSet.Value;
				}
				else
				{
					GH_IFCMaterialLayer gH_IFCMaterialLayer = data as GH_IFCMaterialLayer;
					if (gH_IFCMaterialLayer == null)
					{
						base.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, acf.pmp(174531));
						return;
					}
					DALSALIO.IFC.IfcMaterialLayer value2 = (DALSALIO.IFC.IfcMaterialLayer)gH_IFCMaterialLayer.Value;
					// The new set holds the single layer, is named and described from inputs 3 and
					// 4, and shares the list with the wall type constructor.
					ifcMaterialLayerSet = new DALSALIO.IFC.IfcMaterialLayerSet(value2, data3, text3, list);
				}
				// The remaining optional texts are read only after the material has been resolved;
				// empty inputs leave them as "".
				DA.GetData<string>(2, ref text2);
				DA.GetData<string>(5, ref text4);
				DA.GetData<string>(6, ref text);
				DALSALIO.IFC.IfcWallType value3 = new DALSALIO.IFC.IfcWallType(data3, ifcMaterialLayerSet, value.Value, list)
				{
					Guid = getGuid(text2),
					Description = text3,
					Tag = text4,
					ElementTypeName = text
				};
				GH_IFCWallType data4 = new GH_IFCWallType(value3);
				// setData runs after both constructors that may have received the list.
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
				return new Guid(acf.pmp(174518));
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qdo;
			}
		}
	}
}
