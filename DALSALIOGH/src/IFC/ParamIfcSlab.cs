/*
 * Grasshopper parameter carrying GH_IFCSlab values, shown in the primary group with its own GUID
 * and slab icon. Neither prompt asks the user anything: the plural prompt cancels and the singular
 * prompt succeeds while leaving the value untouched, so slabs reach it only through wires or
 * persistent data.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	public class ParamIfcSlab : GH_PersistentParam<GH_IFCSlab>
	{
		protected List<GH_IFCSlab> m_old_options = new List<GH_IFCSlab>();

		public ParamIfcSlab()
			: base(new GH_InstanceDescription("IfcSlab", "IfcSlab", "IfcSlab", "DALSALIO", "03: IfcSlab"))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("db3b1b0b-a071-4ce3-bfb4-73eaf13f5e0c");
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.ifcslab;
			}
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.primary;
			}
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCSlab> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCSlab value)
		{
			return GH_GetterResult.success;
		}
	}
}
