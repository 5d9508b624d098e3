/*
 * Grasshopper component that builds an IfcMemberType from a member type enum, one IFC entity and
 * text fields, choosing the constructor by the runtime type of the entity's Value. SolveInstance
 * tries IfcMaterialProfile first, then IfcMaterialProfileSet, then IfcRepresentationMap, and adds
 * an error message when none matches. Inputs 0, 1 and 3 must yield data or the solve returns with
 * no output; the other text inputs are optional and default to empty strings. Each successful
 * branch passes a fresh int list to the constructor, then to setData, and then sets output 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCMemberType : ggGuidComp
	{
		public ggCreateIFCMemberType() : base(aba.hwp + acf.pmp(174314), acf.pmp(174310), acf.pmp(174334), aba.hvy, aba.hwr + acf.pmp(178586))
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
			ParamIfcMemberType ParamIfcMemberType = new ParamIfcMemberType();
			// A default GH_IFCMemberTypeEnum as persistent data lets input 0 supply a value with
			// nothing connected.
			ParamIfcMemberType.PersistentData.Append(new GH_IFCMemberTypeEnum());
			pManager.AddParameter(ParamIfcMemberType, acf.pmp(29105), acf.pmp(29784), acf.pmp(174215), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddGenericParameter(acf.pmp(190197), acf.pmp(111861), acf.pmp(174229), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(105834), acf.pmp(108821), acf.pmp(105825), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), Grasshopper.Kernel.GH_ParamAccess.item);
			pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(28931), acf.pmp(29784), acf.pmp(28931), Grasshopper.Kernel.GH_ParamAccess.item, "");
			pManager.AddTextParameter(acf.pmp(32408), acf.pmp(112674), acf.pmp(151532), Grasshopper.Kernel.GH_ParamAccess.item, "");
			// Inputs 2, 4, 5 and 6 are optional; input 3 keeps no default and stays required
			// alongside 0 and 1.
			pManager[2].Optional = (pManager[4].Optional = (pManager[5].Optional = (pManager[6].Optional = true)));
		}

		protected override void RegisterOutputParams(Grasshopper.Kernel.GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(acf.pmp(176903), acf.pmp(29784), acf.pmp(176903), Grasshopper.Kernel.GH_ParamAccess.item);
		}

		protected override void SolveInstance(Grasshopper.Kernel.IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCMemberTypeEnum value = new GH_IFCMemberTypeEnum();
			if (!DA.GetData<GH_IFCMemberTypeEnum>(0, ref value))
			{
				return;
			}
			GH_IFCEntity data = null;
			// Input 1 is read as GH_IFCEntity, and its Value is tested against three IFC types
			// further down.
			if (!DA.GetData<GH_IFCEntity>(1, ref data))
			{
				return;
			}
			string data3 = "";
			string text2 = "";
			string text3 = "";
			string text4 = "";
			string text = "";
			// The identifier text is optional; an empty input leaves data3 as "" for getGuid.
			DA.GetData<string>(2, ref data3);
			// Without a value on input 3 the method returns before any entity is built.
			if (!DA.GetData<string>(3, ref text2))
			{
				return;
			}
			DA.GetData<string>(4, ref text3);
			DA.GetData<string>(5, ref text4);
			DA.GetData<string>(6, ref text);
			List<int> list = new List<int>();
			// An as-cast yields null on a type mismatch, so the first matching branch wins; for
			// example an IfcMaterialProfileSet fails this cast and is handled by the second
			// branch.
			DALSALIO.IFC.IfcMaterialProfile ifcMaterialProfile = data.Value as DALSALIO.IFC.IfcMaterialProfile;
			if (ifcMaterialProfile != null)
			{
				// When ProfileSet is set and GHConstants.ifcModel.ExportFlag is non-zero, the profile is rebuilt from its own
				// fields, so the member type does not receive the incoming instance.
				if (ifcMaterialProfile.ProfileSet != null && (int)GHConstants.ifcModel.ExportFlag != 0)
				{
					// ProfileSet is not among the constructor arguments; mModel, Name, Material,
					// Profile, Priority and Category are carried over.
					ifcMaterialProfile = new DALSALIO.IFC.IfcMaterialProfile(ifcMaterialProfile.mModel, ifcMaterialProfile.Name, ifcMaterialProfile.Material, ifcMaterialProfile.Profile, ifcMaterialProfile.Priority, ifcMaterialProfile.Category);
				}
				// All three branches set the same identifier, description, tag and ElementTypeName; a change
				// to one branch should be applied to the others.
				DALSALIO.IFC.IfcMemberType value2 = new DALSALIO.IFC.IfcMemberType(text2, ifcMaterialProfile, value.Value, list)
				{
					Guid = getGuid(data3),
					Description = text3,
					Tag = text4,
					ElementTypeName = text
				};
				// setData runs only after the constructor has been given the list.
				setData(list);
				DA.SetData(0, (object)new GH_IFCMemberType(value2));
			}
			else
			{
				// A profile set is passed to the constructor as received, with no rebuild step
				// like the one for single profiles.
				DALSALIO.IFC.IfcMaterialProfileSet ifcMaterialProfileSet = data.Value as DALSALIO.IFC.IfcMaterialProfileSet;
				if (ifcMaterialProfileSet != null)
				{
					DALSALIO.IFC.IfcMemberType value3 = new DALSALIO.IFC.IfcMemberType(text2, ifcMaterialProfileSet, value.Value, list)
					{
						Guid = getGuid(data3),
						Description = text3,
						Tag = text4,
						ElementTypeName = text
					};
					setData(list);
					DA.SetData(0, (object)new GH_IFCMemberType(value3));
				}
				else
				{
					DALSALIO.IFC.IfcRepresentationMap ifcRepresentationMap = data.Value as DALSALIO.IFC.IfcRepresentationMap;
					if (ifcRepresentationMap != null)
					{
						// The representation-map branch uses the constructor that takes GHConstants.ifcModel,
						// and the map becomes the only entry of RepresentationMaps.
						DALSALIO.IFC.IfcMemberType value4 = new DALSALIO.IFC.IfcMemberType(GHConstants.ifcModel, text2, value.Value, list)
						{
							Guid = getGuid(data3),
							Description = text3,
							Tag = text4,
							ElementTypeName = text,
							RepresentationMaps = new List<DALSALIO.IFC.IfcRepresentationMap>
							{
								ifcRepresentationMap
							}
						};
						setData(list);
						DA.SetData(0, (object)new GH_IFCMemberType(value4));
					}
					else
					{
						// No output is set on this path, so the output stays empty for this solve.
						base.AddRuntimeMessage(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error, acf.pmp(174191));
					}
				}
			}
		}

		public override Guid ComponentGuid
		{
			get
			{
				// The parsed Guid identifies the component in saved definitions and must stay
				// fixed.
				return new Guid(acf.pmp(174116));
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qgg;
			}
		}
	}
}
